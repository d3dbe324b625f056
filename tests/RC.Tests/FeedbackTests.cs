using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RC.Tests
{
    /// <summary>The feedback page; mail goes to the SMTP stand-in that stubs/start-hosts runs on localhost.</summary>
    public class FeedbackTests
    {
        const string MailDir = "/tmp/rc-mail";
        int returned;

        FrmFeedback Open()
        {
            FrmFeedback frm = new FrmFeedback();
            frm.returnFrmData += () => returned++;
            return Ui.Show(frm);
        }

        static void StartHosts(string argument)
        {
            // Blocks until the script exits; "stop" stops the hosts and an empty argument starts
            // them again.
            Process.Start("bash", Logger.Root + "/stubs/start-hosts " + argument).WaitForExit();
        }

        [Fact]
        public void SendWritesTheAnswersAndMailsThem()
        {
            FrmFeedback frm = Open();
            Ui.Get<TextBox>(frm, "txt_Product1").Text = "Freezer logger";
            Ui.Get<TextBox>(frm, "txt_other2").Text = "RC-4";
            Ui.Get<TextBox>(frm, "txt_Email").Text = "qa@example.org";
            Ui.Get<TextBox>(frm, "txt_Proposal").Text = "Longer battery life";
            // CreateDirectory does nothing when the folder exists; the listing taken next lets the
            // new mail be found.
            Directory.CreateDirectory(MailDir);
            string[] before = Directory.GetFiles(MailDir);

            Assert.Equal(new[] { Language.LNG_EmailSuccess }, Ui.Boxes(() => Ui.Click(Ui.Get<PictureBox>(frm, "pic_Send"))));

            string file = Path.Combine(Application.StartupPath, "feedback.txt");
            string country = Ui.Get<ComboBox>(frm, "cb_Country").Text.Trim();
            Assert.Equal("1、" + country + Environment.NewLine + "2、Freezer logger" + Environment.NewLine + "3、RC-4"
                + Environment.NewLine + "4、" + Environment.NewLine + "5、qa@example.org" + Environment.NewLine
                + "6、Longer battery life", File.ReadAllText(file));
            // Except isolates the one new file, and Single fails on zero or several. Removing CRLF
            // joins the base64 that MIME wraps across lines.
            string mail = File.ReadAllText(Directory.GetFiles(MailDir).Except(before).Single()).Replace("\r\n", "");
            Assert.Contains("feedback.txt", mail);
            Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(file)), mail);
            File.Delete(file);
            frm.Close();
        }

        [Fact]
        public void SendWithNoServerListeningSaysItFailed()
        {
            // The finally block starts the hosts again, so later tests have a server even when an
            // assertion here fails.
            StartHosts("stop");
            try
            {
                FrmFeedback frm = Open();
                Assert.Equal(new[] { Language.LNG_EmailFailed }, Ui.Boxes(() => Ui.Click(Ui.Get<PictureBox>(frm, "pic_Send"))));
                frm.Close();
            }
            finally
            {
                StartHosts("");
            }
        }

        static FrmFeedback OpenFromMain(FrmMain main)
        {
            Ui.Click(Ui.Get<Button>(main, "btn_Feedback"));
            Assert.False(main.Visible);
            // Last takes the most recently opened feedback form.
            return Application.OpenForms.OfType<FrmFeedback>().Last();
        }

        [Fact]
        public void HomeReturnsToTheMainWindowAndCloses()
        {
            FrmMain main = Ui.Show(new FrmMain());
            FrmFeedback frm = OpenFromMain(main);

            Ui.Click(Ui.Get<PictureBox>(frm, "pic_Home"));

            Assert.True(main.Visible);
            Assert.True(frm.IsDisposed);
            main.Close();
        }

        [Fact]
        public void MinimisePictureMinimisesThePage()
        {
            // Minimising is the window manager's work, and bare Xvfb has none. Mono reads the state from
            // _NET_WM_STATE, which twm does not set: Debian's openbox runs for this test.
            Process wm = Process.Start("openbox");
            try
            {
                FrmMain main = Ui.Show(new FrmMain());
                FrmFeedback frm = OpenFromMain(main);

                // Clicked again until openbox, still starting, takes the request.
                for (int i = 0; i < 50 && frm.WindowState != FormWindowState.Minimized; i++)
                {
                    // Up to 50 tries, 100 ms apart, about 5 seconds.
                    Ui.Click(Ui.Get<PictureBox>(frm, "pic_Min"));
                    Thread.Sleep(100);
                    // Lets the form process pending messages so WindowState can change.
                    Application.DoEvents();
                }

                Assert.Equal(FormWindowState.Minimized, frm.WindowState);
                frm.Close();
                main.Close();
            }
            finally
            {
                // Ends openbox even when the test fails, so it does not outlive the run.
                wm.Kill();
                wm.WaitForExit();
            }
        }

        [Fact]
        public void CloseAnsweredCancelKeepsTheFormOpen()
        {
            FrmFeedback frm = Open();
            Assert.Equal(new[] { Language.LNG_ExitSaveWarm },
                Ui.Boxes(() => Ui.Click(Ui.Get<PictureBox>(frm, "pic_Close")), DialogResult.Cancel));
            Assert.True(frm.Visible);
            // Cancel raised no returnFrmData; the Close below raises it exactly once.
            Assert.Equal(0, returned);
            frm.Close();
            Assert.Equal(1, returned);
        }

        [Fact]
        public void CountryDefaultsToTheCultureName()
        {
            FrmFeedback frm = Open();
            // The part of the English name before "(", its trailing space kept: "English " for English (United States).
            string name = CultureInfo.CurrentUICulture.EnglishName;
            Assert.Equal(name.Contains("(") ? name.Remove(name.IndexOf("(")) : name, Ui.Get<ComboBox>(frm, "cb_Country").Text);
            frm.Close();
        }
    }
}
