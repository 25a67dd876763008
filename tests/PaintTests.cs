/*
 * Covers drawing figures into the sample image with the colour palette and the auto-place dialog,
 * in motif mode from the toolbar and from the View menu. tbModeMotif is a toggle: one press opens
 * both dialogs and the next closes and disposes them, so tests press it in pairs. The palette is
 * kept in colorpallet.dat beside the program. Tests delete that file to start clean, or read it
 * back to check that it was saved.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MonYo;
using Xunit;

namespace MonYo.Tests
{
    public class PaintTests
    {
        static readonly string PalletFile = Path.Combine(Application.StartupPath, "colorpallet.dat");

        static NumericUpDown Nud(string name)
        {
            // Reads a private NumericUpDown of the auto-place dialog by its field name.
            return (NumericUpDown)App.Field(FormMain.dlgAutoPlace, name);
        }

        [Fact]
        public void MotifModeDrawsTheFigureInThePaletteColourAndUndoes()
        {
            FormMain main = App.Main;
            if (main.synthImg == null) main.synthImg = new SynthImage();   // the tiling dialog makes it
            File.Delete(PalletFile);
            App.Toolbar("tbModeMotif");
            Assert.True(main.modeMotif);
            Assert.True(FormMain.dlgColorPallet.Visible);
            Assert.True(FormMain.dlgAutoPlace.Visible);

            FormMain.dlgColorPallet.StoreColor(0, Color.FromArgb(255, 200, 0, 0));
            FormMain.dlgColorPallet.StoreColor(1, Color.Blue);
            App.Click(FormMain.dlgColorPallet);   // the used swatch 0 is the drawing colour again
            Nud("nudWidth").Value = 20;           // mm: 78 pix at 100 dpi
            Nud("nudHeight").Value = 10;          // mm: 39 pix
            Bitmap before = new Bitmap(main.bmpPrimeMotif);
            float zoom = FormMain.frmMotif.zoomRatio;
            // Click positions are in view pixels, so image coordinates are multiplied by the
            // current zoom to hit image pixel (200, 150).
            App.Mouse(FormMain.frmMotif.pbMotif, "MouseDown", (int)(200 * zoom), (int)(150 * zoom));

            Bitmap drawn = main.bmpPrimeMotif;
            Color red = Color.FromArgb(255, 200, 0, 0);
            Assert.Equal(red, drawn.GetPixel(200, 150));
            // The 78 pix wide figure is centred on x 200. It is red 36 to the right but not 42 to
            // the right, where the pixel must match the copy taken before drawing.
            Assert.Equal(red, drawn.GetPixel(200 + 36, 150));
            Assert.Equal(before.GetPixel(200 + 42, 150), drawn.GetPixel(200 + 42, 150));
            // A height of 39 pix gives about 19 above the centre: red at 17 above, untouched at
            // 22.
            Assert.Equal(red, drawn.GetPixel(200, 150 - 17));
            Assert.Equal(before.GetPixel(200, 150 - 22), drawn.GetPixel(200, 150 - 22));

            App.Menu("setUndoMotif");
            Assert.Equal(before.GetPixel(200, 150), main.bmpPrimeMotif.GetPixel(200, 150));

            App.Toolbar("tbModeMotif");
            Assert.False(main.modeMotif);
            Assert.True(FormMain.dlgColorPallet.IsDisposed);
            Assert.True(FormMain.dlgAutoPlace.IsDisposed);
        }

        [Fact]
        public void ViewMenuFigureMakerDrawsUntilItIsClosed()
        {
            FormMain main = App.Main;
            if (main.synthImg == null) main.synthImg = new SynthImage();
            App.Menu("viewColorPallet");
            App.Menu("viewPainter");
            FormMain.dlgColorPallet.StoreColor(0, Color.Red);
            App.Click(FormMain.dlgColorPallet);
            float zoom = FormMain.frmMotif.zoomRatio;
            App.Mouse(FormMain.frmMotif.pbMotif, "MouseDown", (int)(100 * zoom), (int)(100 * zoom));
            Assert.Equal(Color.Red.ToArgb(), main.bmpPrimeMotif.GetPixel(100, 100).ToArgb());

            // Closing the auto-place dialog ends drawing, so the same click afterwards leaves the
            // pixel white as it was just reset.
            FormMain.dlgAutoPlace.Close();
            main.bmpPrimeMotif.SetPixel(100, 100, Color.White);
            App.Mouse(FormMain.frmMotif.pbMotif, "MouseDown", (int)(100 * zoom), (int)(100 * zoom));
            Assert.Equal(Color.White.ToArgb(), main.bmpPrimeMotif.GetPixel(100, 100).ToArgb());
            FormMain.dlgColorPallet.Close();
            App.Menu("setUndoMotif");
        }

        [Fact]
        public void PaletteIsReadBackFromItsFileAndClearedThroughTheMenu()
        {
            FormMain main = App.Main;
            File.Delete(PalletFile);
            App.Toolbar("tbModeMotif");
            FormMain.dlgColorPallet.StoreColor(5, Color.FromArgb(255, 10, 20, 30));
            // Fresh ColorData entries wipe the palette in memory, so slot 5 can only come back
            // from the file.
            for (int i = 0; i < main.colorData.Length; i++) main.colorData[i] = new ColorData();

            DialogColorPallet reloaded = new DialogColorPallet();
            reloaded.OpenColorPallet();
            Assert.True(main.colorData[5].InUse);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30), ((Button[])App.Field(reloaded, "btnColor"))[5].BackColor);
            reloaded.Dispose();

            App.Menu("setInitColorPallet");
            // Rereading after the menu's clear shows that the cleared palette was written to the
            // file.
            new DialogColorPallet().OpenColorPallet();
            Assert.False(main.colorData[5].InUse);
            App.Toolbar("tbModeMotif");
        }

        [Fact]
        public void UnitChangeShowsTheSizeInPixAboveTheMmMaximum()
        {
            FormMain main = App.Main;
            App.Toolbar("tbModeMotif");
            // 300 mm at 100 dpi is 300 / 25.4 × 100 = 1181.1, which is kept as 1181 pix.
            Nud("nudWidth").Value = 300;          // mm: 1181 pix, above the 1016 mm maximum's number
            App.SetUnit("pix(ピクセル)");
            Assert.Equal("pix", ((Label)App.Field(FormMain.dlgAutoPlace, "lblUnit")).Text);
            Assert.Equal(1181, Nud("nudWidth").Value);
            // In pix the maximum is the canvas width limit, and 1181 fits under it.
            Assert.Equal(FormCanvas.WIDTH_MAXCANVAS, Nud("nudWidth").Maximum);

            App.Toolbar("tbModeMotif");
            // Setting mm again puts back the shared unit that the other tests expect.
            App.SetUnit("mm(ミリ)");
            Assert.Equal(FormMain.ELMENTUNIT.mm, main.GetCurrentUnit());
        }
    }
}
