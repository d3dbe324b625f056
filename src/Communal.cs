/*
 * Shared static state for the forms: the save path and whether its window should show, records
 * keyed by number (FrmMain keeps the connected logger under key 0), the temperature unit and
 * range, and the current operation text that the alarm display puts first.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace RC
{
    /// <summary>反馈窗口返回主界面</summary>
    public delegate void DelReturn1();
    /// <summary>报警值修改完成</summary>
    public delegate void AlarmModify();

    /// <summary>
    /// 公共变量
    /// </summary>
    public static class Communal
    {
        public static bool showSavePathFrm = true; //是否显示保存路径窗口
        public static string savePath; //保存路径
        public static Dictionary<int, Information> DicInformation = new Dictionary<int, Information>(); //记录信息
        public static string TemUnit = "°C"; //温度单位
        public static float MaxT = 85f; //最高温度
        public static float MinT = -40f; //最低温度
        public static string nowWork; //当前操作

        /// <summary>
        /// 写程序状态到程序目录下的 state.txt
        /// </summary>
        public static void writeTxt(string text)
        {
            // Overwrites state.txt whole on each call.
            File.WriteAllText(Path.Combine(Application.StartupPath, "state.txt"), text);
        }
    }
}
