/*
 * Checks how Information counts readings past its alarm limits. Property lays out a connection
 * reply holding five limits in tenths of a degree, and Readings fills a record table. Each test
 * passes both to the constructor, calls ComputePar and reads UpAlarmCount and DownAlarmCount.
 */
using System.Data;
using Xunit;

namespace RC.Tests
{
    public class InformationTests
    {
        /// <summary>A connection reply: mode byte, then High1, High2, High3, Low1, Low2 in tenths of a degree.</summary>
        internal static byte[] Property(byte mode, params short[] tenths)
        {
            byte[] p = new byte[16];
            p[0] = 0xCC; p[1] = 7; p[2] = 0x06; p[4] = mode;
            for (int i = 0; i < 5; i++)
            {
                // Each limit takes two bytes, high byte first, so 300 becomes 0x01, 0x2C and -10
                // becomes 0xFF, 0xF6. tenths must hold five values.
                p[5 + 2 * i] = (byte)(tenths[i] >> 8);
                p[6 + 2 * i] = (byte)tenths[i];
            }
            return p;
        }

        internal static DataTable Readings(params object[] temps)
        {
            DataTable dt = Comm.CreateTable();
            // Each value goes in the third column; the other cells get null, the current time and
            // false.
            foreach (object t in temps) dt.Rows.Add(null, System.DateTime.Now, t, null, false, false, false);
            return dt;
        }

        [Fact]
        public void MultipleModeCountsEveryLimitButTheNoLimitValues()
        {
            // High1 30, High2 none (300), High3 50, Low1 -1, Low2 none (-300); a reading at 30 is not above 30.
            DataTable dt = Readings(35f, 55f, 30f, -5f, System.DBNull.Value, 350f, -350f);
            Information inf = new Information(Property(2, 300, 3000, 500, -10, -3000), dt);
            inf.ComputePar(dt);
            Assert.Equal(new[] { 3, 0, 2 }, inf.UpAlarmCount);
            Assert.Equal(new[] { 2, 0 }, inf.DownAlarmCount);
        }

        [Fact]
        public void SingleModeCountsOnlyTheFirstLimits()
        {
            DataTable dt = Readings(35f, -20f, System.DBNull.Value);
            // The limits are 30, 10, 10, -10 and -10. The reading 35 is above every high and -20
            // is below every low. Mode 1 still counts only against High1 and Low1, and the null
            // reading counts nowhere.
            Information inf = new Information(Property(1, 300, 100, 100, -100, -100), dt);
            inf.ComputePar(dt);
            Assert.Equal(new[] { 1, 0, 0 }, inf.UpAlarmCount);
            Assert.Equal(new[] { 1, 0 }, inf.DownAlarmCount);
        }
    }
}
