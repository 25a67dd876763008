/*
 * Collects four signed 16-bit numbers and passes them in spinner order, as one array, to the main
 * window's SetUserKeyCode before closing.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Asks for the four values of the user's key code; 確定 hands them to
    /// FormMain.frmMain.SetUserKeyCode and closes.
    /// </summary>
    public class DialogInputKeyCode : System.Windows.Forms.Form {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown[] nudKey;
        private System.Windows.Forms.Button btnEnterKey;

        public DialogInputKeyCode(){
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.label1 = new System.Windows.Forms.Label();
            this.nudKey = new System.Windows.Forms.NumericUpDown[ 4 ];
            this.btnEnterKey = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 12, 15 );
            this.label1.Name = "label1";
            this.label1.Text = "キーコード";
            this.Controls.Add( this.label1 );
            // 
            // nudKey
            // 
            for( int i = 0; i < 4; i++ ){
                this.nudKey[ i ] = new System.Windows.Forms.NumericUpDown();
                this.nudKey[ i ].Location = new System.Drawing.Point( 80 + i * 76, 12 );
                this.nudKey[ i ].Maximum = short.MaxValue;
                this.nudKey[ i ].Minimum = short.MinValue;
                this.nudKey[ i ].Name = "nudKey" + i;
                this.nudKey[ i ].Size = new System.Drawing.Size( 70, 19 );
                this.nudKey[ i ].TabIndex = i;
                this.Controls.Add( this.nudKey[ i ] );
            }
            // 
            // btnEnterKey
            // 
            this.btnEnterKey.Location = new System.Drawing.Point( 306, 48 );
            this.btnEnterKey.Name = "btnEnterKey";
            this.btnEnterKey.Size = new System.Drawing.Size( 80, 23 );
            this.btnEnterKey.TabIndex = 4;
            this.btnEnterKey.Text = "確定";
            this.btnEnterKey.Click += new System.EventHandler( this.btnEnterKey_Click );
            // 
            // DialogInputKeyCode
            // 
            this.ClientSize = new System.Drawing.Size( 398, 83 );
            this.Controls.Add( this.btnEnterKey );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogInputKeyCode";
            this.Text = "キーコードの入力";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        private void btnEnterKey_Click( object sender, EventArgs e ){
            short[] key = new short[ 4 ];
            for( int i = 0; i < 4; i++ ){
                // The spinners are bounded to short.MinValue through short.MaxValue, so the cast
                // stays within range.
                key[ i ] = ( short )nudKey[ i ].Value;
            }
            FormMain.frmMain.SetUserKeyCode( key );
            this.Close();
        }
    }
}
