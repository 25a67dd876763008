/*
 * Keeps a 24-swatch palette whose slots live in the main window's colorData array. The array is
 * written with BinaryFormatter to a file in the startup folder whenever a slot changes.
 * PaintSwatches recolours the buttons from the array after every load, reset or store. Clicking a
 * used swatch only selects its colour as drawColor; clicking an empty one opens a colour picker
 * and stores the choice. Closing the form reports to the main window.
 */
#region Using
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Colour palette: 24 swatches showing FormMain.frmMain.colorData, saved beside MonYo.exe.
    /// The chosen swatch's colour is the drawing colour the figure maker fills with.
    /// </summary>
    public class DialogColorPallet : System.Windows.Forms.Form {
        /// <summary>
        /// The position in this array is the slot index into colorData, found again by
        /// Array.IndexOf in the click handler.
        /// </summary>
        private System.Windows.Forms.Button[] btnColor;
        private System.Windows.Forms.ColorDialog colorDialog1;

        /// <summary>
        /// Colour the figure maker draws with; black until a swatch is chosen.
        /// </summary>
        public Color drawColor = Color.Black;

        public DialogColorPallet(){
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.btnColor = new System.Windows.Forms.Button[ 24 ];
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // btnColor: 6 swatches a row, 4 rows
            // 
            for( int i = 0; i < btnColor.Length; i++ ){
                this.btnColor[ i ] = new System.Windows.Forms.Button();
                this.btnColor[ i ].Location = new System.Drawing.Point( 8 + 32 * ( i % 6 ), 8 + 32 * ( i / 6 ) );
                this.btnColor[ i ].Name = "btnColor" + i;
                this.btnColor[ i ].Size = new System.Drawing.Size( 28, 28 );
                this.btnColor[ i ].TabIndex = i;
                this.btnColor[ i ].Click += new System.EventHandler( this.btnColor_Click );
                this.Controls.Add( this.btnColor[ i ] );
            }
            // 
            // DialogColorPallet
            // 
            this.ClientSize = new System.Drawing.Size( 204, 140 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogColorPallet";
            this.Text = "カラーパレット";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.DialogColorPallet_FormClosed );
            this.ResumeLayout( false );
        }
        #endregion

        // パレットファイル（MonYo.exe と同じフォルダ）
        private string PalletFile(){
            // The path is built by string concatenation with a backslash separator.
            return Application.StartupPath + "\\colorpallet.dat";
        }

        //----------------　パレットを開く　----------------//
        public void OpenColorPallet(){
            if( File.Exists( PalletFile() ) ){
                FileStream fs = new FileStream( PalletFile(), FileMode.Open, FileAccess.Read );
                // Replaces the whole colorData array with the saved one; PaintSwatches then
                // indexes its first 24 entries.
                FormMain.frmMain.colorData = ( ColorData[] )new BinaryFormatter().Deserialize( fs );
                fs.Close();
            } else {
                // No file: every slot is unused.
                MarkUnused();
            }
            PaintSwatches();
        }

        //----------------　パレットの初期化　----------------//
        public void ClearColorPallet(){
            // Clears in memory, then overwrites the file, so the reset survives a restart.
            MarkUnused();
            SaveColorPallet();
            PaintSwatches();
        }

        //----------------　色をスロットに登録　----------------//
        /// <summary>
        /// Stores color in the slot, saves the palette and makes it the drawing colour.
        /// </summary>
        public void StoreColor( int slot, Color color ){
            // ColorData must be a reference type (MarkUnused assigns through its foreach
            // variable), so writing through c changes the array entry itself.
            ColorData c = FormMain.frmMain.colorData[ slot ];
            c.InUse = true;
            c.A = color.A; c.R = color.R; c.G = color.G; c.B = color.B;
            SaveColorPallet();
            PaintSwatches();
            drawColor = color;
        }

        private void MarkUnused(){
            foreach( ColorData c in FormMain.frmMain.colorData ){
                c.InUse = false;
            }
        }

        private void SaveColorPallet(){
            FileStream fs = new FileStream( PalletFile(), FileMode.Create, FileAccess.Write );
            new BinaryFormatter().Serialize( fs, FormMain.frmMain.colorData );
            fs.Close();
        }

        private void PaintSwatches(){
            for( int i = 0; i < btnColor.Length; i++ ){
                ColorData c = FormMain.frmMain.colorData[ i ];
                // An unused slot shows the system control colour, so it looks like a plain button.
                btnColor[ i ].BackColor = c.InUse ? Color.FromArgb( c.A, c.R, c.G, c.B ) : SystemColors.Control;
            }
        }

        // 使用中の色は描画色に、未使用のスロットは色を選んで登録
        private void btnColor_Click( object sender, EventArgs e ){
            int slot = Array.IndexOf( btnColor, sender );
            ColorData c = FormMain.frmMain.colorData[ slot ];
            if( c.InUse ){
                // Selecting a used swatch neither saves nor repaints anything.
                drawColor = Color.FromArgb( c.A, c.R, c.G, c.B );
            } else if( colorDialog1.ShowDialog() == DialogResult.OK ){
                StoreColor( slot, colorDialog1.Color );
            }
        }

        //----------------　フォームが閉じられたとき　----------------//
        private void DialogColorPallet_FormClosed( object sender, FormClosedEventArgs e ){
            FormMain.frmMain.CloseDialogColorPallet();
        }
    }
}
