/*
 * Applies one HSL adjustment to every pixel of the main window's prime canvas bitmap, in place.
 * The confirm handler backs up the canvas, reads the three spinners, and converts each pixel to
 * hue, saturation and lightness. It offsets those values, rebuilds red, green and blue through
 * Channel, then redisplays the bitmap on the canvas window and closes.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Shifts the canvas's hue and changes its saturation and lightness (HSL), after a backup so
    /// Undo takes it back.
    /// </summary>
    public class DialogColorEffector : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblHue;
        private System.Windows.Forms.Label lblSaturation;
        private System.Windows.Forms.Label lblLightness;
        private System.Windows.Forms.NumericUpDown numHue;
        private System.Windows.Forms.NumericUpDown numSaturation;
        private System.Windows.Forms.NumericUpDown numLightness;
        private System.Windows.Forms.Button btnEnter;

        public DialogColorEffector(){
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.lblHue = new System.Windows.Forms.Label();
            this.lblSaturation = new System.Windows.Forms.Label();
            this.lblLightness = new System.Windows.Forms.Label();
            this.numHue = new System.Windows.Forms.NumericUpDown();
            this.numSaturation = new System.Windows.Forms.NumericUpDown();
            this.numLightness = new System.Windows.Forms.NumericUpDown();
            this.btnEnter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHue
            // 
            this.lblHue.AutoSize = true;
            this.lblHue.Location = new System.Drawing.Point( 16, 18 );
            this.lblHue.Name = "lblHue";
            this.lblHue.Text = "色相のずれ(度)";
            // 
            // numHue
            // 
            this.numHue.Location = new System.Drawing.Point( 120, 16 );
            this.numHue.Maximum = 180;
            this.numHue.Minimum = -180;
            this.numHue.Name = "numHue";
            this.numHue.Size = new System.Drawing.Size( 70, 19 );
            this.numHue.TabIndex = 0;
            // 
            // lblSaturation
            // 
            this.lblSaturation.AutoSize = true;
            this.lblSaturation.Location = new System.Drawing.Point( 16, 46 );
            this.lblSaturation.Name = "lblSaturation";
            this.lblSaturation.Text = "彩度(±%)";
            // 
            // numSaturation
            // 
            this.numSaturation.Location = new System.Drawing.Point( 120, 44 );
            this.numSaturation.Minimum = -100;
            this.numSaturation.Name = "numSaturation";
            this.numSaturation.Size = new System.Drawing.Size( 70, 19 );
            this.numSaturation.TabIndex = 1;
            // 
            // lblLightness
            // 
            this.lblLightness.AutoSize = true;
            this.lblLightness.Location = new System.Drawing.Point( 16, 74 );
            this.lblLightness.Name = "lblLightness";
            this.lblLightness.Text = "明度(±%)";
            // 
            // numLightness
            // 
            this.numLightness.Location = new System.Drawing.Point( 120, 72 );
            this.numLightness.Minimum = -100;
            this.numLightness.Name = "numLightness";
            this.numLightness.Size = new System.Drawing.Size( 70, 19 );
            this.numLightness.TabIndex = 2;
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point( 60, 106 );
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size( 91, 23 );
            this.btnEnter.TabIndex = 3;
            this.btnEnter.Text = "確定";
            this.btnEnter.Click += new System.EventHandler( this.btnEnter_Click );
            // 
            // DialogColorEffector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 210, 142 );
            this.Controls.Add( this.lblHue );
            this.Controls.Add( this.numHue );
            this.Controls.Add( this.lblSaturation );
            this.Controls.Add( this.numSaturation );
            this.Controls.Add( this.lblLightness );
            this.Controls.Add( this.numLightness );
            this.Controls.Add( this.btnEnter );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogColorEffector";
            this.Text = "色彩効果";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        // HSL から RGB の一成分（n = 0 赤, 8 緑, 4 青）
        private static int Channel( float h, float s, float l, float n ){
            // k places the hue on a 12-step circle shifted by n, and a is half the chroma; the
            // clamp to -1..1 picks the flat or sloped part of the curve. For pure red (h 0, s 1, l
            // 0.5) and n 0: k 0, a 0.5, the clamp gives -1, and the result is 255; for n 8 the
            // clamp gives 1, so the result is 0.
            float k = ( n + h / 30f ) % 12f;
            float a = s * Math.Min( l, 1 - l );
            return ( int )Math.Round( 255 * ( l - a * Math.Max( -1, Math.Min( Math.Min( k - 3, 9 - k ), 1 ) ) ) );
        }

        private void btnEnter_Click( object sender, EventArgs e ){
            // Taken before any pixel changes, so Undo restores the unadjusted image.
            FormMain.frmMain.BackUpCanvas();
            Bitmap bmp = FormMain.frmMain.bmpPrimeCanvas;
            // Degrees from -180 to 180; with the +360 below, a hue of 10 shifted by -180 gives
            // -170 and wraps to 190.
            float dH = ( float )numHue.Value;
            // Spinners run from -100 to 100 percent and become -1 to 1 here, added to the 0 to 1
            // values from Color.
            float dS = ( float )numSaturation.Value / 100f;
            float dL = ( float )numLightness.Value / 100f;
            for( int y = 0; y < bmp.Height; y++ ){
                for( int x = 0; x < bmp.Width; x++ ){
                    Color c = bmp.GetPixel( x, y );
                    // The hue turns round the circle; saturation and lightness are added and kept in 0 to 1.
                    float h = ( c.GetHue() + dH + 360f ) % 360f;
                    float s = Math.Max( 0f, Math.Min( 1f, c.GetSaturation() + dS ) );
                    // Color.GetBrightness returns HSL lightness, which matches what Channel
                    // expects.
                    float l = Math.Max( 0f, Math.Min( 1f, c.GetBrightness() + dL ) );
                    // Alpha is carried over unchanged; n = 0, 8 and 4 produce red, green and blue.
                    bmp.SetPixel( x, y, Color.FromArgb( c.A, Channel( h, s, l, 0 ), Channel( h, s, l, 8 ), Channel( h, s, l, 4 ) ) );
                }
            }
            // The bitmap was changed in place, so the canvas must be redrawn to show it.
            FormMain.frmCanvas.DisplayImage( bmp, 0, 0 );
            this.Close();
        }
    }
}
