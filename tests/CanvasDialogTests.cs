/*
 * xUnit tests that drive the canvas and sample dialogs through their controls, and the program
 * through App's Menu, Toolbar and Mouse calls. They then check bitmap sizes, scroll areas and
 * pixels on the shared FormMain.frmMain. All tests share one live application, so each puts back
 * what it changes. The canvas is restored through RestoreCanvas, which hands a saved copy to the
 * undo menu, and print resolutions are reset by direct assignment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MonYo;
using Xunit;

namespace MonYo.Tests
{
    public class CanvasDialogTests
    {
        // Sets the dialog's controls by name (name, value, ...) and clicks its "確定".
        static void Enter(Form dlg, params object[] values)
        {
            dlg.Show();
            for (int i = 0; i < values.Length; i += 2)
            {
                // Find searches child controls too, so it reaches controls inside group boxes;
                // indexing [0] throws if the name is absent.
                Control c = dlg.Controls.Find((string)values[i], true)[0];
                // A NumericUpDown takes the boxed int; any other control, such as a unit combo
                // box, takes the string as its Text.
                if (c is NumericUpDown) ((NumericUpDown)c).Value = (int)values[i + 1]; else c.Text = (string)values[i + 1];
            }
            App.Click(dlg, "確定");
        }

        // Keeps a copy of the canvas to restore, then paints it back, with redWidth red on the left.
        static Bitmap PaintCanvas(Color back, int redWidth)
        {
            // The copy is taken before the canvas is painted, so it holds the canvas as it was.
            Bitmap saved = new Bitmap(App.Main.bmpPrimeCanvas);
            using (Graphics g = Graphics.FromImage(App.Main.bmpPrimeCanvas))
            {
                g.Clear(back);
                // 827 is the full canvas height, so the red strip covers the whole left edge of
                // the 1170 x 827 canvas.
                g.FillRectangle(Brushes.Red, 0, 0, redWidth, 827);
            }
            return saved;
        }

        static int Pixel(Bitmap b, int x, int y) => b.GetPixel(x, y).ToArgb();

        // Puts the saved canvas back through Undo, as the program restores it.
        static void RestoreCanvas(Bitmap saved)
        {
            // Replacing bmpSecondCanvas makes the undo menu restore this copy instead of the last
            // backup.
            App.Main.bmpSecondCanvas = saved;
            App.Menu("setUndoCanvas");
        }

        [Fact]
        public void TrimmingKeepsTheAnchoredPartAndUndoBringsTheWholeBack()
        {
            FormMain main = App.Main;
            Bitmap saved = PaintCanvas(Color.White, 0);
            // 1170 x 827 trimmed to 100 x 80: the centre part starts at (535, 373).
            main.bmpPrimeCanvas.SetPixel(0, 0, Color.Red);
            // The centre offset: (1170 - 100) / 2 = 535, and (827 - 80) / 2 = 373.5, truncated to
            // 373.
            main.bmpPrimeCanvas.SetPixel(535, 373, Color.Blue);
            main.bmpPrimeCanvas.SetPixel(1169, 826, Color.Lime);
            int[] locNo = { 0, 4, 8 };
            // Anchor 0 keeps (0, 0) at (0, 0), anchor 4 moves (535, 373) to (0, 0), and anchor 8
            // moves (1169, 826) to (99, 79).
            Point[] kept = { new Point(0, 0), new Point(0, 0), new Point(99, 79) };
            Color[] mark = { Color.Red, Color.Blue, Color.Lime };
            for (int i = 0; i < 3; i++)
            {
                DialogTrimming dlg = new DialogTrimming();
                dlg.Show();
                ((Button[])App.Field(dlg, "btnLoc"))[locNo[i]].PerformClick();
                Enter(dlg, "numWidth", 100, "numHeight", 80);
                Assert.Equal(new Size(100, 80), main.bmpPrimeCanvas.Size);
                Assert.Equal(100, FormMain.frmCanvas.curSizeX);
                Assert.Equal(new Size(100, 80), FormMain.frmCanvas.AutoScrollMinSize);
                Assert.Equal(mark[i].ToArgb(), Pixel(main.bmpPrimeCanvas, kept[i].X, kept[i].Y));
                // Undo after each round, so every anchor trims the full 1170 x 827 canvas.
                App.Menu("setUndoCanvas");
                Assert.Equal(new Size(1170, 827), main.bmpPrimeCanvas.Size);
                Assert.Equal(Color.Lime.ToArgb(), Pixel(main.bmpPrimeCanvas, 1169, 826));
            }
            RestoreCanvas(saved);
        }

        [Fact]
        public void ClearMenusLeaveOpaqueWhiteImages()
        {
            FormMain main = App.Main;
            Bitmap saved = PaintCanvas(Color.Blue, 100);
            Graphics.FromImage(main.bmpPrimeMotif).Clear(Color.Blue);
            App.Menu("setClearCanvas");
            App.Menu("setClearMotif");
            foreach (Bitmap b in new[] { main.bmpPrimeCanvas, main.bmpPrimeMotif })
            {
                int notWhite = 0;
                // ToArgb compares alpha as well, so a transparent pixel also counts as not white.
                for (int y = 0; y < b.Height; y++)
                    for (int x = 0; x < b.Width; x++)
                        if (Pixel(b, x, y) != Color.White.ToArgb()) notWhite++;
                Assert.Equal(0, notWhite);
            }
            RestoreCanvas(saved);
        }

        [Fact]
        public void EachTrimmingFrameOnTheCanvasIsTheOneCropped()
        {
            FormMain main = App.Main;
            Bitmap saved = PaintCanvas(Color.White, 0);
            PictureBox pb = FormMain.frmCanvas.pbCanvas;
            // The expected size truncates each corner divided by z, then counts inclusively; with
            // z = 1 the third frame gives 131 x 81.
            float z = FormMain.frmCanvas.zoomRatio;
            // The same toolbar call turns trimming on here and off in finally, after which
            // composition mode is selected again.
            App.Toolbar("tbTrimming");
            try
            {
                // A right click before any frame is drawn crops nothing.
                App.Mouse(pb, "MouseDown", 10, 10, MouseButtons.Right);
                Assert.Equal(saved.Size, main.bmpPrimeCanvas.Size);
                // The last frame is dragged leftward and upward, from (200, 100) back to (70, 20).
                Point[] from = { new Point(0, 0), new Point(0, 0), new Point(200, 100) };
                Point[] to = { new Point(200, 100), new Point(130, 80), new Point(70, 20) };
                for (int i = 0; i < 3; i++)
                {
                    App.Mouse(pb, "MouseDown", from[i].X, from[i].Y);
                    App.Mouse(pb, "MouseMove", to[i].X, to[i].Y);
                    App.Mouse(pb, "MouseUp", to[i].X, to[i].Y);
                    // The right click at the drag's end point commits the frame.
                    App.Mouse(pb, "MouseDown", to[i].X, to[i].Y, MouseButtons.Right);
                    Assert.Equal(new Size(Math.Abs((int)(to[i].X / z) - (int)(from[i].X / z)) + 1,
                        Math.Abs((int)(to[i].Y / z) - (int)(from[i].Y / z)) + 1), main.bmpPrimeCanvas.Size);
                    App.Menu("setUndoCanvas");
                }
            }
            finally
            {
                App.Toolbar("tbTrimming");
                App.Toolbar("tbComposition");
                RestoreCanvas(saved);
            }
        }

        [Fact]
        public void ResizeStretchesTheCanvasToTheSizeAsked()
        {
            FormMain main = App.Main;
            // 585 is half of 1170, so after stretching to 2000 the red-blue boundary falls near x
            // 1000, between the two pixels checked.
            Bitmap saved = PaintCanvas(Color.Blue, 585);
            Enter(new DialogResize(), "numWidth", 2000, "numHeight", 100);
            Assert.Equal(new Size(2000, 100), main.bmpPrimeCanvas.Size);
            Assert.Equal(new Size(2000, 100), FormMain.frmCanvas.AutoScrollMinSize);
            Assert.Equal(Color.Red.ToArgb(), Pixel(main.bmpPrimeCanvas, 990, 50));
            Assert.Equal(Color.Blue.ToArgb(), Pixel(main.bmpPrimeCanvas, 1010, 50));
            RestoreCanvas(saved);
        }

        [Fact]
        public void MotifSizeDialogMakesAWhiteImageInTheUnitAsked()
        {
            FormMain main = App.Main;
            Enter(new DialogSettingMotif(), "cmbUnit", "cm(センチ)", "numReso", 100, "numWidth", 5, "numHeight", 3);
            // 5 cm and 3 cm at 100 dpi: 196.85 and 118.11 pixels, truncated.
            Assert.Equal(new Size(196, 118), main.bmpPrimeMotif.Size);
            Assert.Equal(new Size(196, 118), FormMain.frmMotif.AutoScrollMinSize);
            Assert.Equal(Color.White.ToArgb(), Pixel(main.bmpPrimeMotif, 195, 117));
            App.Menu("setUndoMotif");
            // Undo brings back the 640 x 640 image that the dialog replaced.
            Assert.Equal(new Size(640, 640), main.bmpPrimeMotif.Size);
        }

        [Fact]
        public void MotifPrintResolution200StampsTheImageThatSaveMotifWrites()
        {
            FormMain main = App.Main;
            Enter(new DialogMotifPrintParms(), "numResoH", 200, "numResoV", 200);
            // SaveMotif stamps the bitmap with prnResoH/V and saves it. libgdiplus writes no
            // resolution into the saved file, so the stamp is checked on the bitmap.
            Assert.Equal(200f, FormMain.frmMotif.prnResoV);
            // The precision argument 0 compares the values rounded to whole numbers.
            Assert.Equal(200f, main.bmpPrimeMotif.HorizontalResolution, 0);
            Assert.Equal(200f, main.bmpPrimeMotif.VerticalResolution, 0);
            // Resets the shared print resolutions so that later tests see 100.
            FormMain.frmMotif.prnResoH = FormMain.frmMotif.prnResoV = 100;
            main.bmpPrimeMotif.SetResolution(100, 100);
        }

        [Fact]
        public void DisabledCanvasDialogsDoTheirWork()
        {
            FormMain main = App.Main;
            // The menu items are disabled, yet the dialogs still work when they are constructed
            // directly.
            foreach (string item in new[] { "menuFileNewCanvas", "menuFileCanvasPrintParms", "editHSL" })
                Assert.False(((MenuItem)App.Field(main, item)).Enabled);
            Bitmap saved = new Bitmap(main.bmpPrimeCanvas);

            Enter(new DialogSettingCanvas(), "cmbUnit", "inch(インチ)", "numReso", 100, "numWidth", 2, "numHeight", 3);
            // 2 inches by 3 inches at 100 gives 200 x 300.
            Assert.Equal(new Size(200, 300), main.bmpPrimeCanvas.Size);
            Assert.Equal(new Size(200, 300), FormMain.frmCanvas.AutoScrollMinSize);
            Assert.Equal(Color.White.ToArgb(), Pixel(main.bmpPrimeCanvas, 199, 299));

            Enter(new DialogCanvasPrintParms(), "numResoH", 150, "numResoV", 120);
            Assert.Equal(150f, FormMain.frmCanvas.prnResoH);
            Assert.Equal(120f, main.bmpPrimeCanvas.VerticalResolution, 0);

            main.bmpPrimeCanvas.SetPixel(10, 10, Color.FromArgb(255, 0, 0));
            main.bmpPrimeCanvas.SetPixel(20, 20, Color.FromArgb(0, 0, 255));
            Enter(new DialogColorEffector(), "numHue", 120, "numLightness", -25);
            // Red turned by 120 degrees is green, blue is red; lightness 0.5 - 0.25 halves them.
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), Pixel(main.bmpPrimeCanvas, 10, 10));
            Assert.Equal(Color.FromArgb(128, 0, 0).ToArgb(), Pixel(main.bmpPrimeCanvas, 20, 20));
            // Pixel (0, 0) is still white from the new canvas; lightness 1.0 - 0.25 = 0.75 gives
            // 255 x 0.75 = 191.25, which rounds to 191.
            Assert.Equal(Color.FromArgb(191, 191, 191).ToArgb(), Pixel(main.bmpPrimeCanvas, 0, 0));
            // Undo restores the canvas as it was before the colour effect.
            App.Menu("setUndoCanvas");
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), Pixel(main.bmpPrimeCanvas, 10, 10));

            RestoreCanvas(saved);
            FormMain.frmCanvas.prnResoH = FormMain.frmCanvas.prnResoV = 100;
            // Resets the canvas bitmap's resolution to match the reset print values.
            main.bmpPrimeCanvas.SetResolution(100, 100);
        }
    }
}
