/*
 * Builds a borderless feedback window that collects six numbered answers, writes them to
 * feedback.txt in the startup folder and mails that file as an attachment over SMTP with SSL on
 * port 587. InitializeComponent creates the controls and wires their handlers. InitializeFrm then
 * replaces the designer label text with localized strings and adjusts the layout. Clicking the
 * send picture runs sendEmail, which calls feedbackForm first so the attachment exists before the
 * message is built. Leaving through the home picture or closing the form raises returnFrmData, and
 * dragging the title panel moves the window.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Globalization;
using RC.Properties;

namespace RC
{
    public partial class FrmFeedback : Form
    {
        /// <summary>
        /// Raised with no null check in pic_Home_Click and FrmFeedback_FormClosed, so a handler
        /// must be attached before the form closes. A home click raises it twice: once directly,
        /// and once more through Close and FormClosed.
        /// </summary>
        public event DelReturn1 returnFrmData;

        System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient("smtp.gmail.com");
        /// <summary>
        /// Opaque light grey, applied both to the form and to the right pane of sc_Bottom.
        /// </summary>
        Color backColor = Color.FromArgb(255, 233, 233, 233);
        public FrmFeedback()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it sets properties on the controls created
            // there.
            InitializeFrm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmFeedback_Load(object sender, EventArgs e)
        {
            this.Text = Language.LNG_LOG;
            string cultureAppLaunguage = CultureInfo.CurrentUICulture.EnglishName;//system currect language 
            // Cuts the English culture name at its first parenthesis. For example, "English
            // (United States)" gives index 8, and Remove(8) leaves "English " with its trailing
            // space kept.
            int indexPosition = cultureAppLaunguage.IndexOf("(");
            if (indexPosition >= 0)
            {
                cultureAppLaunguage = cultureAppLaunguage.Remove(indexPosition);
            }
            // The language name is appended after the country list and then selected through Count
            // - 1. The box is DropDownList, so the user can only pick list entries.
            cb_Country.Items.Add(cultureAppLaunguage);
            cb_Country.SelectedIndex = cb_Country.Items.Count - 1;
        }

        /// <summary>
        /// 发邮件
        /// </summary>
        private void sendEmail()
        {
            try
            {
                // Writes the attachment first. If that write throws, the catch below resets the
                // cursor and reports failure.
                feedbackForm();
                this.Cursor = Cursors.WaitCursor;
                this.mM = new System.Net.Mail.MailMessage();
                this.mM.From = new System.Net.Mail.MailAddress("feedback@mail.example");
                this.mM.To.Add("feedback@mail.example");
                this.mM.Subject = "feedback";
                // This path must match the file that feedbackForm writes.
                this.mM.Attachments.Add(new System.Net.Mail.Attachment(System.Windows.Forms.Application.StartupPath + "\\feedback.txt"));
                this.mM.Body = "feedback";
                this.mM.IsBodyHtml = true;

                // The host comes from system.net/mailSettings in the program's config.
                System.Net.Mail.SmtpClient smp = new System.Net.Mail.SmtpClient();
                smp.Port = 587;
                smp.Credentials = new System.Net.NetworkCredential("feedback@mail.example", "<smtp-password>");
                smp.EnableSsl = true;
                // Send blocks the UI thread, which is why the wait cursor is set before it and
                // reset afterwards.
                smp.Send(this.mM);
                this.Cursor = Cursors.Default;
                this.mM.Dispose();
                MessageBox.Show(Language.LNG_EmailSuccess);
            } catch (Exception) {
                this.Cursor = Cursors.Default;
                MessageBox.Show(Language.LNG_EmailFailed);
                // mM is still null if the failure happened before it was assigned, for example
                // inside feedbackForm.
                if (mM != null)
                {
                    mM.Dispose();
                }
            }
        }

        private void feedbackForm()
        {
            // File.CreateText overwrites any earlier file. The using block closes it before
            // sendEmail opens it as an attachment.
            using (StreamWriter sw = File.CreateText(Application.StartupPath + "\\feedback.txt")) {
                StringBuilder sb = new StringBuilder();
                // Writes lines prefixed 1 to 6 in this order: country text, txt_Product1,
                // txt_other2, txt_other3, txt_Email, txt_Proposal. Each value is trimmed.
                sb.Append("1、" + cb_Country.Text.Trim() + Environment.NewLine + "2、");
                sb.Append(txt_Product1.Text.Trim() + Environment.NewLine + "3、");
                sb.Append(txt_other2.Text.Trim() + Environment.NewLine + "4、");
                sb.Append(txt_other3.Text.Trim() + Environment.NewLine + "5、");
                sb.Append(txt_Email.Text.Trim() + Environment.NewLine + "6、");
                sb.Append(txt_Proposal.Text.Trim());
                sw.Write(sb);
            }
        }

        #region 关闭窗体自动还原初始界面
        private void FrmFeedback_FormClosed(object sender, FormClosedEventArgs e)
        {
            returnFrmData();
        }
        #endregion

        #region 界面初始化
        private void InitializeFrm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = backColor;
            sc_Bottom.Panel2.BackColor = backColor;
            this.lb_Thanks.Text = Language.LNG_SuggestionTitel;
            this.lb_Country.Text = "1、" + Language.LNG_SuggestionArea;
            this.lb_products.Text = "2、" + Language.LNG_SuggestionImprove;
            this.lb_usedPro.Text = "3、" + Language.LNG_SuggestionModel1;
            this.lb_frequently.Text = "4、" + Language.LNG_SuggestionModel2;
            this.lb_proposal.Text = "5、" + Language.LNG_SuggestionFunctions;
            this.lb_Email.Text = "6、" + Language.LNG_SuggestionEmail;

            // pic_Home uses AutoSize, so its width follows its image. The left pane is matched to
            // that width.
            sc_Bottom.SplitterDistance = pic_Home.Width;
            this.pic_Send.Location = new Point(3, 2);
            this.pic_Home.Location = new Point(3, 90);
        }

        #endregion

        #region 事件

        private void pic_Home_Click(object sender, EventArgs e)
        {
            returnFrmData();
            this.Close();
        }

        #region 右上角关闭程序
        //关闭
        private void pic_Close_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void pic_Close_MouseUp(object sender, MouseEventArgs e)
        {
            // Restores the normal close image when the button is released.
            pic_Close.Image = Resources.Close1;
        }
        #endregion

        //最小化
        private void pic_Min_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void pic_Min_MouseUp(object sender, MouseEventArgs e)
        {
        }
        private void pic_Min_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;            
        }
        private void pic_Close_Click(object sender, EventArgs e)
        {
            // Any answer other than OK returns and leaves the program running.
            if (MessageBox.Show(Language.LNG_ExitSaveWarm, Language.LNG_Prompts, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) != DialogResult.OK)
            {
                return;
            }
            Communal.writeTxt("0");
            // Kill ends the process at once, so FormClosed does not run and returnFrmData is not
            // raised on this path.
            System.Diagnostics.Process.GetCurrentProcess().Kill();

        }


        private void pic_Home_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void pic_Home_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void pic_Send_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void pic_Send_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void pic_Send_Click(object sender, EventArgs e)
        {
            sendEmail();
        }

        #region 记录鼠标按下的坐标
        Point downPoint;
        private void pnl_Title_MouseDown(object sender, MouseEventArgs e)
        {
            // Stored in pnl_Title client coordinates; pnl_Title_MouseMove uses it as the drag
            // anchor.
            downPoint = new Point(e.X, e.Y);
        }
        #endregion

        #region 系统界面上面板的鼠标移动事件
        private void pnl_Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Shifts the form by how far the cursor has moved from the press point. For
                // example, pressed at (100,10) and now at (130,12), the form moves 30 right and 2
                // down. The panel moves with the form, so the cursor lands back over downPoint and
                // each move counts only the new offset.
                Location = new Point(Location.X + e.X - downPoint.X,
                            Location.Y + e.Y - downPoint.Y);
            }
        }
        #endregion

        #endregion
        #region 变量
        ImageList imageList1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared between the try and catch blocks of sendEmail so that the failure path can
        /// dispose the message.
        /// </summary>
        System.Net.Mail.MailMessage mM;
        PictureBox pnl_Tool;
        //右上角关闭图片与panle
        PictureBox pic_Close;
        //右上角最小化图片
        PictureBox pic_Min;
        Panel pnl_Title;
        Panel panel1;
        SplitContainer sc_Bottom;
        SplitContainer splitContainer2;
        Panel pnl_FeedbackInf;
        PictureBox pic_Send;
        PictureBox pic_Home;
        Label lb_Thanks;
        Label lb_Country;
        ComboBox cb_Country;
        Label lb_products;
        TextBox txt_Product1;
        Label lb_frequently;
        Label lb_usedPro;
        TextBox txt_other3;
        TextBox txt_other2;
        Label lb_proposal;
        TextBox txt_Email;
        Label lb_Email;
        TextBox txt_Proposal;
        #endregion

        #region 组件初始化
        /// <summary>
        /// Lays out a 1044x692 client area. sc_Bottom has a fixed splitter, with a 117-pixel icon
        /// column on the left. On the right, splitContainer2 stacks a 27-pixel title bar above the
        /// question panel. The country box is set to DropDownList.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RC.FrmFeedback));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sc_Bottom = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pic_Send = new System.Windows.Forms.PictureBox();
            this.pic_Home = new System.Windows.Forms.PictureBox();
            this.pnl_Tool = new System.Windows.Forms.PictureBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.pnl_Title = new System.Windows.Forms.Panel();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.pic_Min = new System.Windows.Forms.PictureBox();
            this.pnl_FeedbackInf = new System.Windows.Forms.Panel();
            this.txt_Proposal = new System.Windows.Forms.TextBox();
            this.txt_Product1 = new System.Windows.Forms.TextBox();
            this.txt_other3 = new System.Windows.Forms.TextBox();
            this.txt_other2 = new System.Windows.Forms.TextBox();
            this.lb_proposal = new System.Windows.Forms.Label();
            this.txt_Email = new System.Windows.Forms.TextBox();
            this.lb_Email = new System.Windows.Forms.Label();
            this.lb_frequently = new System.Windows.Forms.Label();
            this.lb_usedPro = new System.Windows.Forms.Label();
            this.lb_products = new System.Windows.Forms.Label();
            this.lb_Thanks = new System.Windows.Forms.Label();
            this.lb_Country = new System.Windows.Forms.Label();
            this.cb_Country = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.sc_Bottom)).BeginInit();
            this.sc_Bottom.Panel1.SuspendLayout();
            this.sc_Bottom.Panel2.SuspendLayout();
            this.sc_Bottom.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Send)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Home)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Tool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.pnl_Title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Min)).BeginInit();
            this.pnl_FeedbackInf.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "9-1.png");
            this.imageList1.Images.SetKeyName(1, "9-2.png");
            this.imageList1.Images.SetKeyName(2, "9-3.png");
            this.imageList1.Images.SetKeyName(3, "7-1.png");
            this.imageList1.Images.SetKeyName(4, "7-2.png");
            this.imageList1.Images.SetKeyName(5, "7-3.png");
            // 
            // sc_Bottom
            // 
            this.sc_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc_Bottom.IsSplitterFixed = true;
            this.sc_Bottom.Location = new System.Drawing.Point(0, 0);
            this.sc_Bottom.Name = "sc_Bottom";
            // 
            // sc_Bottom.Panel1
            // 
            this.sc_Bottom.Panel1.Controls.Add(this.panel1);
            // 
            // sc_Bottom.Panel2
            // 
            this.sc_Bottom.Panel2.Controls.Add(this.splitContainer2);
            this.sc_Bottom.Size = new System.Drawing.Size(1044, 692);
            this.sc_Bottom.SplitterDistance = 117;
            this.sc_Bottom.SplitterWidth = 1;
            this.sc_Bottom.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pic_Send);
            this.panel1.Controls.Add(this.pic_Home);
            this.panel1.Controls.Add(this.pnl_Tool);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(117, 692);
            this.panel1.TabIndex = 0;
            // 
            // pic_Send
            // 
            this.pic_Send.Image = global::RC.Properties.Resources.EN_Save1;
            this.pic_Send.Location = new System.Drawing.Point(3, 3);
            this.pic_Send.Name = "pic_Send";
            this.pic_Send.Size = new System.Drawing.Size(54, 54);
            this.pic_Send.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Send.TabIndex = 2;
            this.pic_Send.TabStop = false;
            this.pic_Send.Click += new System.EventHandler(this.pic_Send_Click);
            this.pic_Send.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Send_MouseDown);
            this.pic_Send.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Send_MouseUp);
            // 
            // pic_Home
            // 
            this.pic_Home.Image = global::RC.Properties.Resources.EN_Save1;
            this.pic_Home.Location = new System.Drawing.Point(3, 93);
            this.pic_Home.Name = "pic_Home";
            this.pic_Home.Size = new System.Drawing.Size(54, 54);
            this.pic_Home.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Home.TabIndex = 1;
            this.pic_Home.TabStop = false;
            this.pic_Home.Click += new System.EventHandler(this.pic_Home_Click);
            this.pic_Home.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Home_MouseDown);
            this.pic_Home.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Home_MouseUp);
            // 
            // pnl_Tool
            // 
            this.pnl_Tool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Tool.Location = new System.Drawing.Point(0, 0);
            this.pnl_Tool.Name = "pnl_Tool";
            this.pnl_Tool.Size = new System.Drawing.Size(117, 692);
            this.pnl_Tool.TabIndex = 0;
            this.pnl_Tool.TabStop = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.pnl_Title);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.pnl_FeedbackInf);
            this.splitContainer2.Size = new System.Drawing.Size(926, 692);
            this.splitContainer2.SplitterDistance = 27;
            this.splitContainer2.TabIndex = 1;
            // 
            // pnl_Title
            // 
            this.pnl_Title.Controls.Add(this.pic_Close);
            this.pnl_Title.Controls.Add(this.pic_Min);
            this.pnl_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Title.Location = new System.Drawing.Point(0, 0);
            this.pnl_Title.Name = "pnl_Title";
            this.pnl_Title.Size = new System.Drawing.Size(926, 27);
            this.pnl_Title.TabIndex = 0;
            this.pnl_Title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnl_Title_MouseDown);
            this.pnl_Title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnl_Title_MouseMove);
            // 
            // pic_Close
            // 
            this.pic_Close.Image = global::RC.Properties.Resources.Close1;
            this.pic_Close.Location = new System.Drawing.Point(877, 2);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(23, 24);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 0;
            this.pic_Close.TabStop = false;
            this.pic_Close.Click += new System.EventHandler(this.pic_Close_Click);
            this.pic_Close.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Close_MouseDown);
            this.pic_Close.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Close_MouseUp);
            // 
            // pic_Min
            // 
            this.pic_Min.Image = global::RC.Properties.Resources.Min1;
            this.pic_Min.Location = new System.Drawing.Point(852, 2);
            this.pic_Min.Name = "pic_Min";
            this.pic_Min.Size = new System.Drawing.Size(23, 24);
            this.pic_Min.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Min.TabIndex = 1;
            this.pic_Min.TabStop = false;
            this.pic_Min.Click += new System.EventHandler(this.pic_Min_Click);
            this.pic_Min.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_Min_MouseDown);
            this.pic_Min.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_Min_MouseUp);
            // 
            // pnl_FeedbackInf
            // 
            this.pnl_FeedbackInf.Controls.Add(this.txt_Proposal);
            this.pnl_FeedbackInf.Controls.Add(this.txt_Product1);
            this.pnl_FeedbackInf.Controls.Add(this.txt_other3);
            this.pnl_FeedbackInf.Controls.Add(this.txt_other2);
            this.pnl_FeedbackInf.Controls.Add(this.lb_proposal);
            this.pnl_FeedbackInf.Controls.Add(this.txt_Email);
            this.pnl_FeedbackInf.Controls.Add(this.lb_Email);
            this.pnl_FeedbackInf.Controls.Add(this.lb_frequently);
            this.pnl_FeedbackInf.Controls.Add(this.lb_usedPro);
            this.pnl_FeedbackInf.Controls.Add(this.lb_products);
            this.pnl_FeedbackInf.Controls.Add(this.lb_Thanks);
            this.pnl_FeedbackInf.Controls.Add(this.lb_Country);
            this.pnl_FeedbackInf.Controls.Add(this.cb_Country);
            this.pnl_FeedbackInf.Location = new System.Drawing.Point(185, 3);
            this.pnl_FeedbackInf.Name = "pnl_FeedbackInf";
            this.pnl_FeedbackInf.Size = new System.Drawing.Size(604, 642);
            this.pnl_FeedbackInf.TabIndex = 33;
            // 
            // txt_Proposal
            // 
            this.txt_Proposal.Location = new System.Drawing.Point(6, 382);
            this.txt_Proposal.Multiline = true;
            this.txt_Proposal.Name = "txt_Proposal";
            this.txt_Proposal.Size = new System.Drawing.Size(580, 180);
            this.txt_Proposal.TabIndex = 71;
            // 
            // txt_Product1
            // 
            this.txt_Product1.Location = new System.Drawing.Point(6, 158);
            this.txt_Product1.Multiline = true;
            this.txt_Product1.Name = "txt_Product1";
            this.txt_Product1.Size = new System.Drawing.Size(581, 66);
            this.txt_Product1.TabIndex = 70;
            // 
            // txt_other3
            // 
            this.txt_other3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_other3.Location = new System.Drawing.Point(5, 321);
            this.txt_other3.Name = "txt_other3";
            this.txt_other3.Size = new System.Drawing.Size(582, 21);
            this.txt_other3.TabIndex = 68;
            // 
            // txt_other2
            // 
            this.txt_other2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_other2.Location = new System.Drawing.Point(5, 251);
            this.txt_other2.Name = "txt_other2";
            this.txt_other2.Size = new System.Drawing.Size(582, 21);
            this.txt_other2.TabIndex = 67;
            // 
            // lb_proposal
            // 
            this.lb_proposal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_proposal.Location = new System.Drawing.Point(6, 350);
            this.lb_proposal.Name = "lb_proposal";
            this.lb_proposal.Size = new System.Drawing.Size(584, 30);
            this.lb_proposal.TabIndex = 60;
            this.lb_proposal.Text = "6、问题和建议";
            // 
            // txt_Email
            // 
            this.txt_Email.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Email.Location = new System.Drawing.Point(6, 589);
            this.txt_Email.Name = "txt_Email";
            this.txt_Email.Size = new System.Drawing.Size(584, 21);
            this.txt_Email.TabIndex = 59;
            // 
            // lb_Email
            // 
            this.lb_Email.AutoSize = true;
            this.lb_Email.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Email.Location = new System.Drawing.Point(6, 564);
            this.lb_Email.Name = "lb_Email";
            this.lb_Email.Size = new System.Drawing.Size(58, 15);
            this.lb_Email.TabIndex = 58;
            this.lb_Email.Text = "5、Email";
            // 
            // lb_frequently
            // 
            this.lb_frequently.AutoSize = true;
            this.lb_frequently.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_frequently.Location = new System.Drawing.Point(3, 295);
            this.lb_frequently.Name = "lb_frequently";
            this.lb_frequently.Size = new System.Drawing.Size(134, 15);
            this.lb_frequently.TabIndex = 50;
            this.lb_frequently.Text = "4、最喜欢记录仪品牌？";
            // 
            // lb_usedPro
            // 
            this.lb_usedPro.AutoSize = true;
            this.lb_usedPro.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_usedPro.Location = new System.Drawing.Point(3, 227);
            this.lb_usedPro.Name = "lb_usedPro";
            this.lb_usedPro.Size = new System.Drawing.Size(110, 15);
            this.lb_usedPro.TabIndex = 42;
            this.lb_usedPro.Text = "3、经常使用产品？";
            // 
            // lb_products
            // 
            this.lb_products.AutoSize = true;
            this.lb_products.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_products.Location = new System.Drawing.Point(3, 140);
            this.lb_products.Name = "lb_products";
            this.lb_products.Size = new System.Drawing.Size(50, 15);
            this.lb_products.TabIndex = 34;
            this.lb_products.Text = "2、产品";
            // 
            // lb_Thanks
            // 
            this.lb_Thanks.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Thanks.Location = new System.Drawing.Point(5, 0);
            this.lb_Thanks.Name = "lb_Thanks";
            this.lb_Thanks.Size = new System.Drawing.Size(584, 96);
            this.lb_Thanks.TabIndex = 33;
            this.lb_Thanks.Text = "感谢您使用";
            // 
            // lb_Country
            // 
            this.lb_Country.AutoSize = true;
            this.lb_Country.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Country.Location = new System.Drawing.Point(3, 102);
            this.lb_Country.Name = "lb_Country";
            this.lb_Country.Size = new System.Drawing.Size(98, 15);
            this.lb_Country.TabIndex = 32;
            this.lb_Country.Text = "1、使用者的国家";
            // 
            // cb_Country
            // 
            this.cb_Country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Country.FormattingEnabled = true;
            this.cb_Country.Items.AddRange(new object[] {
            "Angola",
            "Afghanistan",
            "Albania",
            "Algeria",
            "Andorra",
            "Anguilla",
            "Antigua",
            "Argentina",
            "Armenia",
            "Ascension",
            "Australia",
            "Austria",
            "Azerbaijan",
            "Bahamas",
            "Bahrain",
            "Bangladesh",
            "Barbados",
            "Belarus",
            "Belgium",
            "Belize",
            "Benin",
            "Bermuda",
            "Bolivia",
            "Botswana",
            "Brazil",
            "Brunei",
            "Bulgaria",
            "Burkina-faso",
            "Burma",
            "Burundi",
            "Cameroon",
            "Canada",
            "Cayman",
            "Central",
            "Chad",
            "Chile",
            "China",
            "Colombia",
            "Congo",
            "Cook",
            "Costa",
            "Cuba",
            "Cyprus",
            "Czech",
            "Denmark",
            "Djibouti",
            "Dominica",
            "Ecuador",
            "Egypt",
            "EI",
            "Estonia",
            "Ethiopia",
            "Fiji",
            "Finland",
            "France",
            "French",
            "Gabon",
            "Gambia",
            "Georgia",
            "Germany",
            "Ghana",
            "Gibraltar",
            "Greece",
            "Grenada",
            "Guam",
            "Guatemala",
            "Guinea",
            "Guyana",
            "Haiti",
            "Honduras",
            "Hongkong",
            "Hungary",
            "Iceland",
            "India",
            "Indonesia",
            "Iran",
            "Iraq",
            "Ireland",
            "Israel",
            "Italy",
            "Ivory",
            "Jamaica",
            "Japan",
            "Jordan",
            "Kampuchea",
            "Kazakstan",
            "Kenya",
            "Korea",
            "Kuwait",
            "Kyrgyzstan",
            "Laos",
            "Latvia",
            "Lebanon",
            "Lesotho",
            "Liberia",
            "Libya",
            "Liechtenstein",
            "Lithuania",
            "Luxembourg",
            "Macao",
            "Madagascar",
            "Malawi",
            "Malaysia",
            "Maldives",
            "Mali",
            "Malta",
            "Mariana",
            "Martinique",
            "Mauritius",
            "Mexico",
            "Moldova",
            "Monaco",
            "Mongolia",
            "Montserrat",
            "Morocco",
            "Mozambique",
            "Namibia",
            "Nauru",
            "Nepal",
            "Netheriands",
            "Netherlands",
            "New",
            "Nicaragua",
            "Niger",
            "Nigeria",
            "North",
            "Norway",
            "Oman",
            "Pakistan",
            "Panama",
            "Papua",
            "Paraguay",
            "Peru",
            "Philippines",
            "Poland",
            "French",
            "Portugal",
            "Puerto",
            "Qatar",
            "Reunion",
            "Romania",
            "Russia",
            "Saint",
            "Saint",
            "Samoa",
            "Samoa",
            "San",
            "Sao",
            "Saudi",
            "Senegal",
            "Seychelles",
            "Sierra",
            "Singapore",
            "Slovakia",
            "Slovenia",
            "Solomon",
            "Somali",
            "South",
            "Spain",
            "Sri",
            "St.Lucia",
            "St.Vincent",
            "Sudan",
            "Suriname",
            "Swaziland",
            "Sweden",
            "Switzerland",
            "Syria",
            "Taiwan",
            "Tajikstan",
            "Tanzania",
            "Thailand",
            "Togo",
            "Tonga",
            "Trinidad",
            "Tunisia",
            "Turkey",
            "Turkmenistan",
            "Uganda",
            "Ukraine",
            "United",
            "United",
            "United",
            "Uruguay",
            "Uzbekistan",
            "Venezuela",
            "Vietnam",
            "Yemen",
            "Yugoslavia",
            "Zimbabwe",
            "Zaire",
            "Zambia"});
            this.cb_Country.Location = new System.Drawing.Point(152, 99);
            this.cb_Country.Name = "cb_Country";
            this.cb_Country.Size = new System.Drawing.Size(121, 20);
            this.cb_Country.TabIndex = 31;
            // 
            // FrmFeedback
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1044, 692);
            this.Controls.Add(this.sc_Bottom);
            this.Name = "FrmFeedback";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EasyLog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmFeedback_FormClosed);
            this.Load += new System.EventHandler(this.FrmFeedback_Load);
            this.sc_Bottom.Panel1.ResumeLayout(false);
            this.sc_Bottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_Bottom)).EndInit();
            this.sc_Bottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Send)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Home)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Tool)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.pnl_Title.ResumeLayout(false);
            this.pnl_Title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Min)).EndInit();
            this.pnl_FeedbackInf.ResumeLayout(false);
            this.pnl_FeedbackInf.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
