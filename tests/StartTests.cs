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
    }
}
