/*
 * Decodes a logger's alarm mode and five alarm limits from its property reply, then counts how
 * many readings of a table lie beyond each limit that the mode enables.
 */
using System;
using System.Data;

namespace RC
{
    /// <summary>
    /// 记录信息：报警方式、报警上下限及报警次数
    /// </summary>
    public class Information
    {
        public string AlarmModeTText = string.Empty; //报警方式
        public float[] UpLimitT = new float[3]; //温度上限
        public float[] DownLimitT = new float[2]; //温度下限
        public int[] UpAlarmCount = new int[3]; //超上限次数
        public int[] DownAlarmCount = new int[2]; //超下限次数
        public DataTable RecordDT; //记录数据

        /// <summary>
        /// 由记录仪属性创建
        /// </summary>
        /// <param name="property">属性应答：第4字节报警方式，第5-14字节五个温度限（0.1度，高字节在前）</param>
        /// <param name="recordDT">记录数据表</param>
        public Information(byte[] property, DataTable recordDT)
        {
            RecordDT = recordDT;
            // Any other byte leaves the text empty, and ComputePar then counts nothing.
            if (property[4] == 1) { AlarmModeTText = Language.LNG_SingleAlarm; }
            else if (property[4] == 2) { AlarmModeTText = Language.LNG_MultipleAlarm; }
            for (int i = 0; i < 5; i++)
            {
                // Signed 16-bit, high byte first, in tenths: 0x01,0x2C gives 300, i.e. 30.0, and
                // 0xFF,0x38 gives -200, i.e. -20.0. Step i reads bytes 5+2i and 6+2i.
                float t = (short)(property[5 + 2 * i] << 8 | property[6 + 2 * i]) / 10f;
                if (i < 3) { UpLimitT[i] = t; } else { DownLimitT[i - 3] = t; }
            }
        }

        /// <summary>
        /// 计算报警次数：300 / -300 为不报警
        /// </summary>
        public void ComputePar(DataTable dt)
        {
            UpAlarmCount = new int[3];
            DownAlarmCount = new int[2];
            int ups = 0, downs = 0;
            // Single mode checks only UpLimitT[0] and DownLimitT[0].
            if (AlarmModeTText == Language.LNG_SingleAlarm) { ups = 1; downs = 1; }
            else if (AlarmModeTText == Language.LNG_MultipleAlarm) { ups = 3; downs = 2; }
            foreach (DataRow row in dt.Rows)
            {
                // Empty cells are skipped.
                if (row["Temp"] == DBNull.Value) { continue; }
                float t = Convert.ToSingle(row["Temp"]);
                for (int i = 0; i < ups; i++)
                {
                    // A limit of 300 is skipped. The test is strict, so a reading equal to the
                    // limit is not counted.
                    if (UpLimitT[i] != 300 && t > UpLimitT[i]) { UpAlarmCount[i]++; }
                }
                for (int i = 0; i < downs; i++)
                {
                    if (DownLimitT[i] != -300 && t < DownLimitT[i]) { DownAlarmCount[i]++; }
                }
            }
        }
    }
}
