/*
 * Drives the tiling dialog, whose sizes, pitch, counts and style reach the pattern tiled onto the
 * canvas when the sample image is clicked. PaintMotif makes the sample blue left of column 320 and
 * red from 320 on. A click at x 330 therefore samples both colours, and the canvas colours show
 * which part of the sample each tile came from. Reopen closes and reopens the dialog from the View
 * menu so each test starts from the default settings and leaves them behind. CountColor visits
 * every second pixel in both directions.
 */
using System.Drawing;
using System.Windows.Forms;
using MonYo;
using Xunit;

namespace MonYo.Tests
{
    public class TilingTests
    {
        /// <summary>Closes the tiling window and opens a new one (defaults) from View > タイリング.</summary>
        private static DialogTiling Reopen()
        {
            FormMain.dlgAtelier.Close();
            App.Menu("viewAtelier");
            return FormMain.dlgAtelier;
        }

        private static T Control<T>(string name)
        {
            // Reads a private control of the current tiling dialog by its field name; T must match
            // the control's type or the cast throws.
            return (T)App.Field(FormMain.dlgAtelier, name);
        }

        /// <summary>Paints the sample image red right of column 320 and blue left of it.</summary>
        private static void PaintMotif(FormMain main)
        {
            Graphics g = Graphics.FromImage(main.bmpPrimeMotif);
            g.Clear(Color.Red);
            g.FillRectangle(Brushes.Blue, 0, 0, 320, main.bmpPrimeMotif.Height);
            g.Dispose();
        }

        private static void ClickMotif(int x, int y)
        {
            float z = FormMain.frmMotif.zoomRatio;
            // The sample window shows the image scaled by zoomRatio, so image coordinates are
            // multiplied to get the view point.
            App.Mouse(FormMain.frmMotif.pbMotif, "MouseDown", (int)(x * z), (int)(y * z));
        }

        private static int CountColor(Bitmap bmp, Color col)
        {
            int n = 0;
            for (int y = 0; y < bmp.Height; y += 2)
                for (int x = 0; x < bmp.Width; x += 2)
                    if (bmp.GetPixel(x, y).ToArgb() == col.ToArgb()) n++;
            return n;
        }

        [Fact]
        public void ClickOnSampleTilesThePatternAtTheSetPitch()
        {
            FormMain main = App.Main;
            Reopen();
            PaintMotif(main);
            Control<NumericUpDown>("nudSizeX").Value = 20;     // 78 px
            Control<NumericUpDown>("nudSizeY").Value = 20;
            // With 20 mm tiles (78 px) and a 5 mm (19 px) gap, the horizontal pitch is 78 + 19 =
            // 97 px.
            Control<NumericUpDown>("nudIntervalX").Value = 5;  // 19 px
            Control<NumericUpDown>("nudNumX").Value = 3;
            Control<NumericUpDown>("nudNumY").Value = 2;
            Control<CheckBox>("chkDefaultPos").Checked = true;
            Control<ComboBox>("cmbPatternStyle").Text = "原像左右反転";

            // A 78 px tile centred on x 330 starts at 330 − 39 = 291. It holds blue in columns 291
            // to 319 and red from 320 to 368.
            ClickMotif(330, 300);

            // The 78 px tile is sampled from x 291..368: blue on its left, mirrored to its right.
            Bitmap canvas = main.bmpPrimeCanvas;
            int red = Color.Red.ToArgb(), blue = Color.Blue.ToArgb(), white = Color.White.ToArgb();
            // Flipped left to right, a tile's column 0 shows sample column 368 (red) and its
            // column 77 shows 291 (blue). Column 80 lies in the white gap before the next tile at
            // 97.
            Assert.Equal(red, canvas.GetPixel(0, 0).ToArgb());
            Assert.Equal(blue, canvas.GetPixel(77, 0).ToArgb());
            Assert.Equal(white, canvas.GetPixel(80, 0).ToArgb());
            Assert.Equal(red, canvas.GetPixel(97, 0).ToArgb());
            Assert.Equal(blue, canvas.GetPixel(97 + 77, 77).ToArgb());
            // x 291 = 3 × 97 is where a fourth tile would start, but nudNumX allows only three.
            Assert.Equal(white, canvas.GetPixel(3 * 97, 10).ToArgb());
            // The second row starts at y 78, so rows have no gap; y 156 would begin a third row,
            // which two rows do not reach.
            Assert.Equal(red, canvas.GetPixel(2 * 97, 78).ToArgb());
            Assert.Equal(white, canvas.GetPixel(10, 2 * 78).ToArgb());
            Reopen();
        }

        [Fact]
        public void EveryStyleDrawsAtTheDefaultSize()
        {
            FormMain main = App.Main;
            Reopen();
            PaintMotif(main);
            // Half the width and height, rounded up, is the number of pixels CountColor visits, so
            // white below this means something was drawn.
            int pixels = ((main.bmpPrimeCanvas.Width + 1) / 2) * ((main.bmpPrimeCanvas.Height + 1) / 2);
            ComboBox styles = Control<ComboBox>("cmbPatternStyle");
            Assert.Equal(17, styles.Items.Count);
            foreach (object style in styles.Items)
            {
                styles.Text = (string)style;
                ClickMotif(330, 300);
                int white = CountColor(main.bmpPrimeCanvas, Color.White);
                // The default 原像 pattern covers the start canvas; a style name SynthImage does
                // not know draws nothing.
                Assert.True(style.Equals("原像") ? white == 0 : white < pixels, (string)style);
            }
            Reopen();
        }

        [Fact]
        public void EveryStyleTilesOblongSizesWithSquareTilesForTheFiveSquareStyles()
        {
            FormMain main = App.Main;
            Reopen();
            PaintMotif(main);
            // These five styles get a square tile that takes the X size for both sides; the other
            // styles keep the Y size as set.
            string[] square = { "2面対角軸鏡映A", "2面対角軸鏡映B", "4面回転対称", "8面鏡映", "16面鏡映" };
            foreach (object style in Control<ComboBox>("cmbPatternStyle").Items)
                foreach (int[] mm in new[] { new[] { 30, 20 }, new[] { 20, 30 } })
                {
                    Control<ComboBox>("cmbPatternStyle").Text = (string)style;
                    Control<NumericUpDown>("nudSizeX").Value = mm[0];
                    Control<NumericUpDown>("nudSizeY").Value = mm[1];
                    ClickMotif(330, 300);   // threw for the five before their tile was square
                    // For 30 × 20 mm, a square style gets tiles 118 px high (from 30 mm) and the
                    // other styles get 78 px (from 20 mm).
                    int y = main.ConvertElemenUnitToPix(System.Array.IndexOf(square, style) >= 0 ? mm[0] : mm[1]);
                    Assert.Equal(y, main.synthImg.sizeRepeatY);
                    Assert.Equal(y, main.bmpSinglePattern.Height);
                }
            Reopen();
        }

        [Fact]
        public void UnitDialogConvertsTheShownSizes()
        {
            FormMain main = App.Main;
            Reopen();
            try
            {
                App.SetUnit("pix(ピクセル)");
                // The default 30 mm is 30 / 25.4 × 100 = 118.1, shown as 118 pix.
                Assert.Equal(118, Control<NumericUpDown>("nudSizeX").Value);
                Assert.Equal(118, Control<NumericUpDown>("nudSizeY").Value);
                Assert.Equal("単位: pix", Control<Label>("lblUnit").Text);
                Assert.Equal(4000, Control<NumericUpDown>("nudSizeY").Maximum);
                Assert.Equal(118, main.synthImg.sizeRepeatY);
                // Back in mm the shown size is truncated, but the pattern keeps its pixels.
                App.SetUnit("mm(ミリ)");
                // 118 pix is 118 × 25.4 / 100 = 29.97 mm, cut to 29, while sizeRepeatX stays at
                // 118.
                Assert.Equal(29, Control<NumericUpDown>("nudSizeX").Value);
                Assert.Equal(118, main.synthImg.sizeRepeatX);
            }
            finally
            {
                App.SetUnit("mm(ミリ)");
                Reopen();
            }
        }

        [Fact]
        public void MandalaDivisionReachesThePattern()
        {
            FormMain main = App.Main;
            foreach (string style in new string[] { "曼荼羅A", "曼荼羅B" })
            {
                Reopen();
                PaintMotif(main);
                Control<ComboBox>("cmbPatternStyle").Text = style;
                // Six sectors sample only right of the point (red); one sector sweeps round it.
                ClickMotif(330, 300);
                Assert.Equal(0, CountColor(main.bmpPrimeCanvas, Color.Blue));
                DialogMandalaA dlg = (style == "曼荼羅A") ? new DialogMandalaA() : new DialogMandalaB();
                // DialogMandalaB derives from DialogMandalaA, so one variable can hold either.
                // Only the field that matches the style gets the dialog; the other is set to null,
                // because the as cast fails for a plain DialogMandalaA.
                FormMain.dlgAtelier.dlgMandalaA = (style == "曼荼羅A") ? dlg : null;
                FormMain.dlgAtelier.dlgMandalaB = dlg as DialogMandalaB;
                dlg.Show();
                // The dialog's one NumericUpDown is set to 1 and confirmed; after that the same
                // click must draw blue.
                App.Find<NumericUpDown>(dlg).Value = 1;
                App.Click(dlg, "確定");
                ClickMotif(330, 300);
                Assert.NotEqual(0, CountColor(main.bmpPrimeCanvas, Color.Blue));
            }
            Reopen();
        }

        [Fact]
        public void SampleRegionTimerLocksTheControls()
        {
            FormMain main = App.Main;
            Reopen();
            App.Menu("setSampleRegion");
            DialogSampleRegion dlg = FormMain.dlgSampleRegion;
            App.Click(dlg, "連続");
            Assert.False(Control<NumericUpDown>("nudSizeX").Enabled);
            Assert.False(Control<ComboBox>("cmbPatternStyle").Enabled);
            App.Click(dlg, "停止");
            Assert.True(Control<NumericUpDown>("nudSizeX").Enabled);
            dlg.Close();
        }

        [Fact]
        public void FreeTilingComposesWhileDragging()
        {
            FormMain main = App.Main;
            Reopen();
            PaintMotif(main);
            // Checking the box sets modeFreeTiling on the main window, which makes canvas mouse
            // events tile.
            Control<CheckBox>("chkFreeTiling").Checked = true;
            Assert.True(main.modeFreeTiling);
            PictureBox pb = FormMain.frmCanvas.pbCanvas;
            // A press, move and release at one point is enough to tile; no white left means the
            // pattern covered the whole canvas.
            App.Mouse(pb, "MouseDown", 330, 300);
            App.Mouse(pb, "MouseMove", 330, 300);
            App.Mouse(pb, "MouseUp", 330, 300);
            Assert.Equal(0, CountColor(main.bmpPrimeCanvas, Color.White));
            Control<CheckBox>("chkFreeTiling").Checked = false;
            Assert.False(main.modeFreeTiling);
        }
    }
}
