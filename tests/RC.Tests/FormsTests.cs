/*
 * Tests that the entry point shows the main window, that the About form shows its texts and closes
 * from its picture, and that OK in the save path dialog sets Communal.savePath, the main status
 * label and the reminder flag.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RC.Tests
{
    public class FormsTests
    {
        [Fact]
        public void StartOpensTheMainWindow()
        {
            bool shown = false;
            // Main blocks in Application.Run until FrmMain closes, so the f.Close() below is what
            // lets the invoked call return.
            Ui.OnDialog(() => typeof(FrmMain).Assembly.EntryPoint.Invoke(null, null), f =>
            {
                if (!(f is FrmMain) || !f.Visible) return;
                shown = true;
                f.Close();
            });
            Assert.True(shown);
        }

        [Fact]
        public void AboutShowsItsTextsAndClosesFromItsPicture()
        {
            FrmAbout about = Ui.Show(new FrmAbout());
            Assert.Equal(Language.LNG_VersionDescription, Ui.Get<Label>(about, "Label2").Text);
            Assert.Equal(Language.LNG_Linke, Ui.Get<Label>(about, "Label3").Text);
            Assert.Equal(Language.LNG_VersionNumber, Ui.Get<Label>(about, "Label4").Text);
            Assert.NotNull(about.BackgroundImage);

            // No browser here: the link says it cannot be opened.
            LinkLabel link = Ui.Get<LinkLabel>(about, "linkLabel1");
            // OnLinkClicked is protected, so reflection raises the click; without a browser the
            // one message is the failure text.
            Assert.Equal(new[] { "Unable to open link that was clicked." },
                Ui.Boxes(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) })));
            Assert.True(link.LinkVisited);

            Ui.Click(Ui.Get<PictureBox>(about, "pictureBox1"));
            Assert.True(about.IsDisposed);
        }

        /// <summary>
        /// A checked reminder box turns showSavePathFrm off; an unchecked one leaves it on.
        /// </summary>
        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void SavePathOkSetsThePathShownAndTheReminder(bool remindChecked, bool showAgain)
        {
            FrmMain main = Ui.Show(new FrmMain());
            string drive = null;
            Ui.OnDialog(() => Ui.Click(Ui.Get<Button>(main, "btn_SavePath")), f =>
            {
                if (!(f is FrmSavePath) || !f.Visible) return;
                ComboBox drives = Ui.Get<ComboBox>(f, "cboDrive");
                // Picks the last drive listed.
                drives.SelectedIndex = drives.Items.Count - 1;
                drive = drives.Text;
                Ui.Get<CheckBox>(f, "chkRemind").Checked = remindChecked;
                Ui.Click(Ui.Get<PictureBox>(f, "pic_OK"));
            });

            Assert.Equal(drive + Language.LNG_LOG, Communal.savePath);
            Assert.Equal(Communal.savePath, Ui.Get<Label>(main, "lb_Status").Text);
            // Communal fields are static, so these values stay set for later tests in the process.
            Assert.Equal(showAgain, Communal.showSavePathFrm);
            main.Close();
        }
    }
}
