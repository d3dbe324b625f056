/*
 * Lets the user edit the temperature alarm limits of the first entry in Communal.DicInformation
 * and writes accepted values back into it. On load the form copies the stored limits into text
 * boxes and into five cached floats. It then enables either all five boxes (multiple-alarm mode)
 * or only one upper and one lower box (single-alarm mode). A shared key filter keeps input to a
 * signed decimal number. On Modify, the entered values are compared with the cache, checked by the
 * single or multiple validator and cut to one decimal, then stored; after that ComputePar runs,
 * Communal.nowWork is set, eventAlarmModify is raised and the form closes.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RC
{
    /// <summary>
    /// 温度报警修改窗口
    /// </summary>
    public partial class FrmModify : Form
    {
        /// <summary>
        /// Limits as they stood when the form loaded: up3, up2 and up1 mirror UpLimitT[2], [1] and
        /// [0], and down1 and down2 mirror DownLimitT[0] and [1]. btn_Save_Click compares the boxes
        /// against these to tell whether anything changed.
        /// </summary>
        private float up3;
        private float up2;
        private float up1;
        private float down2;
        private float down1;

        public FrmModify()
        {
            InitializeComponent();
            // The limit boxes share txt_KeyPress, so all of them get the same digit, sign and
            // separator filtering.
            txt_AlarmUp4.KeyPress += txt_KeyPress;
            txt_AlarmUp3.KeyPress += txt_KeyPress;
            txt_AlarmUp2.KeyPress += txt_KeyPress;
            txt_AlarmDown2.KeyPress += txt_KeyPress;
            txt_AlarmDown3.KeyPress += txt_KeyPress;
            txt_AlarmUp4.KeyPress += txt_KeyPress;
            button1.Parent = this;
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmModification_Load(object sender, EventArgs e)
        {
            Icon = Properties.Resources.DataRecord;
            // With no entry there is nothing to edit, so saving and the input panel are disabled
            // and the rest of loading is skipped.
            if (Communal.DicInformation.Count == 0)
            {
                btn_Save.Enabled = false; panel1.Enabled = false; return;
            }

            // Each unit label shows Communal.TemUnit in place of the designer's C.
            lb_TemUnit1.Text = Communal.TemUnit;
            lb_TemUnit2.Text = Communal.TemUnit;
            lb_TemUnit3.Text = Communal.TemUnit;
            lb_TemUnit4.Text = Communal.TemUnit;
            lb_TemUnit5.Text = Communal.TemUnit;
            // Cache the stored limits before any box is edited; txt_AlarmUp4 pairs with
            // UpLimitT[2], txt_AlarmUp3 with [1], txt_AlarmUp2 with [0], txt_AlarmDown2 with
            // DownLimitT[0] and txt_AlarmDown3 with DownLimitT[1].
            up3 = Communal.DicInformation[0].UpLimitT[2];
            up2 = Communal.DicInformation[0].UpLimitT[1];
            up1 = Communal.DicInformation[0].UpLimitT[0];
            down1 = Communal.DicInformation[0].DownLimitT[0];
            down2 = Communal.DicInformation[0].DownLimitT[1];
            // In multiple-alarm mode all five boxes stay editable.
            if (Communal.DicInformation[0].AlarmModeTText == Language.LNG_MultipleAlarm)
            {
                btn_Save.Enabled = true;
                panel1.Enabled = true;
                // When a limit holds 300 its value is still shown, but the matching _1 box is made
                // visible and disabled. The designer places that box at the same spot and leaves
                // it hidden, so it now sits over the input.
                if (Communal.DicInformation[0].UpLimitT[2] == 300)
                {
                    txt_AlarmUp4.Text = Communal.DicInformation[0].UpLimitT[2].ToString();
                    txt_AlarmUp4_1.Enabled = false; txt_AlarmUp4_1.Visible = true;
                }
                else { txt_AlarmUp4.Text = Communal.DicInformation[0].UpLimitT[2].ToString(); }

                if (Communal.DicInformation[0].UpLimitT[1] == 300)
                {
                    txt_AlarmUp3.Text = Communal.DicInformation[0].UpLimitT[1].ToString();
                    txt_AlarmUp3_1.Enabled = false; txt_AlarmUp3_1.Visible = true;
                }
                else { txt_AlarmUp3.Text = Communal.DicInformation[0].UpLimitT[1].ToString(); }

                txt_AlarmUp2.Text = Communal.DicInformation[0].UpLimitT[0].ToString();
                txt_AlarmDown2.Text = Communal.DicInformation[0].DownLimitT[0].ToString();
                // The lower side uses -300 for the same overlay treatment.
                if (Communal.DicInformation[0].DownLimitT[1] == -300)
                {
                    txt_AlarmDown3.Text = Communal.DicInformation[0].DownLimitT[1].ToString();
                    txt_AlarmDown3_1.Enabled = false; txt_AlarmDown3_1.Visible = true;
                }
                else { txt_AlarmDown3.Text = Communal.DicInformation[0].DownLimitT[1].ToString(); }

            }
            else if (Communal.DicInformation[0].AlarmModeTText == Language.LNG_SingleAlarm)
            {
                // Single-alarm mode uses only UpLimitT[0] and DownLimitT[0]; the other three boxes
                // are disabled and keep empty text.
                btn_Save.Enabled = true;
                panel1.Enabled = true;
                txt_AlarmUp4.Enabled = false;
                txt_AlarmUp3.Enabled = false;
                txt_AlarmDown3.Enabled = false;
                if (Communal.DicInformation[0].UpLimitT[0] == 300)
                {
                    txt_AlarmUp2.Text = Communal.DicInformation[0].UpLimitT[0].ToString();
                    txt_AlarmUp2_1.Enabled = false; txt_AlarmUp2_1.Visible = true;
                }
                else { txt_AlarmUp2.Text = Communal.DicInformation[0].UpLimitT[0].ToString(); }

                if (Communal.DicInformation[0].DownLimitT[0] == -300)
                {
                    txt_AlarmDown2.Text = Communal.DicInformation[0].DownLimitT[0].ToString();
                    txt_AlarmDown2_1.Enabled = false; txt_AlarmDown2_1.Visible = true;
                }
                else { txt_AlarmDown2.Text = Communal.DicInformation[0].DownLimitT[0].ToString(); }
            }
            else { btn_Save.Enabled = false; panel1.Enabled = false; return; }
        }

        /// <summary>信息修改保存</summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // The branch follows the entry's mode text at save time, mirroring the choice made
                // in FrmModification_Load.
                if (Communal.DicInformation[0].AlarmModeTText == Language.LNG_MultipleAlarm)
                {
                    // Nothing is validated or written unless at least one parsed box differs from
                    // its cached value; an unchanged form shows LNG_AlarmMessage instead. Text
                    // that does not parse, such as an empty box, throws here and ends in the catch
                    // below.
                    if (Convert.ToSingle(txt_AlarmUp4.Text.Trim()) != up3 || Convert.ToSingle(txt_AlarmUp3.Text.Trim()) != up2 ||
                        Convert.ToSingle(txt_AlarmUp2.Text.Trim()) != up1 || Convert.ToSingle(txt_AlarmDown2.Text.Trim()) != down1 ||
                        Convert.ToSingle(txt_AlarmDown3.Text.Trim()) != down2)
                    {
                        // A failed check has already shown its message and selected the box, so
                        // the handler just returns and the form stays open.
                        if (!alarmTLegitimacyMultiple(txt_AlarmUp4, txt_AlarmUp3, txt_AlarmUp2, txt_AlarmDown2, txt_AlarmDown3)){ return; }

                        // Each value is cut to one decimal by Adecimal before it replaces the
                        // stored limit.
                        Communal.DicInformation[0].UpLimitT[2] = Adecimal(txt_AlarmUp4.Text.Trim());
                        Communal.DicInformation[0].UpLimitT[1] = Adecimal(txt_AlarmUp3.Text.Trim());
                        Communal.DicInformation[0].UpLimitT[0] = Adecimal(txt_AlarmUp2.Text.Trim());
                        Communal.DicInformation[0].DownLimitT[0] = Adecimal(txt_AlarmDown2.Text.Trim());
                        Communal.DicInformation[0].DownLimitT[1] = Adecimal(txt_AlarmDown3.Text.Trim());
                    }
                    else { MessageBox.Show(Language.LNG_AlarmMessage); return; }
                }
                else if (Communal.DicInformation[0].AlarmModeTText == Language.LNG_SingleAlarm)
                {
                    // Only the two single-mode boxes are compared and validated.
                    if (Convert.ToSingle(txt_AlarmUp2.Text.Trim()) != up1 || Convert.ToSingle(txt_AlarmDown2.Text.Trim()) != down1)
                    {
                        if (!alarmTLegitimacySingle(txt_AlarmUp2, txt_AlarmDown2)){return;}

                        Communal.DicInformation[0].UpLimitT[0] = Adecimal(txt_AlarmUp2.Text.Trim());
                        Communal.DicInformation[0].DownLimitT[0] = Adecimal(txt_AlarmDown2.Text.Trim());
                    }
                    else { MessageBox.Show(Language.LNG_AlarmMessage); return; }
                }
                else { return; }
                // After the new limits are stored, ComputePar runs on the entry's RecordDT and
                // nowWork is set to the modify marker. Only then are subscribers notified and the
                // form closed, so listeners run after ComputePar has been given the new limits.
                Communal.DicInformation[0].ComputePar(Communal.DicInformation[0].RecordDT);
                Communal.nowWork = Language.LNG_Modify;
                eventAlarmModify();
                Close();
            }
            catch (Exception) { MessageBox.Show("Error"); }
        }

        /// <summary>
        /// 保存时温度转换为1位小数
        /// </summary>
        /// <param name="V">转换之前的温度</param>
        /// <returns>转换完成之后的温度</returns>
        private float Adecimal(string V)
        {
            try
            {
                // Truncates toward zero rather than rounding: 25.37 becomes 253.7, then 253, then
                // 25.3, and -5.36 becomes -53.6, then -53, then -5.3. On a parse failure the
                // exception text is shown and 0 is returned, which the caller stores as the limit.
                Double T = Convert.ToDouble(V);
                T = T * 10;
                T = Math.Truncate(T);
                T = T / 10;
                return Convert.ToSingle(T);
            }
            catch (Exception ex) { MessageBox.Show("Modify Error!" + ex); return 0; }
        }

        /// <summary>文本框输入事件</summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox TXT = sender as TextBox;
            // Digits 0-9 (codes 48 to 57) and backspace (8) always pass; every other key is
            // blocked unless a case below reopens it.
            if ((e.KeyChar > 47 && e.KeyChar < 58) || e.KeyChar == 8) { return; }
            e.Handled = true;
            switch (e.KeyChar)
            {
                case (char)45:
                    // A minus is accepted only with the caret at the start and when the text does
                    // not already begin with one, so -12 can be typed but 1-2 cannot.
                    if (TXT.SelectionStart == 0 && !(TXT.Text.StartsWith("-"))) { e.Handled = false; } break;
                case (char)46:
                    // A point is accepted once, after text other than empty or a lone minus, and
                    // only when the current culture's decimal separator is a point. So 12 can
                    // become 12., but - or 12.5 cannot take another.
                    if (TXT.Text != string.Empty && TXT.Text != "-" && !(TXT.Text.Contains(".")) && System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".") { e.Handled = false; } break;
                case (char)48:
                    if (TXT.Text == "0" && TXT.Text == "-0") { e.Handled = true; } break;
                case (char)44:
                    // A comma follows the same rule for cultures whose decimal separator is a
                    // comma, and is refused if a point or comma is already present.
                    if (TXT.Text != string.Empty && TXT.Text != "-" && !(TXT.Text.Contains(".")) && !(TXT.Text.Contains(",")) && System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                    { e.Handled = false; } break;
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void button1_Click(object sender, EventArgs e) { Close(); }

        /// <summary>
        /// 单点温度报警判定
        /// </summary>
        private bool alarmTLegitimacySingle(TextBox AlarmUp, TextBox AlarmDown)
        {
            // When neither box holds its 300 or -300 value, the upper limit must be strictly above
            // the lower; 20 over 20 fails here.
            if (AlarmUp.Text.Trim() != "300" && AlarmDown.Text.Trim() != "-300")
            {
                if (Convert.ToSingle(AlarmUp.Text) - Convert.ToSingle(AlarmDown.Text) <= 0)
                {
                    MessageBox.Show(Language.LNG_Temperature + " " + Language.LNG_LimitError);
                    AlarmUp.Select(); AlarmUp.SelectAll(); return false;
                }
            }
            // The checks then run in order and stop at the first failure: empty upper, empty
            // lower, upper above Communal.MaxT, lower below Communal.MinT. The range tests are
            // skipped for a box holding 300 or -300.
            if (AlarmUp.Text == string.Empty) { MessageBox.Show(Language.LNG_AlarmUpperLimit); AlarmUp.Focus(); return false; }
            else if (AlarmDown.Text == string.Empty) { MessageBox.Show(Language.LNG_AlarmLowerLimit); AlarmDown.Focus(); return false; }
            else if (AlarmUp.Text.Trim() != "300" && Convert.ToSingle(AlarmUp.Text) > Communal.MaxT)
            {
                MessageBox.Show(Language.LNG_Temperature + Language.LNG_LimitMax + Communal.MaxT);
                AlarmUp.Select(); AlarmUp.SelectAll(); return false;
            }
            else if (AlarmDown.Text.Trim() != "-300" && Convert.ToSingle(AlarmDown.Text) < Communal.MinT)
            {
                MessageBox.Show(Language.LNG_Temperature + Language.LNG_LimitMin+Communal.MinT);
                AlarmDown.Select(); AlarmDown.SelectAll(); return false;
            }
            else
            {

                // Limits also need a gap of at least 1: 30 over 29.5 gives 0.5 and is refused with
                // LNG_AlarmInterval.
                if (AlarmUp.Text.Trim() != "300" && AlarmDown.Text.Trim() != "-300")
                {
                    if (Math.Abs(Convert.ToSingle(AlarmUp.Text) - Convert.ToSingle(AlarmDown.Text))< 1)
                    {
                        MessageBox.Show(Language.LNG_AlarmInterval);
                        AlarmUp.Select();
                        return false;
                    }
                }

                return true;
            }
        }
        /// <summary>
        /// 双温度报警判定
        /// </summary>
        private bool alarmTLegitimacyMultiple(TextBox AlarmUp3, TextBox AlarmUp2, TextBox AlarmUp1, TextBox AlarmDown1, TextBox AlarmDown2)
        {
            // The expected order from top to bottom is AlarmUp3, AlarmUp2, AlarmUp1, AlarmDown1,
            // AlarmDown2, and the form passes txt_AlarmUp4 as AlarmUp3 and so on. All five boxes
            // must be non-empty before any is parsed.
            if (AlarmUp3.Text == string.Empty) { MessageBox.Show(Language.LNG_AlarmUpperLimit); AlarmUp3.Focus(); return false; }
            else if (AlarmUp2.Text == string.Empty) { MessageBox.Show(Language.LNG_AlarmLowerLimit); AlarmUp2.Focus(); return false; }
            else if (AlarmUp1.Text == string.Empty) { MessageBox.Show(Language.LNG_AlarmUpperLimit); AlarmUp1.Focus(); return false; }
            else if (AlarmDown1.Text == string.Empty) { MessageBox.Show(Language.LNG_AlarmLowerLimit); AlarmDown1.Focus(); return false; }
            else if (AlarmDown2.Text == string.Empty) { MessageBox.Show(Language.LNG_AlarmLowerLimit); AlarmDown2.Focus(); return false; }

            else if (Convert.ToSingle(AlarmUp1.Text) - Convert.ToSingle(AlarmDown1.Text) <= 0)
            { MessageBox.Show(Language.LNG_Temperature + " " + Language.LNG_LimitError); AlarmUp1.Select(); AlarmUp1.SelectAll(); return false; }
            else if (AlarmDown2.Text.Trim() != "-300" && Convert.ToSingle(AlarmDown1.Text) - Convert.ToSingle(AlarmDown2.Text) <= 0)
            { MessageBox.Show(Language.LNG_Temperature + " " + Language.LNG_LimitError); AlarmDown1.Select(); AlarmDown1.SelectAll(); return false; }
            else if (AlarmUp2.Text.Trim() != "-300" && Convert.ToSingle(AlarmUp2.Text) - Convert.ToSingle(AlarmUp1.Text) <= 0)
            { MessageBox.Show(Language.LNG_Temperature + " " + Language.LNG_LimitError); AlarmUp2.Select(); AlarmUp2.SelectAll(); return false; }

            else if (AlarmUp3.Text != "300" && Convert.ToSingle(AlarmUp3.Text) > Communal.MaxT)
            { MessageBox.Show(Language.LNG_Temperature + Language.LNG_LimitMax + Communal.MaxT); AlarmUp3.Select(); AlarmUp3.SelectAll(); return false; }
            else if (AlarmUp2.Text.Trim() != "300" && Convert.ToSingle(AlarmUp2.Text) > Communal.MaxT)
            { MessageBox.Show(Language.LNG_Temperature + Language.LNG_LimitMax + Communal.MaxT); AlarmUp2.Select(); AlarmUp2.SelectAll(); return false; }
            else
            {
                // Here AlarmUp3 must lie above AlarmUp2 unless either holds 300. By this point the
                // earlier checks have compared AlarmUp1 with its neighbours and tested AlarmUp3
                // and AlarmUp2 against Communal.MaxT.
                if (AlarmUp3.Text != "300" && AlarmUp2.Text != "300")
                {
                    if (Convert.ToSingle(AlarmUp3.Text) - Convert.ToSingle(AlarmUp2.Text) <= 0)
                    { MessageBox.Show(Language.LNG_Temperature + " " + Language.LNG_LimitError); AlarmUp3.Select(); AlarmUp3.SelectAll(); return false; }
                }
                // AlarmUp1, AlarmDown1 and AlarmDown2 get their range checks here; AlarmDown2 is
                // exempt when it holds -300.
                if (Convert.ToSingle(AlarmUp1.Text) > Communal.MaxT)
                {
                    MessageBox.Show(Language.LNG_Temperature + Language.LNG_LimitMax + Communal.MaxT);
                    AlarmUp1.Select(); AlarmUp1.SelectAll(); return false;
                }
                else if (Convert.ToSingle(AlarmDown1.Text) < Communal.MinT)
                {
                    MessageBox.Show(Language.LNG_Temperature + Language.LNG_LimitMin+Communal.MinT);
                    AlarmDown1.Select(); AlarmDown1.SelectAll(); return false;
                }
                else if (AlarmDown2.Text != "-300" && Convert.ToSingle(AlarmDown2.Text) < Communal.MinT)
                {
                    MessageBox.Show(Language.LNG_Temperature + Language.LNG_LimitMin + Communal.MinT);
                    AlarmDown2.Select(); AlarmDown2.SelectAll(); return false;
                }
                else
                {

                    // Finally each adjacent pair must be at least 1 apart, skipping pairs that
                    // involve a 300 or -300 box. For example, 40, 35, 30, 10, 5 passes, while 30.5
                    // above 30 is refused.
                    if (AlarmUp3.Text.Trim() != "300" && AlarmUp2.Text.Trim() != "300")
                    {
                        if (Math.Abs(Convert.ToSingle(AlarmUp3.Text) - Convert.ToSingle(AlarmUp2.Text)) < 1)
                        {
                            MessageBox.Show(Language.LNG_AlarmInterval);
                            AlarmUp3.Select();
                            return false;
                        }
                    }

                    if (AlarmUp2.Text.Trim() != "300" && Math.Abs(Convert.ToSingle(AlarmUp2.Text) - Convert.ToSingle(AlarmUp1.Text)) < 1)
                    {
                        MessageBox.Show(Language.LNG_AlarmInterval);
                        AlarmUp2.Select();
                        return false;
                    }
                    if (Math.Abs(Convert.ToSingle(AlarmUp1.Text) - Convert.ToSingle(AlarmDown1.Text)) < 1)
                    {
                        MessageBox.Show(Language.LNG_AlarmInterval);
                        AlarmUp1.Select();
                        return false;
                    }
                    if (AlarmDown2.Text.Trim() != "-300" && Math.Abs(Convert.ToSingle(AlarmDown1.Text) - Convert.ToSingle(AlarmDown2.Text)) < 1)
                    {
                        MessageBox.Show(Language.LNG_AlarmInterval);
                        AlarmDown1.Select();
                        return false;
                    }
                }
       
                // Reaching here means every check passed.
                return true;
            }
               

        }

        /// <summary>
        /// Closes the form without saving, like button1_Click.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e) { Close(); }
    }
}
