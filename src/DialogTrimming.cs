/*
 * Lets the user choose a new canvas width and height, each from 1 up to the current bmpPrimeCanvas
 * size, and one of nine anchor buttons. The enter button passes the anchor, the old size and the
 * new size to FormCanvas.TrimImage, then sizes the canvas window to the replaced bitmap. The
 * constructor reads the canvas size once, so the limits are those of the canvas when the dialog is
 * built. LocNo carries the anchor choice from the anchor buttons to the enter button.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Trims the canvas to a width and height kept at one of nine anchors (FormCanvas.TrimImage).
    /// </summary>
    public class DialogTrimming : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblPresent;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.GroupBox grpLocation;
        /// <summary>
        /// Allocated at field initialisation so that InitializeComponent, called first in the
        /// constructor, can fill the nine slots.
        /// </summary>
        private System.Windows.Forms.Button[] btnLoc = new System.Windows.Forms.Button[ 9 ];
        private System.Windows.Forms.Button btnEnter;

        /// <summary>
        /// Anchor on the 3x3 grid, 3 * row + column, as TrimImage reads it.
        /// </summary>
        public int LocNo;

        public DialogTrimming(){
            InitializeComponent();

            Bitmap bmp = FormMain.frmMain.bmpPrimeCanvas;
            lblPresent.Text = "現在のサイズ : " + bmp.Width + " x " + bmp.Height + " pix";
            // Maximum is set before Value because NumericUpDown rejects a Value above its Maximum,
            // and the default Maximum is 100.
            numWidth.Maximum = bmp.Width;
            numWidth.Value = bmp.Width;
            numHeight.Maximum = bmp.Height;
            numHeight.Value = bmp.Height;
            // Starts on anchor 0, the top-left button, and highlights it.
            SelectLocation( 0 );
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            Bitmap[] images = { Properties.Resources.LOC00, Properties.Resources.LOC01, Properties.Resources.LOC02,
                Properties.Resources.LOC10, Properties.Resources.LOC11, Properties.Resources.LOC12,
                Properties.Resources.LOC20, Properties.Resources.LOC21, Properties.Resources.LOC22 };
            this.lblPresent = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.grpLocation = new System.Windows.Forms.GroupBox();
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
            this.lblWidth.Text = "幅(pix)";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point( 80, 42 );
            this.numWidth.Minimum = 1;
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size( 70, 19 );
            this.numWidth.TabIndex = 0;
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point( 16, 72 );
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "高さ(pix)";
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point( 80, 70 );
            this.numHeight.Minimum = 1;
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size( 70, 19 );
            this.numHeight.TabIndex = 1;
            // 
            // btnLoc: LOC<row><column>, numbered 3 * row + column
            // 
            for( int i = 0; i < 9; i++ ){
                this.btnLoc[ i ] = new System.Windows.Forms.Button();
                this.btnLoc[ i ].FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnLoc[ i ].Image = images[ i ];
                this.btnLoc[ i ].Location = new System.Drawing.Point( 14 + 34 * ( i % 3 ), 18 + 34 * ( i / 3 ) );
                this.btnLoc[ i ].Name = "btnLoc" + ( i / 3 ) + ( i % 3 );
                this.btnLoc[ i ].Size = new System.Drawing.Size( 32, 32 );
                this.btnLoc[ i ].Tag = i;
                this.btnLoc[ i ].Click += new System.EventHandler( this.btnLoc_Click );
                this.grpLocation.Controls.Add( this.btnLoc[ i ] );
            }
            // 
            // grpLocation
            // 
            this.grpLocation.Location = new System.Drawing.Point( 170, 8 );
            this.grpLocation.Name = "grpLocation";
            this.grpLocation.Size = new System.Drawing.Size( 130, 124 );
            this.grpLocation.TabStop = false;
            this.grpLocation.Text = "基準位置";
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point( 40, 104 );
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size( 91, 23 );
            this.btnEnter.TabIndex = 2;
            this.btnEnter.Text = "確定";
            this.btnEnter.Click += new System.EventHandler( this.btnEnter_Click );
            // 
            // DialogTrimming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 314, 144 );
            this.Controls.Add( this.lblPresent );
            this.Controls.Add( this.lblWidth );
            this.Controls.Add( this.numWidth );
            this.Controls.Add( this.lblHeight );
            this.Controls.Add( this.numHeight );
            this.Controls.Add( this.grpLocation );
            this.Controls.Add( this.btnEnter );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogTrimming";
            this.Text = "トリミング";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        // 基準位置の選択（選択中のボタンを色で示す）
        private void SelectLocation( int no ){
            LocNo = no;
            for( int i = 0; i < 9; i++ ){
                // Exactly one button, the chosen one, is coloured; all others go back to the
                // system colour.
                btnLoc[ i ].BackColor = ( i == no ) ? Color.SteelBlue : SystemColors.Control;
            }
        }

        private void btnLoc_Click( object sender, EventArgs e ){
            // Tag holds the button's grid number as a boxed int, set when the button was created.
            SelectLocation( ( int )( ( Button )sender ).Tag );
        }

        private void btnEnter_Click( object sender, EventArgs e ){
            Bitmap bmp = FormMain.frmMain.bmpPrimeCanvas;
            // The width and height are read before the call, because TrimImage receives the size
            // of the canvas it is about to replace.
            FormMain.frmCanvas.TrimImage( LocNo, bmp.Width, bmp.Height, ( int )numWidth.Value, ( int )numHeight.Value );
            ResetCanvasSize();
            this.Close();
        }

        /// <summary>
        /// Takes the canvas window's size and scroll border from the new bmpPrimeCanvas (also used
        /// by DialogResize).
        /// </summary>
        public static void ResetCanvasSize(){
            FormCanvas frmCanvas = FormMain.frmCanvas;
            frmCanvas.curSizeX = FormMain.frmMain.bmpPrimeCanvas.Width;
            frmCanvas.curSizeY = FormMain.frmMain.bmpPrimeCanvas.Height;
            // Must run after bmpPrimeCanvas has been replaced, since it copies the new size into
            // curSizeX/Y and the scroll area.
            frmCanvas.SetScrollBorder( frmCanvas.curSizeX, frmCanvas.curSizeY );
        }
    }
}
