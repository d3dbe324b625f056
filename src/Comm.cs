/*
 * Talks to a data logger over a serial port using short framed commands, then waits for each
 * matching reply. Every sender follows the same steps. It sets the static task code, clears the
 * shared receive buffer, opens the port and writes a frame whose last byte is the low 8 bits of
 * the sum of the bytes before it. It then sleeps so that sp1_DataReceived, running on the port's
 * event thread, can check the reply and set that task's static flag. The sender retries until the
 * flag is set or its attempts run out, then closes the port. Connection must succeed first,
 * because later commands send property[1], taken from the stored connection reply.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Data;
using System.Collections.Generic;
namespace RC
{
    class Comm
    {
        /// <summary>
        /// Shared by every Comm instance. Senders clear it before each frame, and the receive
        /// handler appends to it and clears it once a full reply length has arrived.
        /// </summary>
        static List<byte> buffer = new List<byte>(4096);
        private SerialPort sp1;
        public static hid usbHid; //定义hid
        public static int datapacket = 100;//默认一百个数据包
        public static bool isFrmdataShow = false, bpro = false, bdata = false;
        /// <summary>
        /// Running total of bytes read by the receive handler for this instance; nothing here
        /// resets it.
        /// </summary>
        long received_count = 0;//接收计数
        public Comm(SerialPort sport)
        {
            sp1 = sport;
            // Replies are handled on the port's event thread, not the caller's, which is why the
            // senders can sleep and then read a flag.
            sp1.DataReceived += new SerialDataReceivedEventHandler(sp1_DataReceived);
        }
        public static bool IsHands; //握手
        /// <summary>
        /// Picks the expected reply command and length in sp1_DataReceived; codes with no case
        /// there (3 and 7) make the handler ignore input, and codes 8 and 9 are used by SetId and
        /// stopLogger.
        /// </summary>
        public static int task; //任务  1为握手  2为通讯 3为FLASH 4 校时 5 注册基本信息 6 上载数据 7下载数据
        public static string ComName; //串口名

        public static bool isconnection;

        /// <summary>
        /// Holds the last valid 16-byte connection reply; byte 1 is the device number that every
        /// later command copies into its frame.
        /// </summary>
        public static byte[] property; //存储属性

        public static bool StopRecord; //停止记录
        public static bool SetClock;//设置时钟
        public static bool AutoClock;//自动校时
        public static bool IsClock;//是否校时成功
        public static bool IsId;//是否设置ID成功
        public static bool IsUser;//是否注册记录仪信息 
        public static bool IsParameter;//是否读取记录仪参数
        public static bool IsDataSum;//是否上传总数据成功
        public static int dataPacketSum;//总数据包数
        public static int singular;//奇偶
        public static bool[] upsucess; //上传数据时是否做过
        public static bool upstop; //上传中停止
        public static int upPacketNow = 0; //当前上传到第几包数据 

        public static DateTime StartTime; //开始上传时间
        public static int dataSum;//上传数据总数

        public static DataTable TemporaryDT;//上传中存储数据的临时数据表

        private int dataLen;
        public Thread mythread;
        private int nowlen;
        public DateTime startTime; //上传开始时间
        public DateTime st;
        private StringBuilder Builder = new StringBuilder();

        private delegate void SetValue(int nowvalue, int total1, int total2);
        private delegate void dfrm(DataTable t1);
        /// <summary>
        /// Sends the fixed handshake frame up to three times, 500 ms apart, and returns whether the
        /// receive handler set IsHands. Any exception, such as the port failing to open, lands in
        /// the outer catch and returns false with no message.
        /// </summary>
        public bool ShakeHands()
        {
            try
            {
                IsHands = false;
                byte[] inbuf = new byte[5];
                for (int a = 1; a < 4; a++)
                {
                    if (IsHands)
                    {
                        break;
                    }
                    else
                    {
                        task = 1;
                        buffer.Clear();
                        if (!sp1.IsOpen)
                        {
                            sp1.Open();
                        }
                        inbuf[0] = 0xCC;//起始
                        inbuf[1] = 0x00;//任务号
                        inbuf[2] = 0x0A;//设备号
                        inbuf[3] = 0x00;//时间高
                        // This fixed checksum follows the same rule as the computed ones: 0xCC +
                        // 0x00 + 0x0A + 0x00 = 0xD6.
                        inbuf[4] = 0xD6;//校验
                        // DTR is driven low and then high before each write; every sender repeats
                        // this pulse.
                        sp1.DtrEnable = false;

                        sp1.DtrEnable = true;
                        sp1.Write(inbuf, 0, 5);   //写数据                         
                        // The flag is only checked at the top of the next pass, so the reply must
                        // arrive within this pause; after the third pause, the test below the loop
                        // decides.
                        System.Threading.Thread.Sleep(500);
                    }
                }
                if (IsHands == true)
                {
                    try
                    {
                        if (sp1.IsOpen)
                            sp1.Close();//关闭串口
                    }
                    catch (Exception)
                    { }
                    return true;
                }
                else
                {
                    // MessageBox.Show blocks until dismissed, so the port stays open until the
                    // user closes the message.
                    MessageBox.Show(Language.LNG_ConncetionFaild);

                    try
                    {
                        if (sp1.IsOpen)
                            sp1.Close();//关闭串口
                    }
                    catch (Exception)
                    { }
                    return false;
                }
            }
            catch (Exception)
            {
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return false;
            }
        }
        int oldOrNewRC4 = 0;
        /// <summary>
        /// Requests the device's properties up to three times; a 16-byte reply with command 0x06
        /// and a valid checksum is stored in property. Unlike ShakeHands there is no outer try, so
        /// an exception from Open reaches the caller.
        /// </summary>
        public bool Connection()
        {
            // Zeroes the old reply in place. If every attempt fails, property keeps its length but
            // holds only zeros, and later commands would send device number 0.
            if (property != null && property.Length > 0)
            {
                for (int i = 0; i <= property.Length - 1; i++)
                {
                    property[i] = 0;
                }
            }
            isconnection = false;
            for (int a = 1; a < 4; a++)
            {
                oldOrNewRC4 = a;
                if (isconnection)
                {
                    break;
                }
                else
                {
                    // The task is set before the buffer is cleared and the frame is written, so
                    // bytes that arrive afterwards are judged as a connection reply.
                    task = 2;
                    buffer.Clear();
                    if (!sp1.IsOpen)
                    {
                        sp1.Open();
                    }
                    byte[] inbuf = new byte[5];
                    int j = 0;
                    inbuf[0] = 0xCC;

                    inbuf[1] = 0x00;
                    inbuf[2] = 0x06;//设备号
                    inbuf[3] = 0x00;
                    sp1.DtrEnable = false;
                    // inbuf[4] is still 0 here, so the sum covers only the first four bytes: 0xCC
                    // + 0x06 = 0xD2, which becomes the checksum.
                    for (int i = 0; i < inbuf.Length; i++)
                    {
                        j = j + inbuf[i];
                    }
                    j = j & 0x00FF;
                    inbuf[4] = (byte)j;
                    sp1.DtrEnable = true;
                    sp1.DiscardOutBuffer();
                    // A threshold of 1 raises DataReceived as bytes arrive; partial replies
                    // accumulate in buffer until the expected length is reached.
                    sp1.ReceivedBytesThreshold = 1;
                    // Drops stale bytes in the driver so they are not read in front of this reply.
                    sp1.DiscardInBuffer();
                    sp1.Write(inbuf, 0, 5);
                    // Sleeping blocks the calling thread, for up to 1.5 s over the three attempts;
                    // the reply is still processed meanwhile on the event thread.
                    System.Threading.Thread.Sleep(500);
                }
            }
            if (isconnection == true)
            {
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return true;
            }
            else
            {
                MessageBox.Show(Language.LNG_ConncetionFaild);

                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return false;

            }
        }

        /// <summary>
        /// Sends the PC's current local time to the logger in up to four attempts, 500 ms apart.
        /// Only success shows a message; failure returns false silently. property must already hold
        /// a connection reply, or indexing it throws.
        /// </summary>
        public bool WriteClock()
        {
            IsClock = false;
            task = 4;
            for (int a = 0; a < 4; a++)
            {
                if (IsClock)
                {
                    break;
                }
                else
                {
                    buffer.Clear();
                    if (!sp1.IsOpen)
                    {
                        sp1.Open();
                    }
                    byte[] inbuf = new byte[12];
                    int j = 0;
                    DateTime now = DateTime.Now;

                    inbuf[0] = 0x33;//起始
                    inbuf[1] = property[1];//设备号
                    inbuf[2] = 0x07;//时间低
                    inbuf[3] = 0x00;//时间高
                    // The year is split into two bytes, high byte first; month, day, hour, minute
                    // and second each fit in one byte.
                    inbuf[4] = (byte)(now.Year / 256);
                    inbuf[5] = (byte)(now.Year % 256);
                    inbuf[6] = (byte)(now.Month);
                    inbuf[7] = (byte)(now.Day);
                    inbuf[8] = (byte)(now.Hour);
                    inbuf[9] = (byte)(now.Minute);
                    inbuf[10] = (byte)(now.Second);
                    sp1.DtrEnable = false;
                    // Byte 11 is still 0 during the sum, so the checksum covers bytes 0 to 10.
                    for (int i = 0; i < inbuf.Length; i++)
                    {
                        j = j + inbuf[i];
                    }
                    j = j & 0x00FF;
                    inbuf[11] = (byte)j;
                    sp1.DtrEnable = true;
                    sp1.DiscardOutBuffer();//清空发送缓冲区
                    sp1.ReceivedBytesThreshold = 1;
                    sp1.DiscardInBuffer();//清空读缓冲区
                    sp1.Write(inbuf, 0, 12);//写数据 
                    System.Threading.Thread.Sleep(500);
                }
            }
            if (IsClock == true)
            {
                MessageBox.Show(Language.LNG_ClockSuccess);
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }

                return true;

            }
            else
            {

                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return false;
            }
        }

        /// <summary>
        /// Writes an ID string of up to 10 bytes to the logger, in up to four attempts with a 1000
        /// ms wait each, twice the pause the other commands use.
        /// </summary>
        public bool SetId(string userid)
        {
            IsId = false;
            task = 8;
            for (int a = 0; a < 4; a++)
            {
                if (IsId)
                {
                    break;
                }
                else
                {
                    buffer.Clear();
                    if (!sp1.IsOpen)
                    {
                        sp1.Open();//开启串口
                    }
                    byte[] inbuf = new byte[15];
                    int j = 0;

                    inbuf[0] = 0x33;//起始
                    inbuf[1] = property[1];//设备号
                    // Command 11 (0x0B) is the byte sp1_DataReceived expects back at reply[2]
                    // under task 8.
                    inbuf[2] = 11;//时间低
                    inbuf[3] = 0x00;//时间高

                    // Encoding 0 is the system default code page, so the byte count depends on the
                    // characters. Bytes beyond 10 are dropped, which can cut a multi-byte
                    // character in half, and unused slots stay 0.
                    byte[] b = System.Text.Encoding.GetEncoding(0).GetBytes(userid);
                    for (int i = 0; i < b.Length && i < 10; i++)
                    {
                        inbuf[i + 4] = b[i];
                    }
                    sp1.DtrEnable = false;

                    for (int i = 0; i < inbuf.Length; i++)
                    {
                        j = j + inbuf[i];
                    }
                    j = j & 0x00FF;
                    inbuf[14] = (byte)j;
                    sp1.DtrEnable = true;
                    sp1.DiscardOutBuffer();//清空发送缓冲区
                    sp1.ReceivedBytesThreshold = 1;
                    sp1.DiscardInBuffer();//清空读缓冲区
                    sp1.Write(inbuf, 0, 15);//写数据 
                    System.Threading.Thread.Sleep(1000);
                }
            }
            if (IsId == true)
            {
                MessageBox.Show(Language.LNG_IDSetSuccess);
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return true;
            }
            else
            {
                MessageBox.Show(Language.LNG_IDSetFailed);
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return false;
            }
        }
        /// <summary>
        /// Same exchange as SetId with a 105-byte frame: command 9, up to 100 bytes of user text in
        /// bytes 4 to 103, and the checksum in byte 104. Shorter text leaves zero padding, which
        /// adds nothing to the sum.
        /// </summary>
        public bool SetUser(string strUser)
        {
            IsUser = false;
            task = 5;
            for (int a = 0; a < 4; a++)
            {
                if (IsUser)
                {
                    break;
                }
                else
                {
                    buffer.Clear();
                    if (!sp1.IsOpen)
                    {
                        sp1.Open();//开启串口
                    }
                    byte[] inbuf = new byte[105];
                    int j = 0;
                    inbuf[0] = 0x33;//起始
                    inbuf[1] = property[1];//设备号
                    inbuf[2] = 9;//时间低
                    inbuf[3] = 0x00;//时间高
                    byte[] b = System.Text.Encoding.GetEncoding(0).GetBytes(strUser);
                    for (int i = 0; i < b.Length && i < 100; i++)
                    {
                        inbuf[i + 4] = b[i];
                    }
                    sp1.DtrEnable = false;

                    for (int i = 0; i < inbuf.Length; i++)
                    {
                        j = j + inbuf[i];
                    }
                    j = j & 0x00FF;
                    inbuf[104] = (byte)j;
                    sp1.DtrEnable = true;
                    sp1.DiscardOutBuffer();//清空发送缓冲区
                    sp1.ReceivedBytesThreshold = 1;
                    sp1.DiscardInBuffer();//清空读缓冲区
                    sp1.Write(inbuf, 0, 105);//写数据 
                    System.Threading.Thread.Sleep(500);
                }
            }
            if (IsUser == true)
            {
                MessageBox.Show(Language.LNG_InformationSuccess);
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return true;

            }
            else
            {
                MessageBox.Show(Language.LNG_SetUserFailed);
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return false;
            }
        }
        /// <summary>
        /// Sends the bare stop command 0x08 with no payload, in up to four attempts; a valid reply
        /// sets StopRecord under task 9.
        /// </summary>
        public bool stopLogger()
        {
            StopRecord = false;
            task = 9;
            for (int a = 0; a < 4; a++)
            {
                if (StopRecord)
                {
                    break;
                }
                else
                {
                    buffer.Clear();
                    if (!sp1.IsOpen)
                    {
                        sp1.Open();//开启串口
                    }
                    byte[] inbuf = new byte[5];
                    int j = 0;

                    inbuf[0] = 0x33;//起始
                    inbuf[1] = property[1];//设备号
                    inbuf[2] = 0x08;//时间低
                    inbuf[3] = 0x00;//时间高
                    sp1.DtrEnable = false;
                    for (int i = 0; i < inbuf.Length; i++)
                    {
                        j = j + inbuf[i];
                    }
                    j = j & 0x00FF;
                    inbuf[4] = (byte)j;
                    sp1.DtrEnable = true;
                    sp1.DiscardOutBuffer();//清空发送缓冲区
                    sp1.ReceivedBytesThreshold = 1;
                    sp1.DiscardInBuffer();//清空读缓冲区
                    sp1.Write(inbuf, 0, 5);//写数据 
                    System.Threading.Thread.Sleep(500);
                }
            }
            if (StopRecord == true)
            {
                MessageBox.Show(Language.LNG_StopSuccess);
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return true;
            }
            else
            {
                MessageBox.Show(Language.LNG_StopFailed);
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return false;
            }
        }
        /// <summary>
        /// Asks for the number of stored readings; on success, dataSum holds the count from the
        /// reply. TemporaryDT must already exist, for example from CreateTable, and is emptied
        /// first so the new upload starts with no rows.
        /// </summary>
        public bool uprequest()
        {
            IsDataSum = false;
            if (TemporaryDT.Rows.Count > 0)
                TemporaryDT.Clear();
            for (int a = 1; a < 4; a++)
            {
                if (IsDataSum)
                {
                    break;
                }
                else
                {
                    task = 6;
                    buffer.Clear();
                    if (!sp1.IsOpen)
                    {
                        sp1.Open();//开启串口
                    }
                    byte[] inbuf = new byte[5];
                    int j = 0;

                    inbuf[0] = 0x33;//起始
                    inbuf[1] = property[1];//设备号
                    inbuf[2] = 0x01;//时间低
                    inbuf[3] = 0x00;//时间高
                    sp1.DtrEnable = false;
                    for (int i = 0; i < inbuf.Length; i++)
                    {
                        j = j + inbuf[i];
                    }
                    j = j & 0x00FF;
                    inbuf[4] = (byte)j;
                    sp1.DtrEnable = true;
                    sp1.DiscardOutBuffer();//清空发送缓冲区
                    sp1.ReceivedBytesThreshold = 1;
                    sp1.DiscardInBuffer();//清空读缓冲区
                    sp1.Write(inbuf, 0, 5);//写数据 
                    System.Threading.Thread.Sleep(500);
                }
            }
            if (IsDataSum == true)
            {
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return true;

            }
            else
            {
                MessageBox.Show(Language.LNG_UploadFaild);
                try
                {
                    if (sp1.IsOpen)
                        sp1.Close();//关闭串口
                }
                catch (Exception)
                { }
                return false;
            }
        

    }


        #region 接收数据
        /// <summary>
        /// 串口接收：收齐当前任务的应答且校验正确后置位该任务的标志
        /// 应答 = 起始、设备号、命令、0x00、数据、校验（前面各字节和的低8位）
        /// </summary>
        private void sp1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Reads every byte currently waiting in one go; a single event may carry part of a
            // reply or more than one.
            byte[] data = new byte[sp1.BytesToRead];
            sp1.Read(data, 0, data.Length);
            received_count += data.Length;
            lock (buffer)
            {
                buffer.AddRange(data);
                byte command; //应答命令
                int len = 5; //应答长度
                // Maps the current task to the command byte expected at reply[2] and to the reply
                // length: 5 bytes for most tasks, 16 for the connection reply and 7 for the count
                // reply. For any other task the bytes stay in buffer until a sender clears it.
                switch (task)
                {
                    case 1: command = 0x0A; break;
                    case 2: command = 0x06; len = 16; break;
                    case 4: command = 0x07; break;
                    case 5: command = 0x09; break;
                    case 6: command = 0x01; len = 7; break;
                    case 8: command = 0x0B; break;
                    case 9: command = 0x08; break;
                    default: return;
                }
                if (buffer.Count < len)
                {
                    return;
                }
                byte[] reply = buffer.GetRange(0, len).ToArray();
                // The whole buffer is cleared here, so bytes past the expected length, and any
                // reply that fails the checks below, are discarded; the sender's next retry starts
                // from an empty buffer.
                buffer.Clear();
                int j = 0;
                for (int i = 0; i < len - 1; i++)
                {
                    j = j + reply[i];
                }
                // Only the low byte of the sum is compared: if the first four bytes of a 5-byte
                // reply sum to 0x13C, the last byte must be 0x3C.
                if (reply[2] != command || (byte)(j & 0x00FF) != reply[len - 1])
                {
                    return;
                }
                switch (task)
                {
                    case 1: IsHands = true; break;
                    // The reply array itself is kept, so property has length 16 after a successful
                    // connection.
                    case 2: property = reply; isconnection = true; break;
                    case 4: IsClock = true; break;
                    case 5: IsUser = true; break;
                    // The count is big-endian: bytes 0x01 and 0x2C give 256 + 44 = 300.
                    case 6: dataSum = reply[4] * 256 + reply[5]; IsDataSum = true; break;
                    case 8: IsId = true; break;
                    case 9: StopRecord = true; break;
                }
            }
        }
        #endregion

		#region 数据表
		/// <summary>
		/// 创建数据表存储格式
		/// </summary>
		/// <returns>数据表 </returns>
		public static DataTable CreateTable()
        {
            // Builds the table for uploaded readings. Id numbers rows 0, 1, 2 and so on as they
            // are added, and it is the primary key, so no two rows share an Id. Temp and Hum
            // accept DBNull for missing values, and Mark, Pause and Stop are per-row flags.
            DataTable dt = new DataTable();
            DataColumn Id = new DataColumn();
            Id.DataType = System.Type.GetType("System.Int32");
            Id.ColumnName = "Id";
            Id.AutoIncrement = true;
            // 设定自动递增的种子值从 0 开始
            Id.AutoIncrementSeed = 0;
            // 每个新行递增 1
            Id.AutoIncrementStep = 1;
            dt.Columns.Add(Id);
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.DateTime");
            dataColumn.ColumnName = "Time";
            dt.Columns.Add(dataColumn);
            DataColumn rValue0 = new DataColumn();
            rValue0.DataType = System.Type.GetType("System.Single");
            rValue0.ColumnName = "Temp";
            rValue0.AllowDBNull = true;
            dt.Columns.Add(rValue0);
            DataColumn Humidity = new DataColumn();
            Humidity.DataType = System.Type.GetType("System.Single");
            Humidity.ColumnName = "Hum";
            Humidity.AllowDBNull = true;
            dt.Columns.Add(Humidity);
            DataColumn[] id = null;
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Boolean");
            dataColumn.ColumnName = "Mark";
            dt.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Boolean");
            dataColumn.ColumnName = "Pause";
            dt.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Boolean");
            dataColumn.ColumnName = "Stop";
            dt.Columns.Add(dataColumn);
            id = new DataColumn[1];
            id[0] = Id;
            dt.PrimaryKey = id;
            return dt;
        }
		#endregion
	}
}
