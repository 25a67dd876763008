/*
 * Shows the canvas's current pixel size, fills two fields with it, and on the button press
 * stretches the canvas from that size to the entered one. It then resets the trimming size record
 * and closes. The fields' range comes from FormCanvas's minimum and maximum constants, which
 * InitializeComponent sets before the constructor assigns any value.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Stretches the canvas to a new width and height in pixels (FormCanvas.ExpandImage).
    /// </summary>
    public class DialogResize : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblPresent;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.Button btnEnter;

        public DialogResize(){
            InitializeComponent();

            Bitmap bmp = FormMain.frmMain.bmpPrimeCanvas;
            lblPresent.Text = "現在のサイズ : " + bmp.Width + " x " + bmp.Height + " pix";
            // A canvas trimmed below the minimum starts the fields at the minimum.
            numWidth.Value = Math.Max( FormCanvas.WIDTH_MINCANVAS, Math.Min( FormCanvas.WIDTH_MAXCANVAS, bmp.Width ) );
            // A canvas taller than the maximum starts at the maximum. Both clamps keep the value
            // inside numHeight's range, because NumericUpDown throws when Value is set outside it.
            numHeight.Value = Math.Max( FormCanvas.HEIGHT_MINCANVAS, Math.Min( FormCanvas.HEIGHT_MAXCANVAS, bmp.Height ) );
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.lblPresent = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.btnEnter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPresent
            // 
            this.lblPresent.AutoSize = true;
            this.lblPresent.Location = new System.Drawing.Point( 16, 14 );
            this.lblPresent.Name = "lblPresent";
            this.lblPresent.Text = "現在のサイズ";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point( 16, 44 );
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Text = "新しい幅(pix)";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point( 110, 42 );
            this.numWidth.Maximum = FormCanvas.WIDTH_MAXCANVAS;
            this.numWidth.Minimum = FormCanvas.WIDTH_MINCANVAS;
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size( 70, 19 );
            this.numWidth.TabIndex = 0;
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point( 16, 72 );
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "新しい高さ(pix)";
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point( 110, 70 );
            this.numHeight.Maximum = FormCanvas.HEIGHT_MAXCANVAS;
            this.numHeight.Minimum = FormCanvas.HEIGHT_MINCANVAS;
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size( 70, 19 );
            this.numHeight.TabIndex = 1;
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point( 60, 104 );
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size( 91, 23 );
            this.btnEnter.TabIndex = 2;
            this.btnEnter.Text = "確定";
            this.btnEnter.Click += new System.EventHandler( this.btnEnter_Click );
            // 
            // DialogResize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 210, 140 );
            this.Controls.Add( this.lblPresent );
            this.Controls.Add( this.lblWidth );
            this.Controls.Add( this.numWidth );
            this.Controls.Add( this.lblHeight );
            this.Controls.Add( this.numHeight );
            this.Controls.Add( this.btnEnter );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogResize";
            this.Text = "変形";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        private void btnEnter_Click( object sender, EventArgs e ){
            // The old size is read again here rather than kept from construction, so the stretch
            // starts from the canvas's size at the moment of the press.
            Bitmap bmp = FormMain.frmMain.bmpPrimeCanvas;
            FormMain.frmCanvas.ExpandImage( bmp.Width, bmp.Height, ( int )numWidth.Value, ( int )numHeight.Value );
            // This runs after ExpandImage, so it acts on the canvas after the stretch.
            DialogTrimming.ResetCanvasSize();
            this.Close();
        }
    }
}
