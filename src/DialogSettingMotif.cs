/*
 * Collects a unit, a dpi value and a width and height, and on the button press hands them to the
 * virtual SetImageParms and closes. The unit is passed on as the combo box's display text, for
 * example "mm(ミリ)", so any code that reads it must match those exact strings. The box keeps the
 * default editable style, so typed text is passed on as well. Width and height range from 1 to
 * 4000, and dpi from 1 to 2400.
 */
#region Using
using System;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Makes a new white sample image of a size given in a unit and resolution. DialogSettingCanvas
    /// does the same for the canvas by overriding SetImageParms.
    /// </summary>
    public class DialogSettingMotif : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblReso;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.NumericUpDown numReso;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.Button btnEnter;

        public DialogSettingMotif(){
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblReso = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.numReso = new System.Windows.Forms.NumericUpDown();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.btnEnter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point( 16, 18 );
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "単位";
            // 
            // cmbUnit
            // 
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Items.AddRange( new object[] {
            "pix(ピクセル)",
            "mm(ミリ)",
            "cm(センチ)",
            "inch(インチ)"} );
            this.cmbUnit.Location = new System.Drawing.Point( 100, 15 );
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size( 100, 20 );
            this.cmbUnit.TabIndex = 0;
            this.cmbUnit.Text = "mm(ミリ)";
            // 
            // lblReso
            // 
            this.lblReso.AutoSize = true;
            this.lblReso.Location = new System.Drawing.Point( 16, 48 );
            this.lblReso.Name = "lblReso";
            this.lblReso.Text = "解像度(dpi)";
            // 
            // numReso
            // 
            this.numReso.Location = new System.Drawing.Point( 100, 46 );
            this.numReso.Maximum = 2400;
            this.numReso.Minimum = 1;
            this.numReso.Name = "numReso";
            this.numReso.Size = new System.Drawing.Size( 70, 19 );
            this.numReso.TabIndex = 1;
            this.numReso.Value = 100;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point( 16, 76 );
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Text = "幅";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point( 100, 74 );
            this.numWidth.Maximum = 4000;
            this.numWidth.Minimum = 1;
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size( 70, 19 );
            this.numWidth.TabIndex = 2;
            this.numWidth.Value = 100;
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point( 16, 104 );
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "高さ";
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point( 100, 102 );
            this.numHeight.Maximum = 4000;
            this.numHeight.Minimum = 1;
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size( 70, 19 );
            this.numHeight.TabIndex = 3;
            this.numHeight.Value = 100;
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point( 60, 136 );
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size( 91, 23 );
            this.btnEnter.TabIndex = 4;
            this.btnEnter.Text = "確定";
            this.btnEnter.Click += new System.EventHandler( this.btnEnter_Click );
            // 
            // DialogSettingMotif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 216, 172 );
            this.Controls.Add( this.lblUnit );
            this.Controls.Add( this.cmbUnit );
            this.Controls.Add( this.lblReso );
            this.Controls.Add( this.numReso );
            this.Controls.Add( this.lblWidth );
            this.Controls.Add( this.numWidth );
            this.Controls.Add( this.lblHeight );
            this.Controls.Add( this.numHeight );
            this.Controls.Add( this.btnEnter );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogSettingMotif";
            this.Text = "標本イメージのサイズ設定";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Makes the new white image and resets the scroll border to it.
        /// </summary>
        protected virtual void SetImageParms( string unit, float reso, int width, int height ){
            FormMain.frmMotif.SetImageParms( unit, reso, width, height );
            // This runs after SetImageParms, so curSizeX and curSizeY hold the values
            // SetImageParms left rather than the old image's size.
            FormMain.frmMotif.SetScrollBorder( FormMain.frmMotif.curSizeX, FormMain.frmMotif.curSizeY );
        }

        private void btnEnter_Click( object sender, EventArgs e ){
            // Width and height are passed as counts in the chosen unit together with that unit,
            // not as pixels.
            SetImageParms( cmbUnit.Text, ( float )numReso.Value, ( int )numWidth.Value, ( int )numHeight.Value );
            this.Close();
        }
    }
}
