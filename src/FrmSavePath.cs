/*
 * Borderless dialog that lists the ready drives and, on confirm, stores the chosen drive root
 * joined with Language.LNG_LOG in Communal.savePath. Load fills the drop-down, the save image
 * writes the shared Communal settings, and either image closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RC
{
    public class FrmSavePath : Form
    {
        private string logicalDrive;
        private PictureBox pic_Close;
        private PictureBox pic_OK;
        private CheckBox chkRemind;
        private Label lb_SelectPath;
        private ComboBox cboDrive;
        private IContainer components = null;

        public FrmSavePath()
        {
            InitializeComponent();
        }

        private void FrmSavePath_Load(object sender, EventArgs e)
        {
            lb_SelectPath.Text = Language.LNG_SelectDevice;
            System.IO.DriveInfo[] allDrives = System.IO.DriveInfo.GetDrives();

            foreach (System.IO.DriveInfo d in allDrives)
            {
                // Drives that are not ready, such as an empty removable slot, are left out of the
                // list.
                if (d.IsReady) cboDrive.Items.Add(d.Name);
            }
            // Index 0 requires at least one ready drive to have been added.
            cboDrive.SelectedIndex = 0;

        }
        private void pic_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void pic_OK_Click(object sender, EventArgs e)
        {
            if (chkRemind.CheckState == CheckState.Checked)
            {
                Communal.showSavePathFrm = false;
            }
            else
            {
                Communal.showSavePathFrm = true;
            }
            logicalDrive = cboDrive.Text.Trim();
            // DriveInfo.Name is a root that ends with its separator, such as C:\, so the text is
            // appended directly.
            Communal.savePath = logicalDrive + Language.LNG_LOG;
            this.Close();
        }
        private void pic_OK_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void pic_OK_MouseUp(object sender, MouseEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is only non-null if a container was assigned, so disposal is skipped
            // otherwise.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkRemind = new System.Windows.Forms.CheckBox();
            this.lb_SelectPath = new System.Windows.Forms.Label();
            this.cboDrive = new System.Windows.Forms.ComboBox();
            this.pic_Close = new System.Windows.Forms.PictureBox();
            this.pic_OK = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_OK)).BeginInit();
            this.SuspendLayout();
            // 
            // chkRemind
            // 
            this.chkRemind.AutoSize = true;
            this.chkRemind.Location = new System.Drawing.Point(14, 8);
            this.chkRemind.Name = "chkRemind";
            this.chkRemind.Size = new System.Drawing.Size(72, 16);
            this.chkRemind.TabIndex = 15;
            this.chkRemind.Text = "不再提醒";
            this.chkRemind.UseVisualStyleBackColor = true;
            this.chkRemind.Visible = false;
            // 
            // lb_SelectPath
            // 
            this.lb_SelectPath.AutoSize = true;
            this.lb_SelectPath.BackColor = System.Drawing.Color.Transparent;
            this.lb_SelectPath.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_SelectPath.Location = new System.Drawing.Point(65, 34);
            this.lb_SelectPath.Name = "lb_SelectPath";
            this.lb_SelectPath.Size = new System.Drawing.Size(106, 16);
            this.lb_SelectPath.TabIndex = 13;
            this.lb_SelectPath.Text = "选择保存的盘符";
            // 
            // cboDrive
            // 
            this.cboDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrive.FormattingEnabled = true;
            this.cboDrive.Location = new System.Drawing.Point(126, 53);
            this.cboDrive.Name = "cboDrive";
            this.cboDrive.Size = new System.Drawing.Size(100, 20);
            this.cboDrive.TabIndex = 12;
            // 
            // pic_Close
            // 
            this.pic_Close.Image = global::RC.Properties.Resources.Close1;
            this.pic_Close.Location = new System.Drawing.Point(299, 8);
            this.pic_Close.Name = "pic_Close";
            this.pic_Close.Size = new System.Drawing.Size(23, 24);
            this.pic_Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_Close.TabIndex = 16;
            this.pic_Close.TabStop = false;
            this.pic_Close.Click += new System.EventHandler(this.pic_Close_Click);
            // 
            // pic_OK
            // 
            this.pic_OK.Image = global::RC.Properties.Resources.EN_SaveSmall1;
            this.pic_OK.Location = new System.Drawing.Point(240, 50);
            this.pic_OK.Name = "pic_OK";
            this.pic_OK.Size = new System.Drawing.Size(54, 54);
            this.pic_OK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_OK.TabIndex = 17;
            this.pic_OK.TabStop = false;
            this.pic_OK.Click += new System.EventHandler(this.pic_OK_Click);
            this.pic_OK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_OK_MouseDown);
            this.pic_OK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_OK_MouseUp);
            // 
            // FrmSavePath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(333, 121);
            this.Controls.Add(this.pic_OK);
            this.Controls.Add(this.pic_Close);
            this.Controls.Add(this.chkRemind);
            this.Controls.Add(this.lb_SelectPath);
            this.Controls.Add(this.cboDrive);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSavePath";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSavePath";
            this.Load += new System.EventHandler(this.FrmSavePath_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_OK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
