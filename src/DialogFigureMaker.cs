/*
 * Holds the settings for drawing a filled ellipse or rectangle onto the main window's prime sample
 * image. The spinners show the size in the main window's current element unit, while widthPix and
 * heightPix hold the same size in pixels. ChangeCurrentUnit re-expresses the stored pixels in a
 * new unit, and nudSize_ValueChanged keeps the pixels in step with user edits. DrawFigure converts
 * the spinner values back to pixels, keeps a copy of the old image in bmpSecondMotif and fills the
 * figure in the colour palette's drawColor.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Figure maker: the figure (ellipse or rectangle) and its size in the current element unit,
    /// drawn on the sample image where it is clicked in motif mode.
    /// </summary>
    public class DialogFigureMaker : System.Windows.Forms.Form {
        private System.Windows.Forms.RadioButton rbEllipse;
        private System.Windows.Forms.RadioButton rbRectangle;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.NumericUpDown nudHeight;
        private System.Windows.Forms.Label lblUnit;

        /// <summary>
        /// The size in pixels, kept so a change of unit converts it without a round-off loss.
        /// </summary>
        private int widthPix = 40, heightPix = 40;

        public DialogFigureMaker(){
            InitializeComponent();
            ChangeCurrentUnit( FormMain.frmMain.GetCurrentUnit() );
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.rbEllipse = new System.Windows.Forms.RadioButton();
            this.rbRectangle = new System.Windows.Forms.RadioButton();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            this.lblUnit = new System.Windows.Forms.Label();
            ( ( System.ComponentModel.ISupportInitialize )( this.nudWidth ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.nudHeight ) ).BeginInit();
            this.SuspendLayout();
            // 
            // rbEllipse
            // 
            this.rbEllipse.Checked = true;
            this.rbEllipse.Location = new System.Drawing.Point( 12, 10 );
            this.rbEllipse.Name = "rbEllipse";
            this.rbEllipse.Size = new System.Drawing.Size( 70, 20 );
            this.rbEllipse.TabIndex = 0;
            this.rbEllipse.TabStop = true;
            this.rbEllipse.Text = "楕円";
            // 
            // rbRectangle
            // 
            this.rbRectangle.Location = new System.Drawing.Point( 90, 10 );
            this.rbRectangle.Name = "rbRectangle";
            this.rbRectangle.Size = new System.Drawing.Size( 70, 20 );
            this.rbRectangle.TabIndex = 1;
            this.rbRectangle.Text = "長方形";
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point( 12, 42 );
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size( 40, 20 );
            this.lblWidth.Text = "幅";
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new System.Drawing.Point( 56, 40 );
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size( 70, 20 );
            this.nudWidth.TabIndex = 2;
            this.nudWidth.ValueChanged += new System.EventHandler( this.nudSize_ValueChanged );
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point( 12, 70 );
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size( 40, 20 );
            this.lblHeight.Text = "高さ";
            // 
            // nudHeight
            // 
            this.nudHeight.Location = new System.Drawing.Point( 56, 68 );
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Size = new System.Drawing.Size( 70, 20 );
            this.nudHeight.TabIndex = 3;
            this.nudHeight.ValueChanged += new System.EventHandler( this.nudSize_ValueChanged );
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point( 132, 56 );
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size( 40, 20 );
            // 
            // DialogFigureMaker
            // 
            this.ClientSize = new System.Drawing.Size( 180, 100 );
            this.Controls.Add( this.rbEllipse );
            this.Controls.Add( this.rbRectangle );
            this.Controls.Add( this.lblWidth );
            this.Controls.Add( this.nudWidth );
            this.Controls.Add( this.lblHeight );
            this.Controls.Add( this.nudHeight );
            this.Controls.Add( this.lblUnit );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogFigureMaker";
            this.Text = "図形工房";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.DialogFigureMaker_FormClosed );
            ( ( System.ComponentModel.ISupportInitialize )( this.nudWidth ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.nudHeight ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion

        //----------------　単位の変更　----------------//
        public void ChangeCurrentUnit( FormMain.ELMENTUNIT unit ){
            // Copied first, because each Value assignment below fires nudSize_ValueChanged, which
            // rewrites the pixel fields from rounded unit values.
            int w = widthPix, h = heightPix;
            // The maximum comes first, or a size in the new unit may exceed the old maximum.
            LimitMaxSize( unit );
            lblUnit.Text = unit.ToString();
            nudWidth.Value = FormMain.frmMain.ConvertPixToUnit( w );
            nudHeight.Value = FormMain.frmMain.ConvertPixToUnit( h );
            // Setting the values converted them back; the pixel sizes stay as they were.
            widthPix = w;
            heightPix = h;
        }

        //----------------　寸法の上限　----------------//
        public void LimitMaxSize( FormMain.ELMENTUNIT unit ){
            // Both limits are the largest canvas size expressed through ConvertPixToUnit.
            nudWidth.Maximum = FormMain.frmMain.ConvertPixToUnit( FormCanvas.WIDTH_MAXCANVAS );
            nudHeight.Maximum = FormMain.frmMain.ConvertPixToUnit( FormCanvas.HEIGHT_MAXCANVAS );
        }

        //----------------　図形を描く　----------------//
        /// <summary>
        /// Draws the figure centred on (X, Y) of the sample image, in the palette's drawing colour,
        /// after taking the undo copy.
        /// </summary>
        public void DrawFigure( int X, int Y ){
            FormMain frmMain = FormMain.frmMain;
            // The spinner's decimal value is truncated to int before the conversion to pixels.
            int w = frmMain.ConvertElemenUnitToPix( ( int )nudWidth.Value );
            int h = frmMain.ConvertElemenUnitToPix( ( int )nudHeight.Value );
            // Centred with integer halves: for w = 41, w / 2 is 20, so the figure spans X - 20 to
            // X + 20.
            Rectangle rect = new Rectangle( X - w / 2, Y - h / 2, w, h );

            // Copy of the image before drawing, so the previous state can be restored.
            frmMain.bmpSecondMotif = new Bitmap( frmMain.bmpPrimeMotif );
            // Draws directly into the prime sample image; nothing here redisplays it.
            Graphics g = Graphics.FromImage( frmMain.bmpPrimeMotif );
            SolidBrush brush = new SolidBrush( FormMain.dlgColorPallet.drawColor );
            if( rbEllipse.Checked ){
                g.FillEllipse( brush, rect );
            } else {
                g.FillRectangle( brush, rect );
            }
            // The brush and Graphics wrap GDI+ resources, so they are released as soon as the fill
            // is done.
            brush.Dispose();
            g.Dispose();
        }

        private void nudSize_ValueChanged( object sender, EventArgs e ){
            // Both sizes are recomputed whichever spinner changed, so the pair always matches the
            // spinners.
            widthPix = FormMain.frmMain.ConvertElemenUnitToPix( ( int )nudWidth.Value );
            heightPix = FormMain.frmMain.ConvertElemenUnitToPix( ( int )nudHeight.Value );
        }

        //----------------　フォームが閉じられたとき　----------------//
        private void DialogFigureMaker_FormClosed( object sender, FormClosedEventArgs e ){
            // Lets the main window know through CloseDialogAutoPlace that this form is gone.
            FormMain.frmMain.CloseDialogAutoPlace();
        }
    }
}
