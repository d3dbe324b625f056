/*
 * Shows a borderless About window whose labels get localized text on load; a small picture closes
 * it, and a link label opens a web address.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RC.Properties;

namespace RC
{
	public class FrmAbout : Form
	{
		internal Label Label5;
		internal Label Label4;
		internal Label Label2;
		private PictureBox pictureBox1;
		internal Label Label3;
		private PictureBox pictureBox2;
		private LinkLabel linkLabel1;

		private IContainer components = null;

		public FrmAbout()
		{
			InitializeComponent();
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void FrmAbout_Load(object sender, EventArgs e)
		{
			// Texts from Language replace the placeholders set in InitializeComponent; Label5
			// stays hidden because the designer sets Visible to false.
			Icon = Resources.DataRecord;
			Label2.ForeColor = Color.FromArgb(255, 255, 89, 0);
			Label3.ForeColor = Color.FromArgb(255, 255, 89, 0);
			Label4.ForeColor = Color.FromArgb(255, 255, 89, 0);
			BackgroundImage = Resources.SecondFrm;
			BackgroundImageLayout = ImageLayout.Stretch;
			Label2.Text = Language.LNG_VersionDescription;
			Label3.Text = Language.LNG_Linke;
			Label4.Text = Language.LNG_VersionNumber;
			Label5.Text = Language.LNG_URL;
		}

		/// <summary>
		/// With FormBorderStyle set to None there is no title bar, so this picture is the visible
		/// way to close the window.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 打开Link中的网址
		/// </summary>
		private void VisitLink()
		{
			// 链接被单击之后，将对应该链接的属性设置为已经访问.
			linkLabel1.LinkVisited = true;
			System.Diagnostics.Process.Start("www.logger-vendor.example");
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Any failure to open the address, such as no associated browser, is shown in a
			// message instead of escaping the event handler.
			try
			{
				//打开Link中的网址
				VisitLink();
			}
			catch (Exception)
			{
				MessageBox.Show("Unable to open link that was clicked.");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmAbout));
			Label5 = new Label();
			Label4 = new Label();
			Label2 = new Label();
			pictureBox1 = new PictureBox();
			Label3 = new Label();
			pictureBox2 = new PictureBox();
			linkLabel1 = new LinkLabel();
			((ISupportInitialize)pictureBox1).BeginInit();
			((ISupportInitialize)pictureBox2).BeginInit();
			SuspendLayout();
			// 
			// Label5
			// 
			Label5.AutoSize = true;
			Label5.Location = new Point(30, 204);
			Label5.Name = "Label5";
			Label5.Size = new Size(41, 12);
			Label5.TabIndex = 18;
			Label5.Text = "网址：";
			Label5.Visible = false;
			// 
			// Label4
			// 
			Label4.AutoSize = true;
			Label4.BackColor = Color.Transparent;
			Label4.Font = new Font("Arial", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			Label4.Location = new Point(184, 108);
			Label4.Name = "Label4";
			Label4.Size = new Size(53, 16);
			Label4.TabIndex = 17;
			Label4.Text = "版本：";
			// 
			// Label2
			// 
			Label2.AutoSize = true;
			Label2.BackColor = Color.Transparent;
			Label2.Font = new Font("Arial", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			Label2.Location = new Point(28, 108);
			Label2.Name = "Label2";
			Label2.Size = new Size(83, 16);
			Label2.TabIndex = 15;
			Label2.Text = "产品名称：";
			// 
			// pictureBox1
			// 
			pictureBox1.Image = Resources.Close_S;
			pictureBox1.Location = new Point(365, 1);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(18, 17);
			pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBox1.TabIndex = 19;
			pictureBox1.TabStop = false;
			pictureBox1.Click += new EventHandler(pictureBox1_Click);
			// 
			// Label3
			// 
			Label3.AutoSize = true;
			Label3.BackColor = Color.Transparent;
			Label3.Font = new Font("Arial", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			Label3.Location = new Point(28, 161);
			Label3.Name = "Label3";
			Label3.Size = new Size(53, 16);
			Label3.TabIndex = 16;
			Label3.Text = "版本：";
			// 
			// pictureBox2
			// 
			pictureBox2.BackColor = Color.Transparent;
			pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
			pictureBox2.Location = new Point(173, 0);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new Size(79, 20);
			pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBox2.TabIndex = 20;
			pictureBox2.TabStop = false;
			// 
			// linkLabel1
			// 
			linkLabel1.AutoSize = true;
			linkLabel1.BackColor = Color.Transparent;
			linkLabel1.Font = new Font("Arial", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			linkLabel1.Location = new Point(184, 161);
			linkLabel1.Name = "linkLabel1";
			linkLabel1.Size = new Size(129, 16);
			linkLabel1.TabIndex = 21;
			linkLabel1.TabStop = true;
			linkLabel1.Text = "www.logger-vendor.example";
			linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
			// 
			// FrmAbout
			// 
			AutoScaleDimensions = new SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			BackgroundImageLayout = ImageLayout.Stretch;
			ClientSize = new Size(395, 263);
			Controls.Add(linkLabel1);
			Controls.Add(pictureBox2);
			Controls.Add(pictureBox1);
			Controls.Add(Label5);
			Controls.Add(Label4);
			Controls.Add(Label3);
			Controls.Add(Label2);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.None;
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			Name = "FrmAbout";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "About";
			Load += new EventHandler(FrmAbout_Load);
			((ISupportInitialize)pictureBox1).EndInit();
			((ISupportInitialize)pictureBox2).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
