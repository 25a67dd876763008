/*
 * Lets the user choose horizontal and vertical dpi, each from 1 to 2400, and on the button press
 * passes both through the virtual SetPrintReso and closes. Nothing is applied until the button is
 * pressed, so closing the window any other way leaves the old resolution in place.
 */
#region Using
using System;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Sets the sample image's horizontal and vertical print resolution in dpi. DialogCanvasPrintParms
    /// does the same for the canvas by overriding SetPrintReso.
    /// </summary>
    public class DialogMotifPrintParms : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblResoH;
        private System.Windows.Forms.Label lblResoV;
        private System.Windows.Forms.NumericUpDown numResoH;
        private System.Windows.Forms.NumericUpDown numResoV;
        private System.Windows.Forms.Button btnEnter;

        public DialogMotifPrintParms(){
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.lblResoH = new System.Windows.Forms.Label();
            this.lblResoV = new System.Windows.Forms.Label();
            this.numResoH = new System.Windows.Forms.NumericUpDown();
            this.numResoV = new System.Windows.Forms.NumericUpDown();
            this.btnEnter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblResoH
            // 
            this.lblResoH.AutoSize = true;
            this.lblResoH.Location = new System.Drawing.Point( 16, 18 );
            this.lblResoH.Name = "lblResoH";
            this.lblResoH.Text = "横の解像度(dpi)";
            // 
            // numResoH
            // 
            this.numResoH.Location = new System.Drawing.Point( 120, 16 );
            this.numResoH.Maximum = 2400;
            this.numResoH.Minimum = 1;
            this.numResoH.Name = "numResoH";
            this.numResoH.Size = new System.Drawing.Size( 70, 19 );
            this.numResoH.TabIndex = 0;
            this.numResoH.Value = 100;
            // 
            // lblResoV
            // 
            this.lblResoV.AutoSize = true;
            this.lblResoV.Location = new System.Drawing.Point( 16, 46 );
            this.lblResoV.Name = "lblResoV";
            this.lblResoV.Text = "縦の解像度(dpi)";
            // 
            // numResoV
            // 
            this.numResoV.Location = new System.Drawing.Point( 120, 44 );
            this.numResoV.Maximum = 2400;
            this.numResoV.Minimum = 1;
            this.numResoV.Name = "numResoV";
            this.numResoV.Size = new System.Drawing.Size( 70, 19 );
            this.numResoV.TabIndex = 1;
            this.numResoV.Value = 100;
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point( 60, 78 );
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size( 91, 23 );
            this.btnEnter.TabIndex = 2;
            this.btnEnter.Text = "確定";
            this.btnEnter.Click += new System.EventHandler( this.btnEnter_Click );
            // 
            // DialogMotifPrintParms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 210, 114 );
            this.Controls.Add( this.lblResoH );
            this.Controls.Add( this.numResoH );
            this.Controls.Add( this.lblResoV );
            this.Controls.Add( this.numResoV );
            this.Controls.Add( this.btnEnter );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogMotifPrintParms";
            this.Text = "標本イメージの印刷設定";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Keeps the resolution on the window and stamps the bitmap with it, since printing and
        /// saving read the bitmap's resolution.
        /// </summary>
        protected virtual void SetPrintReso( float resoH, float resoV ){
            FormMain.frmMotif.prnResoH = resoH;
            FormMain.frmMotif.prnResoV = resoV;
            FormMain.frmMain.bmpPrimeMotif.SetResolution( resoH, resoV );
        }

        private void btnEnter_Click( object sender, EventArgs e ){
            // NumericUpDown values are decimal and are cast to float for SetResolution; the
            // controls' minimum of 1 keeps a zero resolution from ever reaching the bitmap.
            SetPrintReso( ( float )numResoH.Value, ( float )numResoV.Value );
            this.Close();
        }
    }
}
