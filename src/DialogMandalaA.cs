/*
 * Lets the user pick a division count of at least 1, starting at 6. The count is copied to the
 * public division field only when the confirm button is pressed.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Modal dialog for the number of divisions of 曼荼羅A. The confirmed value stays in division,
    /// which FormMotif hands to SynthImage.
    /// </summary>
    public class DialogMandalaA : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblDivision;
        private System.Windows.Forms.NumericUpDown nudDivision;
        private System.Windows.Forms.Button btnEnter;

        public int division = 6;

        public DialogMandalaA(){
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.lblDivision = new System.Windows.Forms.Label();
            this.nudDivision = new System.Windows.Forms.NumericUpDown();
            this.btnEnter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDivision
            // 
            this.lblDivision.AutoSize = true;
            this.lblDivision.Location = new System.Drawing.Point( 20, 22 );
            this.lblDivision.Name = "lblDivision";
            this.lblDivision.Text = "分割数";
            // 
            // nudDivision
            // 
            this.nudDivision.Location = new System.Drawing.Point( 86, 20 );
            this.nudDivision.Minimum = new decimal( 1 );
            this.nudDivision.Name = "nudDivision";
            this.nudDivision.Size = new System.Drawing.Size( 66, 19 );
            this.nudDivision.TabIndex = 0;
            this.nudDivision.Value = new decimal( 6 );
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point( 58, 56 );
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size( 91, 26 );
            this.btnEnter.TabIndex = 1;
            this.btnEnter.Text = "確定";
            this.btnEnter.Click += new System.EventHandler( this.btnEnter_Click );
            // 
            // DialogMandalaA
            // 
            this.ClientSize = new System.Drawing.Size( 203, 100 );
            this.Controls.Add( this.lblDivision );
            this.Controls.Add( this.nudDivision );
            this.Controls.Add( this.btnEnter );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogMandalaA";
            this.Text = "曼荼羅Aの設定";
            this.ResumeLayout( false );
        }
        #endregion

        private void btnEnter_Click( object sender, EventArgs e ){
            // Closing the form any other way leaves division at its previous value, which is 6
            // until a first confirm.
            division = ( int )nudDivision.Value;
            this.Close();
        }
    }
}
