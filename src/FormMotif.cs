/*
 * Shows the sample image, FormMain.frmMain.bmpPrimeMotif, in a scrolling picture box at one of ten
 * zoom steps. pbMotif gets a zoomed copy that carries the overlays, so mouse positions arrive in
 * view pixels and are divided by zoomRatio to get image pixels. A left click does one of three
 * things, depending on FormMain's mode: it draws a figure, starts a trimming frame, or sets the
 * point from which a pattern is composed and tiled onto the canvas. The trim drag shares the
 * corner fields and two flags across MouseDown, MouseMove and MouseUp, and a right click crops.
 * Every replacement of bmpPrimeMotif first copies the old image into bmpSecondMotif.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Sample image window. The image itself lives in FormMain.frmMain.bmpPrimeMotif; this form
    /// holds the zoom and trim-selection state, shows a scaled copy with the sample point's
    /// marker, and composes the pattern from the clicked point.
    /// </summary>
    public class FormMotif : System.Windows.Forms.Form {
        public System.Windows.Forms.PictureBox pbMotif;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// True only from a left press in trimming mode until the next MouseUp; MouseMove follows
        /// the frame only while it is set.
        /// </summary>
        private bool flagMousDown = false;
        /// <summary>
        /// Frame corners in view (zoomed) pixels: Xfrom/Yfrom is the press point and Xto/Yto is the
        /// latest drag point.
        /// </summary>
        private int Xfrom, Yfrom, Xto, Yto;
        /// <summary>
        /// Starts true, so a right click made before any drag crops nothing and no frame is drawn.
        /// A new drag sets it false, and a crop sets it true again.
        /// </summary>
        private bool flagTrimDone = true;

        public int ZoomLevel;
        /// <summary>
        /// Zoom steps in percent, indexed by ZoomLevel (0 to 9); index 3 is 100%.
        /// </summary>
        public int[] ZoomVal = new int[ 10 ];
        public float curReso;
        public float prnResoH, prnResoV;
        public int curSizeX, curSizeY;
        /// <summary>
        /// Multiplies image pixels into view pixels; DisplayImage multiplies by it and the mouse
        /// handlers divide by it. It starts at 1 to match ZoomLevel 3, which is 100%.
        /// </summary>
        public float zoomRatio;

        public FormMotif(){
            InitializeComponent();

            ZoomVal[ 0 ] = 25; ZoomVal[ 1 ] = 50; ZoomVal[ 2 ] = 75; ZoomVal[ 3 ] = 100;
            ZoomVal[ 4 ] = 125; ZoomVal[ 5 ] = 150; ZoomVal[ 6 ] = 175; ZoomVal[ 7 ] = 200;
            ZoomVal[ 8 ] = 300; ZoomVal[ 9 ] = 400;

            ZoomLevel = 3;
            zoomRatio = 1;
            Text = "標本イメージ :" + this.ZoomVal[ ZoomLevel ] + "%";

            curReso = 100f;
            prnResoH = 100f;
            prnResoV = 100f;
            curSizeX = FormMain.INITCANVASSIZE;
            curSizeY = FormMain.INITCANVASSIZE;
        }

        protected override void Dispose( bool disposing ){
            if( disposing ){
                if( components != null ){
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.pbMotif = new System.Windows.Forms.PictureBox();
            ( ( System.ComponentModel.ISupportInitialize )( this.pbMotif ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pbMotif
            // 
            this.pbMotif.Location = new System.Drawing.Point( 0, 0 );
            this.pbMotif.Name = "pbMotif";
            this.pbMotif.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbMotif.TabIndex = 0;
            this.pbMotif.TabStop = false;
            this.pbMotif.MouseMove += new System.Windows.Forms.MouseEventHandler( this.pbMotif_MouseMove );
            this.pbMotif.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pbMotif_MouseDown );
            this.pbMotif.MouseUp += new System.Windows.Forms.MouseEventHandler( this.pbMotif_MouseUp );
            // 
            // FormMotif
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size( 392, 300 );
            this.Controls.Add( this.pbMotif );
            this.Name = "FormMotif";
            this.Text = "標本イメージ";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.FormMotif_FormClosed );
            ( ( System.ComponentModel.ISupportInitialize )( this.pbMotif ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion

        //----------------　ズーム表示機能　----------------//
        public void ZoomMotif(){
            // Only reads zoomRatio and ZoomLevel, so callers must set both before calling.
            SynthImage synthImg = FormMain.frmMain.synthImg;
            // The marker's view point follows the sample point to the new scale.
            synthImg.SetViewClickPoint( ( int )( zoomRatio * synthImg.Xc ), ( int )( zoomRatio * synthImg.Yc ) );
            // Example: sample point Xc 100 at zoomRatio 2 puts the marker at view x 200.
            DisplayImage( FormMain.frmMain.bmpPrimeMotif, synthImg.GetViewClickPoint().X, synthImg.GetViewClickPoint().Y );
            Text = "標本イメージ :" + ZoomVal[ ZoomLevel ].ToString() + "%";
            // The scroll area takes the zoomed size, for example 640 x 640 at 200% gives 1280 x
            // 1280.
            SetScrollBorder( pbMotif.Image.Width, pbMotif.Image.Height );
        }

        //----------------　フォームが閉じられたとき　----------------//
        private void FormMotif_FormClosed( object sender, FormClosedEventArgs e ){
            FormMain.frmMain.CloseFormMotif();
        }

        //----------------　メインパレットの寸法設定　----------------//
        public void SetImageParms( string unit, float reso, int width, int height ){
            // Converts the chosen unit and resolution to pixels; the tests expect 5 cm by 3 cm at
            // 100 to give 196 x 118.
            Size size = FormCanvas.ImageSize( unit, reso, width, height );

            // The old image is kept in bmpSecondMotif, which the undo menu brings back (a test
            // expects 640 x 640 again after undo).
            FormMain.frmMain.bmpSecondMotif = new Bitmap( FormMain.frmMain.bmpPrimeMotif );
            FormMain.frmMain.bmpPrimeMotif = new Bitmap( size.Width, size.Height );
            Graphics gr = Graphics.FromImage( FormMain.frmMain.bmpPrimeMotif );
            // A new Bitmap starts fully transparent, so it is filled white to give an opaque blank
            // image.
            gr.Clear( Color.White );
            gr.Dispose();
            pbMotif.Image = FormMain.frmMain.bmpPrimeMotif;

            curReso = reso;
            curSizeX = size.Width;
            curSizeY = size.Height;
        }

        //----------------　表示域の横縦サイズの再設定　----------------//
        public void SetScrollBorder( int borderW, int borderH ){
            AutoScrollMinSize = new Size( borderW, borderH );
        }

        //----------------　描画部の更新　----------------//
        public void DisplayImage( Bitmap bmpMon, int X, int Y ){
            // Convert.ToInt32 rounds, for example 333 x 0.75 = 249.75 becomes 250. The mouse
            // handlers instead truncate when they divide.
            int wz = Convert.ToInt32( zoomRatio * bmpMon.Width );
            int hz = Convert.ToInt32( zoomRatio * bmpMon.Height );
            Bitmap bmpZoomMotif = new Bitmap( wz, hz );
            // The whole source rectangle is scaled into the wz x hz copy.
            FormMain.frmMain.ZoomImage( bmpMon, bmpZoomMotif, new Rectangle( 0, 0, bmpMon.Width, bmpMon.Height ), new Rectangle( 0, 0, wz, hz ) );

            // The marker and the trimming frame are drawn on the zoomed copy only, never on
            // bmpPrimeMotif.
            Graphics g = Graphics.FromImage( bmpZoomMotif );
            Pen pen = new Pen( Color.Red, 1 );
            // A 13-pixel red cross centred on (X, Y), which are view coordinates.
            g.DrawLine( pen, X - 6, Y, X + 6, Y );
            g.DrawLine( pen, X, Y - 6, X, Y + 6 );
            // The green frame is drawn only while a drag is pending that has not been cropped.
            if( FormMain.frmMain.modeTrimming && !flagTrimDone ){
                g.DrawRectangle( new Pen( Color.LawnGreen, 1 ), TrimmingFrame() );
            }
            g.Dispose();
            pbMotif.Image = bmpZoomMotif;
        }

        // イメージ合成（クリック点から）
        public void Compose1( int X, int Y ){
            // The steps run in order: the image-space point is stored, a single pattern is
            // composed from it, and the patterns are tiled.
            FormMain.frmMain.synthImg.SetPoint( X, Y );
            ComposeSinglePattern( FormMain.dlgAtelier.patternStyle );
            PlacePatterns();
        }

        // イメージ合成（シングルパターン）
        public void ComposeSinglePattern( string style ){
            DialogTiling dlgAtelier = FormMain.dlgAtelier;
            // A mandala dialog that was never opened leaves the 6 divisions FormCanvas uses.
            int divA = ( dlgAtelier.dlgMandalaA == null ) ? 6 : dlgAtelier.dlgMandalaA.division;
            // Each division falls back to 6 independently when its dialog is null.
            int divB = ( dlgAtelier.dlgMandalaB == null ) ? 6 : dlgAtelier.dlgMandalaB.division;
            FormMain.frmMain.synthImg.ComposeSinglePattern( style,
                FormMain.frmMain.bmpPrimeMotif,
                FormMain.frmMain.bmpSinglePattern,
                FormMain.frmMain.bmpPrimeCanvas, divA, divB );
        }

        // パターンをキャンバスに敷き詰める
        public void PlacePatterns(){
            // The backup runs before ComposeTiling, so it sees the canvas as it was before tiling.
            FormMain.frmMain.BackUpCanvas();
            FormMain.frmMain.synthImg.ComposeTiling();
        }

        private void pbMotif_MouseDown( object sender, MouseEventArgs e ){
            FormMain frmMain = FormMain.frmMain;
            // Truncating division from view to image pixels: at zoomRatio 2, e.X 301 gives X 150.
            int X = ( int )( e.X / zoomRatio );
            int Y = ( int )( e.Y / zoomRatio );
            if( e.Button == MouseButtons.Left ){
                if( frmMain.modeMotif ){
                    // The figure is drawn at the clicked image point.
                    FormMain.dlgAutoPlace.DrawFigure( X, Y );
                    DisplayImage( frmMain.bmpPrimeMotif, frmMain.synthImg.GetViewClickPoint().X, frmMain.synthImg.GetViewClickPoint().Y );
                } else if( frmMain.modeTrimming ){
                    // Both corners start at the press point, so the frame begins as a 1 x 1
                    // rectangle.
                    flagMousDown = true;
                    flagTrimDone = false;
                    Xfrom = Xto = e.X;
                    Yfrom = Yto = e.Y;
                } else if( frmMain.modeComposition ){
                    // The view point is stored unscaled for the marker, while Compose1 gets the
                    // image point.
                    frmMain.synthImg.SetViewClickPoint( e.X, e.Y );
                    Compose1( X, Y );
                    DisplayImage( frmMain.bmpPrimeMotif, e.X, e.Y );
                    FormMain.frmCanvas.DisplayImage( frmMain.bmpPrimeCanvas, 0, 0 );
                }
            }
            // A right click commits the current trim selection.
            if( e.Button == MouseButtons.Right ){
                // TrimImage checks the mode and the pending flag itself, so a right click in any
                // other mode changes nothing.
                TrimImage();
            }
        }

        private void pbMotif_MouseMove( object sender, MouseEventArgs e ){
            // Each move redraws the whole zoomed view so that the frame follows the pointer.
            if( FormMain.frmMain.modeTrimming && flagMousDown ){
                Xto = e.X;
                Yto = e.Y;
                DisplayImage( FormMain.frmMain.bmpPrimeMotif, FormMain.frmMain.synthImg.GetViewClickPoint().X, FormMain.frmMain.synthImg.GetViewClickPoint().Y );
            }
        }

        private void pbMotif_MouseUp( object sender, MouseEventArgs e ){
            // Clears the flag in every mode; the frame stays pending until a right click.
            flagMousDown = false;
        }

        // トリミング枠（表示座標、両端を含む）
        private Rectangle TrimmingFrame(){
            // Normalised and inclusive of both corners: a drag from (200, 100) back to (70, 20)
            // gives (70, 20, 131, 81).
            return new Rectangle( Math.Min( Xfrom, Xto ), Math.Min( Yfrom, Yto ), Math.Abs( Xto - Xfrom ) + 1, Math.Abs( Yto - Yfrom ) + 1 );
        }

        //----------------　トリミング（枠線によるトリミング）　----------------//
        public void TrimImage(){
            if( ( FormMain.frmMain.modeTrimming ) && ( flagTrimDone == false ) ){
                Rectangle frame = TrimmingFrame();
                // The frame is in view pixels; the crop is taken in sample-image pixels.
                Rectangle rec_Src = new Rectangle( ( int )( frame.X / zoomRatio ), ( int )( frame.Y / zoomRatio ),
                    Math.Max( 1, ( int )( frame.Width / zoomRatio ) ), Math.Max( 1, ( int )( frame.Height / zoomRatio ) ) );

                // The pre-crop image goes to bmpSecondMotif before bmpPrimeMotif is replaced.
                FormMain.frmMain.bmpSecondMotif = new Bitmap( FormMain.frmMain.bmpPrimeMotif );
                FormMain.frmMain.bmpPrimeMotif = new Bitmap( rec_Src.Width, rec_Src.Height );
                // The source and target sizes match, so this copies the selected region without
                // scaling.
                FormMain.frmMain.ZoomImage( FormMain.frmMain.bmpSecondMotif, FormMain.frmMain.bmpPrimeMotif, rec_Src, new Rectangle( 0, 0, rec_Src.Width, rec_Src.Height ) );
                // Marks the frame as used, so a second right click does not crop again and the
                // frame is no longer drawn.
                flagTrimDone = true;

                curSizeX = rec_Src.Width;
                curSizeY = rec_Src.Height;
                SetScrollBorder( curSizeX, curSizeY );
                // Redraws with the marker at the view origin.
                DisplayImage( FormMain.frmMain.bmpPrimeMotif, 0, 0 );
            }
        }
    }
}
