using System.Data;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RC.Tests
{
    /// <summary>FrmModify as the main window uses it: on the loaded record, with eventAlarmModify subscribed.</summary>
    public class ModifyTests
    {
        /// <summary>
        /// Counts eventAlarmModify. xUnit makes a new instance for each test, so the count starts
        /// at 0 each time.
        /// </summary>
        int raised;

        FrmModify Open(byte mode, params short[] tenths)
        {
            // The counts checked below are taken against these readings: 27, 31, 2, -11 and one
            // empty cell.
            DataTable dt = InformationTests.Readings(27f, 31f, 2f, -11f, System.DBNull.Value);
            Communal.DicInformation[0] = new Information(InformationTests.Property(mode, tenths), dt);
            FrmModify frm = new FrmModify();
            frm.eventAlarmModify += () => raised++;
            return Ui.Show(frm);
        }

        static void Type(Form frm, string box, string text)
        {
            Ui.Get<TextBox>(frm, box).Text = text;
        }

        /// <summary>Presses the keys in the box; each that its KeyPress handlers pass is typed.</summary>
        static void Press(TextBox box, string keys)
        {
            foreach (char key in keys)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                // OnKeyPress is invoked directly so the box's own handlers run. A key they mark
                // Handled is dropped; any other key is appended at the end of the text, wherever
                // the caret is.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
                if (!e.Handled) box.AppendText(key.ToString());
            }
        }

        static System.Collections.Generic.List<string> Save(Form frm)
        {
            return Ui.Boxes(() => Ui.Get<Button>(frm, "btn_Save").PerformClick());
        }

        [Fact]
        public void ThresholdsFromTheMainWindowStoreCutLimitsAndShowTheNewCounts()
        {
            using (Logger logger = new Logger("--mode 2 --limits 25 35 45 0 -10"))
            {
                FrmMain main = Ui.Show(new FrmMain());
                Ui.Get<TextBox>(main, "txt_Port").Text = logger.Path;
                Ui.Boxes(() => Ui.Get<Button>(main, "btn_Connect").PerformClick());
                foreach (float t in new[] { 27f, 31f, 2f, -11f }) Comm.TemporaryDT.Rows.Add(null, System.DateTime.Now, t);
                Form dialog = null;
                Ui.OnDialog(() => Ui.Get<Button>(main, "btn_Modify").PerformClick(), f =>
                {
                    // The timer keeps ticking every 50 ms while btn_Modify's click runs. The
                    // dialog != null guard makes the edits and the Save run only once.
                    if (!(f is FrmModify) || !f.Visible || dialog != null) return;
                    dialog = f;
                    // txt_AlarmUp2 holds High1 and txt_AlarmDown2 holds Low1: the box numbers run
                    // one ahead of the limit numbers.
                    Assert.Equal("25", Ui.Get<TextBox>(f, "txt_AlarmUp2").Text);
                    Type(f, "txt_AlarmUp2", "30.27");
                    Type(f, "txt_AlarmDown2", "3.14");
                    Assert.Empty(Save(f));
                });

                Assert.False(dialog.Visible);
                Information inf = Communal.DicInformation[0];
                // Typed values are cut to one decimal, not rounded, so 30.27 gives 30.2 and 3.14
                // gives 3.1. Against 27, 31, 2 and -11, one reading is above 30.2, two are below
                // 3.1 and one is below -10.
                Assert.Equal(new[] { 30.2f, 35f, 45f }, inf.UpLimitT);
                Assert.Equal(new[] { 3.1f, -10f }, inf.DownLimitT);
                Assert.Equal(new[] { 1, 0, 0 }, inf.UpAlarmCount);
                Assert.Equal(new[] { 2, 1 }, inf.DownAlarmCount);
                Assert.Equal(Language.LNG_Modify, Communal.nowWork);
                string status = Ui.Get<Label>(main, "lb_Status").Text;
                Assert.StartsWith(Language.LNG_Modify, status);
                Assert.Contains("High1 30.2°C (1)", status);
                Assert.Contains("Low1 3.1°C (2)", status);
                Assert.Contains("Low2 -10°C (1)", status);
                main.Close();
            }
        }

        [Fact]
        public void SingleModeEditsAndStoresOnlyHigh1AndLow1()
        {
            FrmModify frm = Open(1, 250, 350, 450, 0, -100);
            Assert.False(Ui.Get<TextBox>(frm, "txt_AlarmUp4").Enabled);
            Assert.False(Ui.Get<TextBox>(frm, "txt_AlarmDown3").Enabled);
            Type(frm, "txt_AlarmUp2", "26.78");
            Type(frm, "txt_AlarmDown2", "-10.55");

            Assert.Empty(Save(frm));

            Information inf = Communal.DicInformation[0];
            // -10.55 is cut to -10.5 as well. High1 26.7 has 27 and 31 above it, and Low1 -10.5
            // has -11 below it. The -11 below Low2 at -10 is not counted in mode 1.
            Assert.Equal(new[] { 26.7f, 35f, 45f }, inf.UpLimitT);
            Assert.Equal(new[] { -10.5f, -10f }, inf.DownLimitT);
            Assert.Equal(new[] { 2, 0, 0 }, inf.UpAlarmCount);
            Assert.Equal(new[] { 1, 0 }, inf.DownAlarmCount);
            Assert.Equal(1, raised);
            // A successful save fires the event once and disposes the form.
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void OnlyTheCulturesDecimalSeparatorCanBeTyped()
        {
            // The thread culture is changed for each pass and restored in finally, so later tests
            // keep the culture they started with.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                foreach (string name in new[] { "en-US", "de-DE" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                    string separator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    FrmModify frm = Open(1, 250, 3000, 3000, 0, -3000);
                    TextBox box = Ui.Get<TextBox>(frm, "txt_AlarmDown2");

                    // The other separator would be parsed as a thousands separator: 1,5 as 15 in en-US.
                    box.Text = "";
                    // The separator the culture does not use is refused key by key, so only the
                    // digits reach the box.
                    Press(box, separator == "." ? "1,5" : "1.5");
                    Assert.Equal("15", box.Text);

                    box.Text = "";
                    Press(box, "1" + separator + "5");
                    Assert.Empty(Save(frm));
                    // Each pass opens a fresh form, since a save disposes the last one.
                    Assert.Equal(1.5f, Communal.DicInformation[0].DownLimitT[0]);
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void LowerLimitNotBelowTheUpperIsRefused()
        {
            FrmModify frm = Open(2, 250, 350, 450, 0, -100);
            Type(frm, "txt_AlarmDown2", "26");

            // A Low1 of 26 above High1 25 is refused with a single box. Nothing is stored, the
            // event does not fire and the form stays open.
            Assert.Equal(new[] { Language.LNG_Temperature + " " + Language.LNG_LimitError }, Save(frm));

            Assert.Equal(0f, Communal.DicInformation[0].DownLimitT[0]);
            Assert.Equal(0, raised);
            Assert.False(frm.IsDisposed);
            frm.Close();
        }

        [Fact]
        public void LimitsLessThanOneDegreeApartAreRefused()
        {
            FrmModify frm = Open(1, 250, 3000, 3000, 0, -3000);
            Type(frm, "txt_AlarmUp2", "5");
            Type(frm, "txt_AlarmDown2", "4.5");

            // 5 and 4.5 are only 0.5 apart, so the interval box is the one shown, and High1 stays
            // 25.
            Assert.Equal(new[] { Language.LNG_AlarmInterval }, Save(frm));

            Assert.Equal(25f, Communal.DicInformation[0].UpLimitT[0]);
            Assert.Equal(0, raised);
            frm.Close();
        }

        [Fact]
        public void NothingChangedSaysSoAndStoresNothing()
        {
            FrmModify frm = Open(2, 250, 350, 450, 0, -100);
            Type(frm, "txt_AlarmUp2", "25.0");

            // 25.0 equals the stored 25, so the values are compared as numbers rather than text,
            // and the save is treated as no change.
            Assert.Equal(new[] { Language.LNG_AlarmMessage }, Save(frm));

            Assert.Equal(0, raised);
            Assert.False(frm.IsDisposed);
            frm.Close();
        }

        [Fact]
        public void AnEmptyBoxIsAnError()
        {
            FrmModify frm = Open(2, 250, 350, 450, 0, -100);
            Type(frm, "txt_AlarmUp3", "");

            // An empty High2 box brings up a box with the text Error and leaves High2 at 35.
            Assert.Equal(new[] { "Error" }, Save(frm));

            Assert.Equal(35f, Communal.DicInformation[0].UpLimitT[1]);
            Assert.Equal(0, raised);
            frm.Close();
        }

        [Fact]
        public void LoadLocksWhatCannotBeEdited()
        {
            // A 300 / -300 limit is shown under its disabled overlay box.
            FrmModify frm = Open(2, 250, 350, 3000, 0, -3000);
            // High3 at 300 and Low2 at -300 show their overlay boxes, disabled. High2 at 35 is a
            // real limit, so its overlay stays hidden.
            Assert.True(Ui.Get<TextBox>(frm, "txt_AlarmUp4_1").Visible);
            Assert.False(Ui.Get<TextBox>(frm, "txt_AlarmUp4_1").Enabled);
            Assert.True(Ui.Get<TextBox>(frm, "txt_AlarmDown3_1").Visible);
            Assert.False(Ui.Get<TextBox>(frm, "txt_AlarmUp3_1").Visible);
            frm.Close();

            // No record loaded: Save is disabled.
            Communal.DicInformation.Clear();
            frm = Ui.Show(new FrmModify());
            // With no record to edit the form still opens, but Save is disabled.
            Assert.False(Ui.Get<Button>(frm, "btn_Save").Enabled);
            frm.Close();
        }
    }
}
