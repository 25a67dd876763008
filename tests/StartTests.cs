/*
 * Checks the state after the opening is passed: the menus are enabled, the main child windows
 * exist and the canvas is 1170 pixels wide. Each call to CheckBootTimes must also add one to the
 * count kept at offset 116 of the 512-byte monyo.img.
 */
using System.IO;
using System.Windows.Forms;
using MonYo;
using Xunit;

namespace MonYo.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpeningButtonEntersTheApplication()
        {
            FormMain main = App.Main;
            Assert.True(((MenuItem)App.Field(main, "menuFile")).Enabled);
            Assert.NotNull(FormMain.frmCanvas);
            Assert.NotNull(FormMain.frmMotif);
            Assert.NotNull(FormMain.dlgAtelier);
            Assert.NotNull(FormMain.dlgMotifPallet);
            Assert.Equal(1170, main.bmpPrimeCanvas.Width);
        }

        [Fact]
        public void EachStartCountsOneMoreInTheCountFile()
        {
            FormMain main = App.Main;
            string count = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "monyo.img");
            byte before = File.ReadAllBytes(count)[116];
            main.CheckBootTimes();
            byte[] after = File.ReadAllBytes(count);
            Assert.Equal(512, after.Length);
            Assert.Equal(before + 1, after[116]);
            // BootTimes is compared with the byte read back, so the count in memory and the count
            // in the file must agree.
            Assert.Equal(after[116], main.BootTimes);
        }
    }
}
