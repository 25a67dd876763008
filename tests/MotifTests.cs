/*
 * Exercises the sample-image window. A click there sets the sample point and tiles the pattern
 * onto the canvas, and zoom scales both the view and the click back to image pixels. The trimming
 * frame crops the image, and printing goes to a PDF printer. PaintMotif paints a known red square
 * so pixel positions can be checked. Toolbar modes are restored in finally blocks so later tests
 * start in composition mode.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MonYo;
using Xunit;

namespace MonYo.Tests
{
    public class MotifTests
    {
        /// <summary>Paints a red square centred on (cx, cy) into a white sample image.</summary>
        private static void PaintMotif(int cx, int cy)
        {
            using (Graphics g = Graphics.FromImage(App.Main.bmpPrimeMotif))
            {
                g.Clear(Color.White);
                // Centred on (100, 100), the square covers columns and rows 95 to 104.
                g.FillRectangle(Brushes.Red, cx - 5, cy - 5, 10, 10);
            }
        }

        [Fact]
        public void ClickOnTheSampleImageMarksThePointAndTilesThePattern()
        {
            FormMain main = App.Main;
            PaintMotif(100, 100);
            using (Graphics g = Graphics.FromImage(main.bmpPrimeCanvas)) g.Clear(Color.White);
            FormMain.dlgAtelier.patternStyle = "原像";
            App.Mouse(FormMain.frmMotif.pbMotif, "MouseDown", 100, 100);

            Assert.Equal(100, main.synthImg.Xc);
            // The pattern is centred on the sample point, so every tile holds red at its centre.
            SynthImage s = main.synthImg;
            Color c = main.bmpPrimeCanvas.GetPixel(s.sizeRepeatX / 2, s.sizeRepeatY / 2);
            Assert.Equal(Color.Red.ToArgb(), c.ToArgb());
            // The marker is on the shown copy only.
            Bitmap shown = (Bitmap)FormMain.frmMotif.pbMotif.Image;
            // Column 94 is just left of the red square, so red there can only be the marker drawn
            // on the displayed copy.
            Assert.NotEqual(Color.Red.ToArgb(), main.bmpPrimeMotif.GetPixel(94, 100).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(94, 100).ToArgb());
            // Undo on the canvas takes the tiling back.
            App.Menu("setUndoCanvas");
            Assert.NotEqual(Color.Red.ToArgb(), main.bmpPrimeCanvas.GetPixel(s.sizeRepeatX / 2, s.sizeRepeatY / 2).ToArgb());
        }

        [Fact]
        public void ZoomScalesTheViewAndTheClickPoint()
        {
            FormMain main = App.Main;
            PaintMotif(200, 120);
            App.Toolbar("tbBtnEnlargeMotif");
            try
            {
                Assert.Equal("標本イメージ :125%", FormMain.frmMotif.Text);
                // 640 pixels at 125% gives 800.
                Assert.Equal(800, FormMain.frmMotif.pbMotif.Image.Width);
                // The view point (250, 150) divided by 1.25 is the image point (200, 120).
                App.Mouse(FormMain.frmMotif.pbMotif, "MouseDown", 250, 150);
                Assert.Equal(200, main.synthImg.Xc);
                Assert.Equal(120, main.synthImg.Yc);
            }
            finally
            {
                // Shrinking in finally returns the view to 100% even when an assertion fails,
                // giving the 640-wide view checked below.
                App.Toolbar("tbBtnEnsmallMotif");
            }
            Assert.Equal(640, FormMain.frmMotif.pbMotif.Image.Width);
        }

        [Fact]
        public void TrimmingFrameCropsTheSampleImageAndUndoRestoresIt()
        {
            FormMain main = App.Main;
            App.Toolbar("tbTrimming");
            try
            {
                PictureBox pb = FormMain.frmMotif.pbMotif;
                // Dragging from (60, 40) back to (10, 10) makes a frame that includes both
                // corners: 60 − 10 + 1 = 51 wide and 40 − 10 + 1 = 31 high.
                App.Mouse(pb, "MouseDown", 60, 40);
                App.Mouse(pb, "MouseMove", 10, 10);
                App.Mouse(pb, "MouseUp", 10, 10);
                // The right-button press applies the frame to the image.
                App.Mouse(pb, "MouseDown", 10, 10, MouseButtons.Right);
                Assert.Equal(new Size(51, 31), main.bmpPrimeMotif.Size);
                App.Menu("setUndoMotif");
                Assert.Equal(new Size(640, 640), main.bmpPrimeMotif.Size);
            }
            finally
            {
                // tbTrimming is pressed again to leave trimming, then tbComposition, which the
                // check below expects to set modeComposition.
                App.Toolbar("tbTrimming");
                App.Toolbar("tbComposition");
            }
            Assert.True(main.modeComposition);
        }

        [Fact]
        public void PrintingTheSampleImageReachesThePdfPrinter()
        {
            FormMain main = App.Main;
            string pdf = Path.Combine(System.Environment.GetEnvironmentVariable("HOME"), "PDF");
            // Files already in the folder are counted first, so a new print shows up as a rise in
            // the count.
            int before = Directory.Exists(pdf) ? Directory.GetFiles(pdf).Length : 0;
            main.printDocMotif.Print();
            // The loop polls up to 100 times at 100 ms, about ten seconds, for the new file to
            // appear.
            for (int i = 0; i < 100 && (!Directory.Exists(pdf) || Directory.GetFiles(pdf).Length == before); i++)
                System.Threading.Thread.Sleep(100);
            Assert.True(Directory.GetFiles(pdf).Length > before);

            // Through File > 標本イメージの印刷 and キャンバスの印刷, the print dialog that follows page
            // setup is handed the same document, so the printer chosen there is the one printed to.
            foreach (string item in new[] { "Motif", "Canvas" })
            {
                PageSetupDialog setup = (PageSetupDialog)App.Field(main, "pageSetupDialog" + item);
                PrintDialog print = (PrintDialog)App.Field(main, "printDlg" + item);
                bool same = false;
                // A WinForms Timer ticks on this thread's message loop, and the modal dialogs
                // opened by the menu keep that loop running. This lets the handler answer them
                // before App.Menu returns.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal)
                        {
                            // The timer stops only at the print dialog; the page-setup dialog
                            // before it is accepted with OK while ticking goes on.
                            if (f.Text == "Print") { same = print.Document == setup.Document; timer.Stop(); }
                            App.Click(f, f.Text == "Print" ? "Cancel" : "OK");
                            return;
                        }
                };
                timer.Start();
                App.Menu("menuFilePrint" + item);
                Assert.True(same);
            }
        }
    }
}
