/*
 * Drives the help dialogs on the shared App.Main window: the about box, the key-code dialog whose
 * four numbers must reach FormMain's UserKeyCode field, and the tutorial PDF expected beside the
 * test build.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MonYo;
using Xunit;

namespace MonYo.Tests
{
    public class HelpTests
    {
        [Fact]
        public void AboutBoxShowsTheMainTitleAndClosesWithOK()
        {
            FormMain main = App.Main;
            DialogAboutBox dlg = new DialogAboutBox();
            dlg.Show();
            Assert.NotNull(App.Find<Label>(dlg, main.Text));
            App.Click(dlg, "OK");
            Assert.True(dlg.IsDisposed);
        }

        [Fact]
        public void KeyCodeDialogHandsTheFourValuesToSetUserKeyCode()
        {
            FormMain main = App.Main;
            // The field is cloned before the dialog writes to it, so the last line can put the
            // main window's key back for later tests.
            short[] saved = (short[])((short[])App.Field(main, "UserKeyCode")).Clone();
            DialogInputKeyCode dlg = new DialogInputKeyCode();
            dlg.Show();
            // The values include a negative number and short's maximum 32767, so any lossy
            // conversion on the way to the field would change the array.
            short[] key = { -2, 300, 32767, 7 };
            NumericUpDown[] fields = dlg.Controls.OfType<NumericUpDown>().ToArray();
            for (int i = 0; i < 4; i++) fields[i].Value = key[i];
            App.Click(dlg, "確定");
            Assert.Equal(key, (short[])App.Field(main, "UserKeyCode"));
            Assert.True(dlg.IsDisposed);
            main.SetUserKeyCode(saved);
        }

        [Fact]
        public void TutorialPdfIsCopiedBesideTheBuild()
        {
            FormMain main = App.Main;
            string pdf = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "tutorial.pdf");
            // "%PDF" is the header that every PDF file starts with.
            Assert.Equal("%PDF", new string(File.ReadAllText(pdf).Take(4).ToArray()));
        }
    }
}
