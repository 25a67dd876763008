/*
 * Checks the trial's end: with the boot count at FormMain.MAXBOOT, a start shows a message box and
 * never creates the canvas. The start runs in its own AppDomain, whose statics such as
 * FormMain.frmCanvas are separate, so the App fixture is not touched. The count file is written
 * back to its kept bytes in finally.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MonYo;
using Xunit;

namespace MonYo.Tests
{
    public class TrialTests
    {
        [Fact]
        public void StartPastTheTrialShowsTheEndAndDoesNotEnter()
        {
            FormMain main = App.Main;
            string count = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "monyo.img");
            byte[] kept = File.ReadAllBytes(count);
            byte[] last = (byte[])kept.Clone();
            last[116] = FormMain.MAXBOOT;
            File.WriteAllBytes(count, last);
            // A program of its own, in its own domain: the trial's end closes every form of it.
            AppDomain domain = AppDomain.CreateDomain("expired", null, AppDomain.CurrentDomain.SetupInformation);
            string seen = null;
            try
            {
                ExpiredStart start = (ExpiredStart)domain.CreateInstanceAndUnwrap(
                    typeof(ExpiredStart).Assembly.FullName, typeof(ExpiredStart).FullName);
                // Run is called on a background thread so that a hang cannot keep the test process
                // alive, and an exception is turned into text that the final assertion shows.
                Thread t = new Thread(() => { try { seen = start.Run(); } catch (Exception e) { seen = e.ToString(); } }) { IsBackground = true };
                t.Start();
                Assert.True(t.Join(60000));
                // The start still counts: the stored byte rises from MAXBOOT to MAXBOOT + 1.
                Assert.Equal(FormMain.MAXBOOT + 1, File.ReadAllBytes(count)[116]);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.WriteAllBytes(count, kept);
            }
            Assert.Equal("期間終了 entered=False", seen);
        }
    }

    /// <summary>
    /// Starts the program and presses the opening's button; says the message box's title. It
    /// runs in another domain, so it does not touch the App fixture.
    /// </summary>
    public class ExpiredStart : MarshalByRefObject
    {
        public string Run()
        {
            string said = null;
            // A WinForms Timer ticks only while something pumps messages on this thread, and Run
            // has no loop of its own. So said is set only if the button's click opens a modal
            // window.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // The first open form that is neither the main window nor the opening is taken
                    // as the message box. Its title is recorded, and it is closed so the click can
                    // return.
                    if (f is FormMain || f is FormOpening) continue;
                    said = f.Text;
                    timer.Stop();
                    f.Close();
                    return;
                }
            };
            timer.Start();
            new FormMain().Show();
            foreach (Control c in FormMain.frmOpening.Controls)
                if (c is Button) ((Button)c).PerformClick();
            return said + " entered=" + (FormMain.frmCanvas != null);
        }
    }
}
