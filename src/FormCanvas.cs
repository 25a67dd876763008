/*
 * Canvas window that shows FormMain.frmMain.bmpPrimeCanvas scaled by zoomRatio and lets the user
 * crop, expand, scroll and stamp patterns on it. The bitmaps are shared through FormMain.frmMain:
 * both croppers and the expander first copy bmpPrimeCanvas into bmpSecondCanvas, then draw from
 * that copy into a new bmpPrimeCanvas. Frame cropping is a mouse sequence: a left press calls
 * BeginTrimming, and each move while the button is held redraws through DisplayImage, which calls
 * MarkTrimmingArea to record and draw the frame. A later right click calls TrimImage to crop to
 * the recorded frame. In free tiling mode, each move with the left button held composes a pattern
 * at the mouse position.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    public class FormCanvas : System.Windows.Forms.Form {
        public System.Windows.Forms.PictureBox pbCanvas;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public const int  WIDTH_MAXCANVAS  = 4000;
        public const int  HEIGHT_MAXCANVAS = 4000;

        public const int  WIDTH_MINCANVAS  = 10;
        public const int  HEIGHT_MINCANVAS = 10;

        /// <summary>
        /// Set by a left press and by BeginTrimming, and cleared by MouseUp. MouseMove does nothing
        /// in either mode unless it is set.
        /// </summary>
        private bool flagMousDown = false;

        /// <summary>
        /// Drag start and end in picture-box coordinates, which are zoomed. The z-suffixed set
        /// holds the same points divided by zoomRatio, giving source-image pixels.
        /// </summary>
        private int Xfrom, Yfrom, Xto, Yto;
        private int Xfromz, Yfromz, Xtoz, Ytoz;
        /// <summary>
        /// Frame rectangle in screen coordinates, used for drawing, and the same frame in image
        /// pixels, used by TrimImage for the crop.
        /// </summary>
        private int trmX, trmY, trmW, trmH;
        private int trmXz, trmYz, trmWz, trmHz;
        /// <summary>
        /// While set, DisplayImage stops drawing the frame and TrimImage does nothing.
        /// BeginTrimming clears it, and so does a release that follows a left press.
        /// </summary>
        private bool flagTrimDone = false;

        /// <summary>
        /// ZoomLevel indexes ZoomVal, which holds eight percentages from 25 to 200 in steps of 25.
        /// Here it only drives the title text and the motif-mode check; zoomRatio sets the actual
        /// scale.
        /// </summary>
        public int ZoomLevel;
        public int[] ZoomVal = new int[ 8 ];
        public string curUnit;
        public string newUnit;
        /// <summary>
        /// curReso, curSizeX and curSizeY record the most recent SetImageParms call. All three
        /// resolutions start at 100.
        /// </summary>
        public float curReso;
        public float prnResoH, prnResoV;
        public int curSizeX, curSizeY;
        public int newSizeX, newSizeY;
        public float zoomRatio;
        /// <summary>
        /// Source origin in image pixels for AutoScrollImage, which moves it by 4 per call and
        /// passes it to DisplayImage.
        /// </summary>
        public int Xo_dsp, Yo_dsp;

        public FormCanvas(){
            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();

            ZoomVal[ 0 ] = 25; ZoomVal[ 1 ] = 50; ZoomVal[ 2 ] = 75; ZoomVal[ 3 ] = 100;
            ZoomVal[ 4 ] = 125; ZoomVal[ 5 ] = 150; ZoomVal[ 6 ] = 175; ZoomVal[ 7 ] = 200;

            // Level 3 is the 100% entry, which matches zoomRatio 1.
            ZoomLevel = 3;
            zoomRatio = 1;
            Text = "キャンバス :" + this.ZoomVal[ ZoomLevel ] + "%";

            curReso = 100f;
            prnResoH = 100f;
            prnResoV = 100f;

            flagTrimDone = false;
            Xo_dsp = 0; Yo_dsp = 0;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing ){
            if( disposing ){
                if( components != null ){
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent(){
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormCanvas ) );
            this.pbCanvas = new System.Windows.Forms.PictureBox();
            ( ( System.ComponentModel.ISupportInitialize )( this.pbCanvas ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pbCanvas
            // 
            this.pbCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbCanvas.Location = new System.Drawing.Point( 0, 0 );
            this.pbCanvas.Name = "pbCanvas";
            this.pbCanvas.Size = new System.Drawing.Size( 392, 366 );
            this.pbCanvas.TabIndex = 0;
            this.pbCanvas.TabStop = false;
            this.pbCanvas.MouseMove += new System.Windows.Forms.MouseEventHandler( this.pbCanvas_MouseMove );
            this.pbCanvas.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pbCanvas_MouseDown );
            this.pbCanvas.MouseUp += new System.Windows.Forms.MouseEventHandler( this.pbCanvas_MouseUp );
            // 
            // FormCanvas
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size( 392, 366 );
            this.Controls.Add( this.pbCanvas );
            this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "FormCanvas";
            this.Text = "キャンバス";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCanvas_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCanvas_KeyDown);
            ( ( System.ComponentModel.ISupportInitialize )( this.pbCanvas ) ).EndInit();
            this.ResumeLayout( false );

        }
        #endregion

        //----------------　ズーム表示機能　----------------//
        public void ZoomCanvas(){
            // Convert.ToInt32 rounds to the nearest whole pixel. For example, ratio 0.75 on a
            // 401-pixel-wide canvas gives 300.75, which becomes 301.
            int wz = Convert.ToInt32( zoomRatio * FormMain.frmMain.bmpPrimeCanvas.Width );
            int hz = Convert.ToInt32( zoomRatio * FormMain.frmMain.bmpPrimeCanvas.Height );
            Bitmap bmpZoomCanvas = new Bitmap( wz, hz );

            Rectangle rec_Src = new Rectangle( 0, 0, FormMain.frmMain.bmpPrimeCanvas.Width, FormMain.frmMain.bmpPrimeCanvas.Height );
            Rectangle rec_Dst = new Rectangle( 0, 0, wz, hz );
            // A fresh bitmap of the zoomed size receives the whole source, and the picture box
            // shows that copy rather than bmpPrimeCanvas.
            FormMain.frmMain.ZoomImage( FormMain.frmMain.bmpPrimeCanvas, bmpZoomCanvas, rec_Src, rec_Dst );
            FormMain.frmCanvas.pbCanvas.Image = bmpZoomCanvas;

            FormMain.frmCanvas.Text = "キャンバス :" + ZoomVal[ ZoomLevel ].ToString() + "%";

            // In motif mode at any level other than 100%, the picture box is disabled, so its
            // mouse handlers get no input.
            if( ( ZoomLevel != 3 ) && ( FormMain.frmMain.modeMotif == true ) ){
                pbCanvas.Enabled = false;
            } else {
                pbCanvas.Enabled = true;
            }
            // The scroll range follows the zoomed size, so every part of the zoomed image can be
            // scrolled into view.
            SetScrollBorder( wz, hz );
        }

        //----------------　フォームが閉じられたとき　----------------//
        private void FormCanvas_FormClosed( object sender, FormClosedEventArgs e ){
            FormMain.frmMain.CloseFormCanvas();
        }

        //----------------　トリミングその１（位置選択によるトリミング）　----------------//
        public void TrimImage( int LocNo, int orgW, int orgH, int trmW, int trmH ){
            int x = 0, y = 0;

            // LocNo picks one of nine anchors read row by row: 0 to 2 are top, 3 to 5 middle and 6
            // to 8 bottom, each going left, center, right. For example, LocNo 4 on an 800×600
            // image cropped to 400×300 gives x = 200 and y = 150. Any other LocNo leaves x and y
            // at 0, the same as top-left.
            switch( LocNo ){
            case 0:
                x = 0;
                y = 0;
                break;
            case 1:
                x = ( orgW - trmW ) / 2;
                y = 0;
                break;
            case 2:
                x = orgW - trmW;
                y = 0;
                break;
            case 3:
                x = 0;
                y = ( orgH - trmH ) / 2;
                break;
            case 4:
                x = ( orgW - trmW ) / 2;
                y = ( orgH - trmH ) / 2;
                break;
            case 5:
                x = orgW - trmW;
                y = ( orgH - trmH ) / 2;
                break;
            case 6:
                x = 0;
                y = orgH - trmH;
                break;
            case 7:
                x = ( orgW - trmW ) / 2;
                y = orgH - trmH;
                break;
            case 8:
                x = orgW - trmW;
                y = orgH - trmH;
                break;
            }
            Rectangle rec_Src = new Rectangle( x, y, trmW, trmH );
            Rectangle rec_Dst = new Rectangle( 0, 0, trmW, trmH );

            // The old image is kept in bmpSecondCanvas as the draw source, and bmpPrimeCanvas
            // becomes a blank bitmap of the crop size. Source and destination rectangles are the
            // same size, so the region is copied at its original scale.
            FormMain.frmMain.bmpSecondCanvas = new Bitmap( FormMain.frmMain.bmpPrimeCanvas );
            FormMain.frmMain.bmpPrimeCanvas = new Bitmap( trmW, trmH );
            Graphics g = Graphics.FromImage( FormMain.frmMain.bmpPrimeCanvas );
            g.DrawImage( FormMain.frmMain.bmpSecondCanvas, rec_Dst, rec_Src, GraphicsUnit.Pixel );
            g.Dispose();

            // Redraws the cropped canvas at the current zoom from origin 0,0.
            DisplayImage( FormMain.frmMain.bmpPrimeCanvas, 0, 0 );
        }

        //----------------　トリミングその２（枠線によるトリミング）　----------------//
        public void TrimImage(){
            // flagTrimDone stays set until the next frame is begun, so repeated right clicks
            // don't crop the already cropped image again.
            // Before any frame is drawn the selection is empty, and there is nothing to crop.
            if( ( FormMain.frmMain.modeTrimming ) && ( flagTrimDone == false ) && ( trmWz > 0 ) && ( trmHz > 0 ) ){
                // The z values are in image pixels, so the crop is cut from the unzoomed canvas
                // even when the frame was drawn at another zoom.
                Rectangle rec_Src = new Rectangle( trmXz, trmYz, trmWz, trmHz );
                Rectangle rec_Dst = new Rectangle( 0, 0, trmWz, trmHz );

                FormMain.frmMain.bmpSecondCanvas = new Bitmap( FormMain.frmMain.bmpPrimeCanvas );
                FormMain.frmMain.bmpPrimeCanvas = new Bitmap( trmWz, trmHz );
                Graphics g = Graphics.FromImage( FormMain.frmMain.bmpPrimeCanvas );
                g.DrawImage( FormMain.frmMain.bmpSecondCanvas, rec_Dst, rec_Src, GraphicsUnit.Pixel );
                g.Dispose();
                // Setting this also stops DisplayImage from drawing the old frame over the cropped
                // result.
                flagTrimDone = true;

                DisplayImage( FormMain.frmMain.bmpPrimeCanvas, 0, 0 );
            }
        }

        //----------------　画像のサイズ拡張　----------------//
        public void ExpandImage( int orgW, int orgH, int expW, int expH ){
            // Unlike cropping, the source and destination sizes differ, so DrawImage stretches the
            // orgW×orgH area to fill expW×expH instead of padding it. For example, 100×100 drawn
            // into 200×100 doubles the width.
            Rectangle rec_Src = new Rectangle( 0, 0, orgW, orgH );
            Rectangle rec_Dst = new Rectangle( 0, 0, expW, expH );

            FormMain.frmMain.bmpSecondCanvas = new Bitmap( FormMain.frmMain.bmpPrimeCanvas );
            FormMain.frmMain.bmpPrimeCanvas = new Bitmap( expW, expH );
            Graphics g = Graphics.FromImage( FormMain.frmMain.bmpPrimeCanvas );
            g.DrawImage( FormMain.frmMain.bmpSecondCanvas, rec_Dst, rec_Src, GraphicsUnit.Pixel );
            g.Dispose();

            // The picture box gets bmpPrimeCanvas itself, shown at 100% without the zoom that
            // DisplayImage applies.
            FormMain.frmCanvas.pbCanvas.Image = FormMain.frmMain.bmpPrimeCanvas;
        }

        //----------------　メインパレットの寸法設定　----------------//
        public void SetImageParms( string unit, float reso, int width, int height ){
            // Converts the requested size to pixels, then replaces bmpPrimeCanvas with a white
            // bitmap of that size and shows it unzoomed.
            Size size = ImageSize( unit, reso, width, height );

            FormMain.frmMain.bmpPrimeCanvas = new Bitmap( size.Width, size.Height );
            Graphics gr = Graphics.FromImage( FormMain.frmMain.bmpPrimeCanvas );
            gr.Clear( Color.White );
            pbCanvas.Image = FormMain.frmMain.bmpPrimeCanvas;

            curReso = reso;
            curSizeX = size.Width;
            curSizeY = size.Height;
        }

        // 単位付きの寸法をピクセルに換算する（標本イメージと共用）
        public static Size ImageSize( string unit, float reso, int width, int height ){
            // A unit string that matches none of the four combo texts yields a 100×100 size.
            int sizeX = 100, sizeY = 100;

            // reso acts as pixels per inch, so millimetres divide by 25.4 and centimetres by 2.54.
            // The int cast truncates: 210 mm at 100 gives 100 × 210 / 25.4 = 826.77, which becomes
            // 826.
            switch( unit ){
                case "pix(ピクセル)":
                    sizeX = width;
                    sizeY = height;
                    break;
                case "mm(ミリ)":
                    sizeX = ( int ) ( ( reso * width ) / 25.40 );
                    sizeY = ( int ) ( ( reso * height ) / 25.40 );
                    break;
                case "cm(センチ)":
                    sizeX = ( int ) ( ( reso * width ) / 2.54 );
                    sizeY = ( int ) ( ( reso * height ) / 2.54 );
                    break;
                case "inch(インチ)":
                    sizeX = ( int ) ( reso * width );
                    sizeY = ( int ) ( reso * height );
                    break;
            }
            return new Size( sizeX, sizeY );
        }

        //----------------　表示域の横縦サイズの再設定　----------------//
        public void SetScrollBorder( int borderW, int borderH ){
            AutoScrollMinSize = new Size( borderW, borderH );
        }

        //----------------　描画部の更新　----------------//
        public void DisplayImage( Bitmap bmpMon, int Xorg, int Yorg ){
            // bmpMon is reassigned to a new bitmap of the zoomed size, so its content on entry
            // does not affect the result. The image always comes from bmpPrimeCanvas.
            int wz = Convert.ToInt32( zoomRatio * FormMain.frmMain.bmpPrimeCanvas.Width );
            int hz = Convert.ToInt32( zoomRatio * FormMain.frmMain.bmpPrimeCanvas.Height );
            Rectangle rec_Src, rec_Dst;
            // Xorg and Yorg shift the source window, which is how AutoScrollImage pans the view.
            rec_Src = new Rectangle( Xorg, Yorg, FormMain.frmMain.bmpPrimeCanvas.Width, FormMain.frmMain.bmpPrimeCanvas.Height );
            rec_Dst = new Rectangle( 0, 0, wz, hz );
            bmpMon = new Bitmap( wz, hz );
            FormMain.frmMain.ZoomImage( FormMain.frmMain.bmpPrimeCanvas, bmpMon, rec_Src, rec_Dst );

            // The frame is drawn on the zoomed copy and not on bmpPrimeCanvas, so it never becomes
            // part of the image.
            if( FormMain.frmMain.modeTrimming && !flagTrimDone ){
                MarkTrimmingArea( bmpMon );
            }
            pbCanvas.Image = bmpMon;
        }

        private void pbCanvas_MouseDown( object sender, MouseEventArgs e ){
            // A left press sets flagMousDown in every mode. It starts a frame only in trimming
            // mode with free tiling off.
            if( e.Button == MouseButtons.Left ){
                flagMousDown = true;
                if( FormMain.frmMain.modeFreeTiling == false ){
                    if( FormMain.frmMain.modeTrimming ){
                        BeginTrimming( e.X, e.Y );
                    }
                }
            }
            // A right click asks for a crop to the current frame; TrimImage checks the mode and
            // the frame itself.
            if( e.Button == MouseButtons.Right ){
                TrimImage();
            }
        }

        private void pbCanvas_MouseMove( object sender, MouseEventArgs e ){
            // Trimming mode takes precedence over free tiling. While the button is held, each move
            // updates the end point and redraws, and DisplayImage then redraws the frame.
            if( FormMain.frmMain.modeTrimming == true ){
                if( flagMousDown == false ){
                    return;
                }
                Xto = e.X;
                Yto = e.Y;
                Bitmap bmpWorkCanvas = new Bitmap( FormMain.frmMain.bmpPrimeCanvas );
                DisplayImage( bmpWorkCanvas, 0, 0 );

            } else {
                // Each move with the button held composes at the mouse point, and the picture box
                // then shows bmpPrimeCanvas unzoomed.
                if( FormMain.frmMain.modeFreeTiling == true ){
                    if( flagMousDown == true ){
                        Compose( e.X, e.Y );
                        pbCanvas.Image = FormMain.frmMain.bmpPrimeCanvas;
                    }
                }
            }
        }

        private void pbCanvas_MouseUp( object sender, MouseEventArgs e ){
            if( flagMousDown == true ){
                flagMousDown = false;
                // Clearing the flag on release after a left press lets the frame just drawn be
                // cropped by a right click.
                flagTrimDone = false;
            }
        }

        // トリミング描画、開始
        private void BeginTrimming( int X, int Y ){
            flagMousDown = true;
            flagTrimDone = false;
            pbCanvas.Cursor = Cursors.Cross;
            Xfrom = X;
            Yfrom = Y;
            // Saves the picture currently shown, which is zoomed, into bmpSecondCanvas.
            // MarkTrimmingArea puts it back into the picture box on each redraw.
            FormMain.frmMain.bmpSecondCanvas = new Bitmap( pbCanvas.Image );
        }

        // トリミング描画、中間点
        private void MarkTrimmingArea( Bitmap bmpMon ){
            int trmLine = 1;
            // The d values count both end pixels, so a drag from 10 to 50 gives 41. The z values
            // divide by zoomRatio first: at ratio 2 the same drag becomes 5 to 25, giving a width
            // of 21.
            int dX = Xto - Xfrom + 1;
            int dY = Yto - Yfrom + 1;
            Xtoz = ( int ) ( Xto / zoomRatio );
            Ytoz = ( int ) ( Yto / zoomRatio );
            Xfromz = ( int ) ( Xfrom / zoomRatio );
            Yfromz = ( int ) ( Yfrom / zoomRatio );
            int dXz = Xtoz - Xfromz + 1;
            int dYz = Ytoz - Yfromz + 1;

            // A leftward or upward drag uses the end point as the origin so width and height come
            // out positive. Its +1 has the other sign, so the width is 2 - dX, e.g. 41 for a drag
            // from 50 back to 10.
            if( dX <= 0 ){
                trmX = Xto;
                trmW = 2 - dX;
                trmXz = Xtoz;
                trmWz = 2 - dXz;
            } else {
                trmX = Xfrom;
                trmW = dX;
                trmXz = Xfromz;
                trmWz = dXz;
            }
            if( dY <= 0 ){
                trmY = Yto;
                trmH = 2 - dY;
                trmYz = Ytoz;
                trmHz = 2 - dYz;
            } else {
                trmY = Yfrom;
                trmH = dY;
                trmYz = Yfromz;
                trmHz = dYz;
            }
            // The saved picture is put back before the frame is drawn, and DisplayImage then
            // replaces it with bmpMon.
            pbCanvas.Image = FormMain.frmMain.bmpSecondCanvas;

            Graphics g = Graphics.FromImage( bmpMon );
            Pen pen = new Pen( Color.LawnGreen, trmLine );
            // The frame uses screen coordinates because bmpMon is the zoomed copy.
            g.DrawRectangle( pen, trmX, trmY, trmW, trmH );
            g.Dispose();
            pen.Dispose();
        }

        //--------　オート・スクロール機能　--------//
        public void AutoScrollImage( int intvTime ){
            Bitmap workBmp = new Bitmap( FormMain.frmMain.bmpPrimeCanvas );

            // Each call moves the origin by 4 pixels. LEFT advances Xo_dsp while it is at most the
            // canvas width minus the form width, then wraps to 0; RIGHT steps back and wraps to
            // that limit. For example, with a 1000-wide canvas in a 400-wide form, Xo_dsp goes 0,
            // 4, and so on to 600, then 604, then 0. UP and DOWN do the same with heights.
            int intvPixX = 4;
            int intvPixY = 4;
            switch( FormMain.frmMain.ScrollDirection ) {
            case FormMain.ScrollType.LEFT:
                if( Xo_dsp <= ( FormMain.frmMain.bmpPrimeCanvas.Width - this.Width ) ) {
                    Xo_dsp += intvPixX;
                } else {
                    Xo_dsp = 0;
                }
                break;
            case FormMain.ScrollType.RIGHT:
                if( Xo_dsp >= intvPixX ) {
                    Xo_dsp -= intvPixX;
                } else {
                    Xo_dsp = FormMain.frmMain.bmpPrimeCanvas.Width - this.Width;
                }
                break;
            case FormMain.ScrollType.UP:
                if( Yo_dsp <= ( FormMain.frmMain.bmpPrimeCanvas.Height - this.Height ) ) {
                    Yo_dsp += intvPixY;
                } else {
                    Yo_dsp = 0;
                }
                break;
            case FormMain.ScrollType.DOWN:
                if( Yo_dsp >= intvPixY ) {
                    Yo_dsp -= intvPixY;
                } else {
                    Yo_dsp = FormMain.frmMain.bmpPrimeCanvas.Height - this.Height;
                }
                break;
            }
            DisplayImage( workBmp, Xo_dsp, Yo_dsp );
        }

        //--------　メインに最前列を引渡す。Canvasが最前列にあるとkeydwonが効かないため　--------//
        private void FormCanvas_KeyDown( object sender, KeyEventArgs e ){
            if( e.KeyCode == Keys.ControlKey ){
                FormMain.frmMain.Activate();
            }
        }

        // イメージ合成（シングルパターン）
        private void Compose( int X, int Y ){
            // Sets the point, composes one pattern into bmpPrimeCanvas, backs up the canvas and
            // then tiles, in that order. dlgAtelier is read without a null check, so it must be
            // assigned whenever free tiling is active.
            FormMain.frmMain.synthImg.SetPoint( X, Y );
            FormMain.frmMain.synthImg.ComposeSinglePattern(
                FormMain.dlgAtelier.patternStyle,
                FormMain.frmMain.bmpPrimeMotif,
                FormMain.frmMain.bmpSinglePattern,
                FormMain.frmMain.bmpPrimeCanvas, 6, 6 );
            FormMain.frmMain.BackUpCanvas();
            FormMain.frmMain.synthImg.ComposeTiling();
        }
    }
}
