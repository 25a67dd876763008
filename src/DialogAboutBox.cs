/*
 * Shows a fixed-size modal-style dialog whose label copies the main window's caption at
 * construction. The OK button is also the accept button, so Enter closes the dialog as a click
 * would.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// About box: the jacket picture, the main window's title and an OK button that closes it.
    /// </summary>
    public class DialogAboutBox : System.Windows.Forms.Form {
        private System.Windows.Forms.PictureBox pbJacket;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnOK;

        public DialogAboutBox(){
            InitializeComponent();
            // Read once here, so a caption change made while the dialog is open does not reach the
            // label.
            lblTitle.Text = FormMain.frmMain.Text;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.pbJacket = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            ( ( System.ComponentModel.ISupportInitialize )( this.pbJacket ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pbJacket
            // 
            this.pbJacket.Image = global::MonYo.Properties.Resources.紋様の匠ジャケット;
            this.pbJacket.Location = new System.Drawing.Point( 12, 12 );
            this.pbJacket.Name = "pbJacket";
            this.pbJacket.Size = new System.Drawing.Size( 128, 128 );
            this.pbJacket.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbJacket.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point( 156, 24 );
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size( 200, 40 );
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point( 276, 117 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 80, 23 );
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
            // 
            // DialogAboutBox
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size( 368, 152 );
            this.Controls.Add( this.pbJacket );
            this.Controls.Add( this.lblTitle );
            this.Controls.Add( this.btnOK );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogAboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            ( ( System.ComponentModel.ISupportInitialize )( this.pbJacket ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion

        private void btnOK_Click( object sender, EventArgs e ){
            this.Close();
        }
    }
}
