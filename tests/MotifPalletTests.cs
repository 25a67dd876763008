/*
 * Registers solid-colour sample images into the shared motif palette and checks its thumbnails,
 * its paging and that a click on a thumbnail loads that slot back as the sample image. Each test
 * starts from Pallet(), which empties the palette and its file so that slots left by earlier runs
 * do not shift the colours seen. Each test ends with ClearMotif(Color.White) so the sample image
 * is plain again.
 */
using System.Drawing;
using System.Windows.Forms;
using MonYo;
using Xunit;

namespace MonYo.Tests
{
    public class MotifPalletTests
    {
        /// <summary>The palette, emptied of what earlier runs left in its file.</summary>
        private static DialogMotifPallet Pallet()
        {
            FormMain main = App.Main;
            FormMain.dlgMotifPallet.ClearMotifPallet();
            return FormMain.dlgMotifPallet;
        }

        private static void Register(DialogMotifPallet pallet, Color color)
        {
            // The whole sample image is filled with one colour before 登録 is pressed, so the new
            // slot holds that colour everywhere and any thumbnail pixel shows it.
            Graphics g = Graphics.FromImage(App.Main.bmpPrimeMotif);
            g.Clear(color);
            g.Dispose();
            App.Click(pallet, "登録");
        }

        private static Color Thumbnail(DialogMotifPallet pallet)
        {
            // Pixel (30, 30) of the first PictureBox found is read as the colour of the first
            // visible cell.
            return ((Bitmap)App.Find<PictureBox>(pallet).Image).GetPixel(30, 30);
        }

        [Fact]
        public void RegisteredImagesShowAndAClickBringsOneBack()
        {
            DialogMotifPallet pallet = Pallet();
            Register(pallet, Color.Red);
            Register(pallet, Color.Blue);
            // Slot 0 got red, so the first thumbnail stays red after blue is registered second.
            Assert.Equal(Color.Red.ToArgb(), Thumbnail(pallet).ToArgb());

            App.Mouse(App.Find<PictureBox>(pallet), "MouseDown", 30, 30);
            // The clicked slot becomes the prime sample, and the image it replaced (blue, the last
            // one registered) moves to bmpSecondMotif.
            Assert.Equal(Color.Red.ToArgb(), App.Main.bmpPrimeMotif.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), App.Main.bmpSecondMotif.GetPixel(0, 0).ToArgb());
            Assert.Same(App.Main.bmpPrimeMotif, FormMain.frmMotif.pbMotif.Image);
            App.Main.ClearMotif(Color.White);
        }

        [Fact]
        public void PalletSurvivesAReopenFromItsFile()
        {
            Register(Pallet(), Color.Red);
            FormMain.dlgMotifPallet.Close();
            // A new start has only unused slots until the palette reads its file.
            App.Main.motifData = new MotifData[FormMain.MAXMOTIF];
            for (int i = 0; i < FormMain.MAXMOTIF; i++) App.Main.motifData[i] = new MotifData();
            // viewMotifPallet opens a new palette dialog, and reading its file is the only way
            // slot 0 can be InUse again after the reset above.
            App.Menu("viewMotifPallet");

            Assert.True(App.Main.motifData[0].InUse);
            Assert.Equal(Color.Red.ToArgb(), Thumbnail(FormMain.dlgMotifPallet).ToArgb());
            App.Main.ClearMotif(Color.White);
        }

        [Fact]
        public void MenuClearEmptiesAndSavesThePallet()
        {
            DialogMotifPallet pallet = Pallet();
            Register(pallet, Color.Red);
            App.Menu("setInitMotifPallet");
            Assert.False(App.Main.motifData[0].InUse);
            Assert.Equal(Color.White.ToArgb(), Thumbnail(pallet).ToArgb());

            // Reading the file again shows that the cleared state was written out and not only
            // held in memory.
            pallet.OpenMotif();
            Assert.False(App.Main.motifData[0].InUse);
            App.Main.ClearMotif(Color.White);
        }

        [Fact]
        public void PageButtonsStayInRangeAndClicksTakeThePagesSlots()
        {
            DialogMotifPallet pallet = Pallet();
            Register(pallet, Color.Red);
            Label page = App.Find<Label>(pallet);
            App.Click(pallet, "前へ");
            // On page 1, 前へ leaves the page where it is.
            Assert.Equal("1 / 16", page.Text);

            App.Click(pallet, "次へ");
            Assert.Equal("2 / 16", page.Text);
            Assert.Equal(Color.White.ToArgb(), Thumbnail(pallet).ToArgb());
            // The first cell of page 2 is the unused slot 16, not the red slot 0.
            App.Main.ClearMotif(Color.Blue);
            App.Mouse(App.Find<PictureBox>(pallet), "MouseDown", 30, 30);
            // Clicking an unused slot leaves the blue sample image unchanged.
            Assert.Equal(Color.Blue.ToArgb(), App.Main.bmpPrimeMotif.GetPixel(0, 0).ToArgb());

            // Twenty presses from page 2 stop at 16, the last page.
            for (int i = 0; i < 20; i++) App.Click(pallet, "次へ");
            Assert.Equal("16 / 16", page.Text);
            // No assertion follows: the click on the last page only has to run without throwing.
            App.Mouse(App.Find<PictureBox>(pallet), "MouseDown", 239, 239);
            for (int i = 0; i < 15; i++) App.Click(pallet, "前へ");
            Assert.Equal("1 / 16", page.Text);
            App.Main.ClearMotif(Color.White);
        }
    }
}
