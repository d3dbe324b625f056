/*
 * Main window that drives one logger over a serial port. Connect creates a Comm on the port typed
 * in the box and performs the handshake and then the property read. On success it stores an
 * Information, built from Comm.property and the table created at load, under Communal key 0. The
 * clock, ID, user, stop and upload buttons forward to that Comm, and only a successful connect
 * enables them. The threshold, save path, feedback and about buttons open other forms, and the
 * status label shows what they leave behind.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using RC.Properties;

namespace RC
{
    /// <summary>
    /// 主界面
    /// </summary>
    public class FrmMain : Form
    {
        private Comm comm; //当前连接的记录仪
        private Label lb_Port;
        private TextBox txt_Port;
        private Button btn_Connect;
        private Button btn_Clock;
        private TextBox txt_Id;
        private Button btn_Id;
        private TextBox txt_User;
        private Button btn_User;
        private Button btn_Stop;
        private Button btn_Upload;
        private Button btn_Modify;
        private Button btn_SavePath;
        private Button btn_Feedback;
        private Button btn_About;
        private Label lb_Status;
        private IContainer components = null;

        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            Icon = Resources.DataRecord;
            // Created at load because each Information made on connect keeps this table as its
            // RecordDT.
            Comm.TemporaryDT = Comm.CreateTable();
        }

        #region 记录仪
        /// <summary>
        /// 连接记录仪：握手、读属性，成功后建立记录信息
        /// </summary>
        private void btn_Connect_Click(object sender, EventArgs e)
        {
            Comm.ComName = txt_Port.Text.Trim();
            comm = new Comm(new SerialPort(Comm.ComName));
            // && stops early: Connection runs only after ShakeHands returns true.
            bool connected = comm.ShakeHands() && comm.Connection();
            if (connected)
            {
                // Replaces any record from an earlier connect; frm_eventAlarmModify reads this
                // same key.
                Communal.DicInformation[0] = new Information(Comm.property, Comm.TemporaryDT);
                lb_Status.Text = Language.LNG_Device + Comm.property[1] + "  " + Communal.DicInformation[0].AlarmModeTText;
            }
            else
            {
                lb_Status.Text = Language.LNG_ConncetionFaild;
            }
            // A failed attempt disables these again, so they work only after a successful connect.
            btn_Clock.Enabled = connected;
            btn_Id.Enabled = connected;
            btn_User.Enabled = connected;
            btn_Stop.Enabled = connected;
            btn_Upload.Enabled = connected;
        }

        private void btn_Clock_Click(object sender, EventArgs e)
        {
            comm.WriteClock();
        }

        private void btn_Id_Click(object sender, EventArgs e)
        {
            comm.SetId(txt_Id.Text.Trim());
        }

        private void btn_User_Click(object sender, EventArgs e)
        {
            comm.SetUser(txt_User.Text.Trim());
        }

        private void btn_Stop_Click(object sender, EventArgs e)
        {
            comm.stopLogger();
        }

        private void btn_Upload_Click(object sender, EventArgs e)
        {
            // On false the status label keeps its previous text.
            if (comm.uprequest())
            {
                lb_Status.Text = Language.LNG_DataSum + Comm.dataSum;
            }
        }
        #endregion

        #region 报警值修改
        private void btn_Modify_Click(object sender, EventArgs e)
        {
            FrmModify frm = new FrmModify();
            // Subscribed before ShowDialog, which blocks until the dialog closes, so the handler
            // is attached for the whole time the dialog is open.
            frm.eventAlarmModify += new AlarmModify(frm_eventAlarmModify);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// 显示修改后的报警值和报警次数
        /// </summary>
        private void frm_eventAlarmModify()
        {
            Information inf = Communal.DicInformation[0];
            string u = Communal.TemUnit;
            // Lists limits from High3 down to Low2: upper index 2 is High3 and lower index 1 is
            // Low2. With UpLimitT[2] = 30, unit °C and count 4, the first entry reads High3 30°C
            // (4).
            lb_Status.Text = Communal.nowWork + Environment.NewLine
                + "High3 " + inf.UpLimitT[2] + u + " (" + inf.UpAlarmCount[2] + ")  "
                + "High2 " + inf.UpLimitT[1] + u + " (" + inf.UpAlarmCount[1] + ")  "
                + "High1 " + inf.UpLimitT[0] + u + " (" + inf.UpAlarmCount[0] + ")" + Environment.NewLine
                + "Low1 " + inf.DownLimitT[0] + u + " (" + inf.DownAlarmCount[0] + ")  "
                + "Low2 " + inf.DownLimitT[1] + u + " (" + inf.DownAlarmCount[1] + ")";
        }
        #endregion

        #region 其他窗口
        private void btn_SavePath_Click(object sender, EventArgs e)
        {
            new FrmSavePath().ShowDialog(this);
            lb_Status.Text = Communal.savePath;
        }

        private void btn_Feedback_Click(object sender, EventArgs e)
        {
            FrmFeedback frm = new FrmFeedback();
            frm.returnFrmData += new DelReturn1(frm_returnFrmData);
            // Hidden, not closed, so Application.Run keeps going; frm_returnFrmData shows it again
            // when the feedback form calls back.
            this.Hide();
            frm.Show();
        }

        private void frm_returnFrmData()
        {
            this.Show();
        }

        private void btn_About_Click(object sender, EventArgs e)
        {
            new FrmAbout().ShowDialog(this);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lb_Port = new System.Windows.Forms.Label();
            this.txt_Port = new System.Windows.Forms.TextBox();
            this.btn_Connect = new System.Windows.Forms.Button();
            this.btn_Clock = new System.Windows.Forms.Button();
            this.txt_Id = new System.Windows.Forms.TextBox();
            this.btn_Id = new System.Windows.Forms.Button();
            this.txt_User = new System.Windows.Forms.TextBox();
            this.btn_User = new System.Windows.Forms.Button();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.btn_Upload = new System.Windows.Forms.Button();
            this.btn_Modify = new System.Windows.Forms.Button();
            this.btn_SavePath = new System.Windows.Forms.Button();
            this.btn_Feedback = new System.Windows.Forms.Button();
            this.btn_About = new System.Windows.Forms.Button();
            this.lb_Status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_Port
            // 
            this.lb_Port.AutoSize = true;
            this.lb_Port.Location = new System.Drawing.Point(12, 15);
            this.lb_Port.Name = "lb_Port";
            this.lb_Port.Size = new System.Drawing.Size(29, 12);
            this.lb_Port.TabIndex = 0;
            this.lb_Port.Text = "Port";
            // 
            // txt_Port
            // 
            this.txt_Port.Location = new System.Drawing.Point(60, 12);
            this.txt_Port.Name = "txt_Port";
            this.txt_Port.Size = new System.Drawing.Size(220, 21);
            this.txt_Port.TabIndex = 1;
            this.txt_Port.Text = "COM1";
            // 
            // btn_Connect
            // 
            this.btn_Connect.Location = new System.Drawing.Point(290, 10);
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new System.Drawing.Size(100, 23);
            this.btn_Connect.TabIndex = 2;
            this.btn_Connect.Text = "Connect";
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // btn_Clock
            // 
            this.btn_Clock.Enabled = false;
            this.btn_Clock.Location = new System.Drawing.Point(290, 39);
            this.btn_Clock.Name = "btn_Clock";
            this.btn_Clock.Size = new System.Drawing.Size(100, 23);
            this.btn_Clock.TabIndex = 3;
            this.btn_Clock.Text = "Clock";
            this.btn_Clock.Click += new System.EventHandler(this.btn_Clock_Click);
            // 
            // txt_Id
            // 
            this.txt_Id.Location = new System.Drawing.Point(60, 70);
            this.txt_Id.MaxLength = 10;
            this.txt_Id.Name = "txt_Id";
            this.txt_Id.Size = new System.Drawing.Size(220, 21);
            this.txt_Id.TabIndex = 4;
            // 
            // btn_Id
            // 
            this.btn_Id.Enabled = false;
            this.btn_Id.Location = new System.Drawing.Point(290, 68);
            this.btn_Id.Name = "btn_Id";
            this.btn_Id.Size = new System.Drawing.Size(100, 23);
            this.btn_Id.TabIndex = 5;
            this.btn_Id.Text = "ID";
            this.btn_Id.Click += new System.EventHandler(this.btn_Id_Click);
            // 
            // txt_User
            // 
            this.txt_User.Location = new System.Drawing.Point(60, 99);
            this.txt_User.MaxLength = 100;
            this.txt_User.Name = "txt_User";
            this.txt_User.Size = new System.Drawing.Size(220, 21);
            this.txt_User.TabIndex = 6;
            // 
            // btn_User
            // 
            this.btn_User.Enabled = false;
            this.btn_User.Location = new System.Drawing.Point(290, 97);
            this.btn_User.Name = "btn_User";
            this.btn_User.Size = new System.Drawing.Size(100, 23);
            this.btn_User.TabIndex = 7;
            this.btn_User.Text = "User";
            this.btn_User.Click += new System.EventHandler(this.btn_User_Click);
            // 
            // btn_Stop
            // 
            this.btn_Stop.Enabled = false;
            this.btn_Stop.Location = new System.Drawing.Point(290, 126);
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(100, 23);
            this.btn_Stop.TabIndex = 8;
            this.btn_Stop.Text = "Stop";
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // btn_Upload
            // 
            this.btn_Upload.Enabled = false;
            this.btn_Upload.Location = new System.Drawing.Point(290, 155);
            this.btn_Upload.Name = "btn_Upload";
            this.btn_Upload.Size = new System.Drawing.Size(100, 23);
            this.btn_Upload.TabIndex = 9;
            this.btn_Upload.Text = "Upload";
            this.btn_Upload.Click += new System.EventHandler(this.btn_Upload_Click);
            // 
            // btn_Modify
            // 
            this.btn_Modify.Location = new System.Drawing.Point(12, 155);
            this.btn_Modify.Name = "btn_Modify";
            this.btn_Modify.Size = new System.Drawing.Size(100, 23);
            this.btn_Modify.TabIndex = 10;
            this.btn_Modify.Text = "Thresholds";
            this.btn_Modify.Click += new System.EventHandler(this.btn_Modify_Click);
            // 
            // btn_SavePath
            // 
            this.btn_SavePath.Location = new System.Drawing.Point(12, 184);
            this.btn_SavePath.Name = "btn_SavePath";
            this.btn_SavePath.Size = new System.Drawing.Size(100, 23);
            this.btn_SavePath.TabIndex = 11;
            this.btn_SavePath.Text = "Save path";
            this.btn_SavePath.Click += new System.EventHandler(this.btn_SavePath_Click);
            // 
            // btn_Feedback
            // 
            this.btn_Feedback.Location = new System.Drawing.Point(118, 184);
            this.btn_Feedback.Name = "btn_Feedback";
            this.btn_Feedback.Size = new System.Drawing.Size(100, 23);
            this.btn_Feedback.TabIndex = 12;
            this.btn_Feedback.Text = "Feedback";
            this.btn_Feedback.Click += new System.EventHandler(this.btn_Feedback_Click);
            // 
            // btn_About
            // 
            this.btn_About.Location = new System.Drawing.Point(224, 184);
            this.btn_About.Name = "btn_About";
            this.btn_About.Size = new System.Drawing.Size(60, 23);
            this.btn_About.TabIndex = 13;
            this.btn_About.Text = "About";
            this.btn_About.Click += new System.EventHandler(this.btn_About_Click);
            // 
            // lb_Status
            // 
            this.lb_Status.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lb_Status.Location = new System.Drawing.Point(12, 216);
            this.lb_Status.Name = "lb_Status";
            this.lb_Status.Size = new System.Drawing.Size(378, 60);
            this.lb_Status.TabIndex = 14;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 288);
            this.Controls.Add(this.lb_Status);
            this.Controls.Add(this.btn_About);
            this.Controls.Add(this.btn_Feedback);
            this.Controls.Add(this.btn_SavePath);
            this.Controls.Add(this.btn_Modify);
            this.Controls.Add(this.btn_Upload);
            this.Controls.Add(this.btn_Stop);
            this.Controls.Add(this.btn_User);
            this.Controls.Add(this.txt_User);
            this.Controls.Add(this.btn_Id);
            this.Controls.Add(this.txt_Id);
            this.Controls.Add(this.btn_Clock);
            this.Controls.Add(this.btn_Connect);
            this.Controls.Add(this.txt_Port);
            this.Controls.Add(this.lb_Port);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Temperature Data Logger";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
