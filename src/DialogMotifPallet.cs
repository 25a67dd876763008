/*
 * Manages a palette of saved sample images in pages of thumbnails. OpenMotif loads the slot array,
 * and each change to the slots rewrites the file. DisplayPageImages draws the current page into
 * the picture box. btnEntry_Click saves the main window's current sample image as a PNG in the
 * first free slot and turns to that slot's page. Clicking a thumbnail hands that PNG to the main
 * window's LoadMotif. The page field is shared by drawing, hit-testing and the page buttons, so
 * all three must agree on the same cell layout.
 */
#region Using
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Sample-image palette. FormMain.frmMain.motifData holds the slots; a used slot names an
    /// image file in the palette folder beside the executable, and the slots themselves are saved
    /// binary-serialized in a file beside it. One page of thumbnails is shown at a time.
    /// </summary>
    public class DialogMotifPallet : System.Windows.Forms.Form {
        private System.Windows.Forms.PictureBox pbPallet;
        private System.Windows.Forms.Button btnPrevPage;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.Button btnNextPage;
        private System.Windows.Forms.Button btnEntry;

        /// <summary>
        /// A page is COLUMNS x COLUMNS cells of CELL pixels; MAXMOTIF / PAGESIZE pages.
        /// </summary>
        private const int COLUMNS = 4;
        /// <summary>
        /// Here 16 slots per page, in a 240-pixel-square picture box; the page count is MAXMOTIF /
        /// 16, truncated.
        /// </summary>
        private const int PAGESIZE = COLUMNS * COLUMNS;
        private const int CELL = 60;
        /// <summary>
        /// Zero-based index of the page on show; the label adds one.
        /// </summary>
        private int page = 0;

        /// <summary>
        /// Built by string concatenation with a backslash separator, unlike the folder path below.
        /// </summary>
        private string palletFile = Application.StartupPath + "\\motifpallet.dat";
        /// <summary>
        /// The images are read and written by GDI+ itself, which MONO_IOMAP does not map, so their
        /// paths are combined with the system's separator.
        /// </summary>
        private string palletFolder = Path.Combine( Application.StartupPath, "motifpallet" );

        public DialogMotifPallet(){
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.pbPallet = new System.Windows.Forms.PictureBox();
            this.btnPrevPage = new System.Windows.Forms.Button();
            this.lblPage = new System.Windows.Forms.Label();
            this.btnNextPage = new System.Windows.Forms.Button();
            this.btnEntry = new System.Windows.Forms.Button();
            ( ( System.ComponentModel.ISupportInitialize )( this.pbPallet ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pbPallet
            // 
            this.pbPallet.Location = new System.Drawing.Point( 4, 4 );
            this.pbPallet.Name = "pbPallet";
            this.pbPallet.Size = new System.Drawing.Size( COLUMNS * CELL, COLUMNS * CELL );
            this.pbPallet.TabStop = false;
            this.pbPallet.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pbPallet_MouseDown );
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Location = new System.Drawing.Point( 4, 248 );
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size( 50, 26 );
            this.btnPrevPage.TabIndex = 0;
            this.btnPrevPage.Text = "前へ";
            this.btnPrevPage.Click += new System.EventHandler( this.btnPrevPage_Click );
            // 
            // lblPage
            // 
            this.lblPage.Location = new System.Drawing.Point( 56, 253 );
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size( 60, 16 );
            this.lblPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNextPage
            // 
            this.btnNextPage.Location = new System.Drawing.Point( 118, 248 );
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size( 50, 26 );
            this.btnNextPage.TabIndex = 1;
            this.btnNextPage.Text = "次へ";
            this.btnNextPage.Click += new System.EventHandler( this.btnNextPage_Click );
            // 
            // btnEntry
            // 
            this.btnEntry.Location = new System.Drawing.Point( 184, 248 );
            this.btnEntry.Name = "btnEntry";
            this.btnEntry.Size = new System.Drawing.Size( 60, 26 );
            this.btnEntry.TabIndex = 2;
            this.btnEntry.Text = "登録";
            this.btnEntry.Click += new System.EventHandler( this.btnEntry_Click );
            // 
            // DialogMotifPallet
            // 
            this.ClientSize = new System.Drawing.Size( 248, 278 );
            this.Controls.Add( this.pbPallet );
            this.Controls.Add( this.btnPrevPage );
            this.Controls.Add( this.lblPage );
            this.Controls.Add( this.btnNextPage );
            this.Controls.Add( this.btnEntry );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogMotifPallet";
            this.Text = "標本イメージパレット";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.DialogMotifPallet_FormClosed );
            ( ( System.ComponentModel.ISupportInitialize )( this.pbPallet ) ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion

        //----------------　パレットの読込（ファイルが無ければ全て空き）　----------------//
        public void OpenMotif(){
            // Without a file, motifData is left exactly as the main window set it up.
            if( !File.Exists( palletFile ) ){
                return;
            }
            FileStream fs = new FileStream( palletFile, FileMode.Open, FileAccess.Read );
            FormMain.frmMain.motifData = ( MotifData[] )new BinaryFormatter().Deserialize( fs );
            fs.Close();
        }

        //----------------　パレットの保存　----------------//
        private void SaveMotif(){
            FileStream fs = new FileStream( palletFile, FileMode.Create, FileAccess.Write );
            new BinaryFormatter().Serialize( fs, FormMain.frmMain.motifData );
            fs.Close();
        }

        //----------------　表示ページのサムネイル描画　----------------//
        public void DisplayPageImages(){
            // A fresh white bitmap every call, assigned as the picture box image at the end.
            Bitmap bmpPage = new Bitmap( pbPallet.Width, pbPallet.Height );
            Graphics g = Graphics.FromImage( bmpPage );
            g.Clear( Color.White );
            for( int n = 0; n < PAGESIZE; n++ ){
                // Cells fill row by row: n = 5 gives column 1 and row 1, so the cell starts at
                // (60, 60).
                Rectangle cell = new Rectangle( n % COLUMNS * CELL, n / COLUMNS * CELL, CELL, CELL );
                // On page 1, n = 5 reads slot 21.
                MotifData motif = FormMain.frmMain.motifData[ page * PAGESIZE + n ];
                if( motif.InUse ){
                    // The bitmap is disposed at once, so the palette does not hold its file open.
                    using( Bitmap image = new Bitmap( Path.Combine( palletFolder, motif.MotifName ) ) ){
                        // Fits the image into 56 pixels, keeping its aspect ratio. A 200 x 100
                        // image gets scale 0.28 and becomes 56 x 28. It is then centred with
                        // offsets (60 - 56) / 2 = 2 and (60 - 28) / 2 = 16.
                        float scale = Math.Min( ( float )( CELL - 4 ) / image.Width, ( float )( CELL - 4 ) / image.Height );
                        Size size = new Size( ( int )( scale * image.Width ), ( int )( scale * image.Height ) );
                        FormMain.frmMain.ZoomImage( image, bmpPage, new Rectangle( 0, 0, image.Width, image.Height ),
                            new Rectangle( cell.X + ( CELL - size.Width ) / 2, cell.Y + ( CELL - size.Height ) / 2, size.Width, size.Height ) );
                    }
                }
                // Drawn after the thumbnail so the grid stays on top; CELL - 1 keeps the outline
                // inside its own cell.
                g.DrawRectangle( Pens.LightGray, cell.X, cell.Y, CELL - 1, CELL - 1 );
            }
            g.Dispose();
            pbPallet.Image = bmpPage;
            lblPage.Text = ( page + 1 ) + " / " + FormMain.MAXMOTIF / PAGESIZE;
        }

        //----------------　パレットの初期化（全て空きにする）　----------------//
        public void ClearMotifPallet(){
            // Only the flags are cleared; PNG files stay in the folder and are overwritten when
            // their slot is used again.
            foreach( MotifData motif in FormMain.frmMain.motifData ){
                motif.InUse = false;
            }
            SaveMotif();
            DisplayPageImages();
        }

        // 標本イメージを最初の空きに登録
        private void btnEntry_Click( object sender, EventArgs e ){
            MotifData[] motifData = FormMain.frmMain.motifData;
            // The lowest free slot is taken, so entries fill the palette from the first page
            // onward.
            int i = Array.FindIndex( motifData, m => !m.InUse );
            // A full palette takes nothing more.
            if( i < 0 ){
                return;
            }
            // Does nothing if the folder already exists.
            Directory.CreateDirectory( palletFolder );
            // The file name comes from the slot index, so slot i always maps to motif<i>.png.
            motifData[ i ].MotifName = "motif" + i + ".png";
            FormMain.frmMain.bmpPrimeMotif.Save( Path.Combine( palletFolder, motifData[ i ].MotifName ), ImageFormat.Png );
            // Marked in use only after the image has been saved.
            motifData[ i ].InUse = true;
            SaveMotif();
            // Turns to the page holding the new entry: slot 21 gives page 1.
            page = i / PAGESIZE;
            DisplayPageImages();
        }

        // サムネイルのクリックで標本イメージにする
        private void pbPallet_MouseDown( object sender, MouseEventArgs e ){
            // Hit-test matching the cell layout: a click at (70, 130) is row 2, column 1, which is
            // cell 9 on the page.
            MotifData motif = FormMain.frmMain.motifData[ page * PAGESIZE + e.Y / CELL * COLUMNS + e.X / CELL ];
            // A click on an empty cell does nothing.
            if( motif.InUse ){
                FormMain.frmMain.LoadMotif( Path.Combine( palletFolder, motif.MotifName ) );
            }
        }

        private void btnPrevPage_Click( object sender, EventArgs e ){
            // Stops at the first page instead of wrapping.
            if( page > 0 ){
                page--;
                DisplayPageImages();
            }
        }

        private void btnNextPage_Click( object sender, EventArgs e ){
            // The last page is MAXMOTIF / PAGESIZE - 1, the last full page the label counts.
            if( page < FormMain.MAXMOTIF / PAGESIZE - 1 ){
                page++;
                DisplayPageImages();
            }
        }

        //----------------　フォームが閉じられたとき　----------------//
        private void DialogMotifPallet_FormClosed( object sender, FormClosedEventArgs e ){
            FormMain.frmMain.CloseDialogMotifPallet();
        }
    }
}
