using System;
using System.Windows.Forms;
using Xunit;

namespace RC.Tests
{
    /// <summary>The logger jobs from the main window, against a logger stand-in of the test's own.</summary>
    public class LoggerTests
    {
        static FrmMain Connect(Logger logger)
        {
            // A successful connect shows no message box, so any box here fails the test before the
            // job under test is tried.
            FrmMain main = Ui.Show(new FrmMain());
            Ui.Get<TextBox>(main, "txt_Port").Text = logger.Path;
            Assert.Empty(Ui.Boxes(() => Ui.Get<Button>(main, "btn_Connect").PerformClick()));
            return main;
        }

        static string Status(FrmMain main)
        {
            return Ui.Get<Label>(main, "lb_Status").Text;
        }

        [Fact]
        public void ConnectReadsThePropertyAndBuildsTheRecordInformation()
        {
            using (Logger logger = new Logger("--device 42 --mode 1 --limits 25.5 300 300 -3.5 -300"))
            {
                // A window that has not connected keeps btn_Clock disabled. It is closed, and a
                // fresh window connects below.
                FrmMain main = Ui.Show(new FrmMain());
                Assert.False(Ui.Get<Button>(main, "btn_Clock").Enabled);
                main.Close();

                main = Connect(logger);
                Assert.Equal(42, Comm.property[1]);
                Information inf = Communal.DicInformation[0];
                Assert.Equal(Language.LNG_SingleAlarm, inf.AlarmModeTText);
                Assert.Equal(new[] { 25.5f, 300f, 300f }, inf.UpLimitT);
                Assert.Equal(new[] { -3.5f, -300f }, inf.DownLimitT);
                // RecordDT is the very table Comm.TemporaryDT, not a copy, so rows added to that
                // table become the record's readings.
                Assert.Same(Comm.TemporaryDT, inf.RecordDT);
                // The status joins the device label, the number, two spaces and the alarm mode
                // text.
                Assert.Equal(Language.LNG_Device + "42  " + Language.LNG_SingleAlarm, Status(main));
                Assert.True(Ui.Get<Button>(main, "btn_Clock").Enabled);
                main.Close();
            }
        }

        [Fact]
        public void ClockSetsTheLoggerToThePcTime()
        {
            using (Logger logger = new Logger())
            {
                FrmMain main = Connect(logger);
                DateTime before = DateTime.Now;
                Assert.Equal(new[] { Language.LNG_ClockSuccess },
                    Ui.Boxes(() => Ui.Get<Button>(main, "btn_Clock").PerformClick()));
                // The logger takes the time at the click, which may already be one second past the
                // time read before it. Either second is accepted, and a slower click fails.
                Assert.Matches("'clock': '(" + before.ToString("yyyy-MM-dd HH:mm:ss") + "|"
                    + before.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss") + ")'", logger.Output);
                main.Close();
            }
        }

        [Fact]
        public void IdIsSetOnTheLogger()
        {
            using (Logger logger = new Logger())
            {
                FrmMain main = Connect(logger);
                Ui.Get<TextBox>(main, "txt_Id").Text = "RC-0042";
                Assert.Equal(new[] { Language.LNG_IDSetSuccess },
                    Ui.Boxes(() => Ui.Get<Button>(main, "btn_Id").PerformClick()));
                Assert.Contains("'id': 'RC-0042'", logger.Output);

                // The logger holds 10 bytes of ID: a longer one is cut there, its checksum kept.
                Ui.Get<TextBox>(main, "txt_Id").Text = "RC-0042-COLD";
                Assert.Equal(new[] { Language.LNG_IDSetSuccess },
                    Ui.Boxes(() => Ui.Get<Button>(main, "btn_Id").PerformClick()));
                // Output still holds the earlier 'RC-0042' line, so only this longer match proves
                // the second write. The 12 characters are cut to the first 10.
                Assert.Contains("'id': 'RC-0042-CO'", logger.Output);
                main.Close();
            }
        }

        [Fact]
        public void UserInformationIsRegisteredOnTheLogger()
        {
            using (Logger logger = new Logger())
            {
                FrmMain main = Connect(logger);
                Ui.Get<TextBox>(main, "txt_User").Text = "Cold room 3, Line A";
                Assert.Equal(new[] { Language.LNG_InformationSuccess },
                    Ui.Boxes(() => Ui.Get<Button>(main, "btn_User").PerformClick()));
                Assert.Contains("'user': 'Cold room 3, Line A'", logger.Output);

                // The logger holds 100 bytes of user text: a longer one is cut there, its checksum kept.
                Ui.Get<TextBox>(main, "txt_User").Text = new string('x', 99) + "yz";
                Assert.Equal(new[] { Language.LNG_InformationSuccess },
                    Ui.Boxes(() => Ui.Get<Button>(main, "btn_User").PerformClick()));
                // 101 characters are sent and 100 are kept: the 99 x's and the y, with the z
                // dropped.
                Assert.Contains("'user': '" + new string('x', 99) + "y'", logger.Output);
                main.Close();
            }
        }

        [Fact]
        public void StopEndsTheRecording()
        {
            using (Logger logger = new Logger())
            {
                FrmMain main = Connect(logger);
                Assert.Equal(new[] { Language.LNG_StopSuccess },
                    Ui.Boxes(() => Ui.Get<Button>(main, "btn_Stop").PerformClick()));
                Assert.Contains("'stopped': True", logger.Output);
                main.Close();
            }
        }

        [Fact]
        public void UploadRequestGivesTheNumberOfReadings()
        {
            using (Logger logger = new Logger("--readings 4321"))
            {
                FrmMain main = Connect(logger);
                Assert.Empty(Ui.Boxes(() => Ui.Get<Button>(main, "btn_Upload").PerformClick()));
                // The upload request shows no box. It stores the count in Comm.dataSum and shows
                // it after the LNG_DataSum label.
                Assert.Equal(4321, Comm.dataSum);
                Assert.Equal(Language.LNG_DataSum + "4321", Status(main));
                main.Close();
            }
        }

        [Fact]
        public void WithNoLoggerAtThePortConnectFails()
        {
            FrmMain main = Ui.Show(new FrmMain());
            Ui.Get<TextBox>(main, "txt_Port").Text = "/dev/null";   // opens, but nothing answers
            // The connect is refused with the LNG_ConncetionFaild box and status, and btn_Clock
            // stays disabled.
            Assert.Equal(new[] { Language.LNG_ConncetionFaild },
                Ui.Boxes(() => Ui.Get<Button>(main, "btn_Connect").PerformClick()));
            Assert.Equal(Language.LNG_ConncetionFaild, Status(main));
            Assert.False(Ui.Get<Button>(main, "btn_Clock").Enabled);
            main.Close();
        }
    }
}
