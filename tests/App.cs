using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using MonYo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MonYo.Tests
{
    /// <summary>
    /// Starts the program once for the whole run, the way a user does: the main window shows the
    /// opening, and the opening's button passes the trial check and enters the application.
    /// </summary>
    public class App
    {
        static App()
        {
            // Under the test host, Application.StartupPath is the host's folder, not this build's:
            // a link there makes the program count its starts in the build's own monyo.img.
            string count = Path.Combine(Application.StartupPath, "monyo.img");
            File.Delete(count);
            Symlink(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "monyo.img"), count);
            new FormMain().Show();
            Click(FormMain.frmOpening);
        }

        [DllImport("libc", EntryPoint = "symlink")]
        private static extern int Symlink(string target, string link);

        public static FormMain Main { get { return FormMain.frmMain; } }

        /// <summary>Clicks the first button of a form whose text is text (or the first one).</summary>
        public static void Click(Control form, string text = null)
        {
            Button b = Find<Button>(form, text);
            if (!b.Visible) form.Show();
            b.PerformClick();
        }

        public static T Find<T>(Control parent, string text = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && (text == null || c.Text == text)) return (T)c;
                T inner = Find<T>(c, text);
                if (inner != null) return inner;
            }
            return null;
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Clicks a menu item of FormMain by its field name.</summary>
        public static void Menu(string name)
        {
            ((MenuItem)Field(Main, name)).PerformClick();
        }

        /// <summary>Presses (or releases) a toolbar button of FormMain, as a click toggles it.</summary>
        public static void Toolbar(string name)
        {
            ToolBar bar = (ToolBar)Field(Main, "toolBar1");
            ToolBarButton button = (ToolBarButton)Field(Main, name);
            if (button.Style == ToolBarButtonStyle.ToggleButton) button.Pushed = !button.Pushed;
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(button) });
        }

        /// <summary>Chooses a unit in 単位設定 and presses 確定.</summary>
        public static void SetUnit(string text)
        {
            DialogSettingUnit dlg = new DialogSettingUnit();
            dlg.Show();
            Find<ComboBox>(dlg).Text = text;
            Click(dlg, "確定");
        }

        /// <summary>A left click at a point of a control, as the mouse sends it.</summary>
        public static void Mouse(Control c, string evt, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            typeof(Control).GetMethod("On" + evt, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }
    }
}
