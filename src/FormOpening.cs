/*
 * Shows a title picture with one button. A click has the owning FormMain count this start; if the
 * count is past FormMain.MAXBOOT it calls NotPermitted2, otherwise it enters the application and
 * closes this form.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Opening window. Its button counts the start in monyo.img and, within the trial's number of
    /// starts, enters the application.
    /// </summary>
    public class FormOpening : System.Windows.Forms.Form {
        private System.Windows.Forms.PictureBox pbTitle;
        private System.Windows.Forms.Button btnEnterAppli;
        private FormMain frmOwner;

        public FormOpening( FormMain frm ){
            InitializeComponent();
            this.frmOwner = frm;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.pbTitle = new System.Windows.Forms.PictureBox();
            this.btnEnterAppli = new System.Windows.Forms.Button();
            ( ( System.ComponentModel.ISupportInitialize )( this.pbTitle ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pbTitle
            // 
            this.pbTitle.Image = global::MonYo.Properties.Resources.title_image_1600_2;
            this.pbTitle.Location = new System.Drawing.Point( 0, 0 );
            this.pbTitle.Name = "pbTitle";
            this.pbTitle.Size = new System.Drawing.Size( 640, 400 );
            this.pbTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbTitle.TabStop = false;
            // 
            // btnEnterAppli
            // 
            this.btnEnterAppli.Image = global::MonYo.Properties.Resources.btnEnterAppli;
            this.btnEnterAppli.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEnterAppli.Location = new System.Drawing.Point( 500, 410 );
            this.btnEnterAppli.Name = "btnEnterAppli";
            this.btnEnterAppli.Size = new System.Drawing.Size( 120, 32 );
            this.btnEnterAppli.TabIndex = 0;
            this.btnEnterAppli.Text = "はじめる";
            this.btnEnterAppli.Click += new System.EventHandler( this.btnEnterAppli_Click );
            // 
            // FormOpening
            // 
            this.ClientSize = new System.Drawing.Size( 640, 452 );
            this.Controls.Add( this.pbTitle );
            this.Controls.Add( this.btnEnterAppli );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormOpening";
            this.Text = "ようこそ";
            ( ( System.ComponentModel.ISupportInitialize )( this.pbTitle ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion

        // アプリケーションに入る
        private void btnEnterAppli_Click( object sender, EventArgs e ){
            // The start is counted first; past the trial's number of starts the program ends.
            frmOwner.CheckBootTimes();
            // Because the test is "greater than", the start numbered MAXBOOT still enters; only
            // later starts are refused.
            if( frmOwner.BootTimes > FormMain.MAXBOOT ){
                frmOwner.NotPermitted2();
                // Returning here leaves the opening form open and skips EnterApplication.
                return;
            }
            // EnterApplication runs before this form closes.
            frmOwner.EnterApplication();
            this.Close();
        }
    }
}
