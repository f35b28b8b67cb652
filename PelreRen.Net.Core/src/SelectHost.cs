using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.DirectoryServices;
namespace PelreRen.Net.Core
{
	/// <summary>
	/// SelectHost 的摘要说明。
	/// </summary>
	public class SelectHost : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbComputer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Holds the names from GetAllComputer and is bound as the combo box's DataSource.
        /// </summary>
        private ArrayList alComputer = new ArrayList();
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
		public SelectHost()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectHost));
            this.btOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbComputer = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(251, 88);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(56, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "确定";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(379, 72);
            this.panel1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(60, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(310, 35);
            this.label1.TabIndex = 0;
            this.label1.Text = "服务器设置不正确，请在下面列表中重新选择。";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "请选择服务器：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbComputer
            // 
            this.cbComputer.Location = new System.Drawing.Point(104, 88);
            this.cbComputer.Name = "cbComputer";
            this.cbComputer.Size = new System.Drawing.Size(138, 20);
            this.cbComputer.TabIndex = 4;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(323, 88);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(56, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "取消";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // SelectHost
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(394, 119);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cbComputer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SelectHost";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择服务器";
            this.Load += new System.EventHandler(this.SelectHost_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private void btOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The typed or selected text is used as is, so a name that is not in the list is
                // also accepted.
                if (cbComputer.Text.Trim() == "")
                {
                    MessageBox.Show("服务器名不能为空，请重新选择", "welnelin W7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                XmlDocument XmlDoc = new XmlDocument();
                // With no resolver set, DTDs and external entities referenced by the file are not
                // fetched while loading.
                XmlDoc.XmlResolver = null;

                // Both config files sit under Base.GetDiskCode plus a fixed folder. This one is
                // named after the current process, so each executable keeps its own file.
                string strXmlFile = Base.GetDiskCode + "\\Program Files\\PelreRen.Mis\\Config\\" + System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".xml";
                XmlDoc.Load(strXmlFile);
                // Only the first AccessMode element is changed. If none exists, the indexer
                // returns null and the resulting exception lands in the catch below.
                XmlDoc.GetElementsByTagName("AccessMode")[0].InnerText = cbComputer.Text;
                XmlDoc.Save(strXmlFile);

                string strConfigFile = Base.GetDiskCode + "\\Program Files\\PelreRen.Mis\\Config\\WebServeice.config";

                XmlTextWriter xmlWriter;
                // A missing remoting file is first created with two wellknown entries whose url is
                // empty, so the update below has entries to fill.
                if (!File.Exists(strConfigFile))
                {
                    xmlWriter = new XmlTextWriter(strConfigFile, null);

                    xmlWriter.WriteStartElement("configuration");
                    //<system.runtime.remoting>
                    xmlWriter.WriteStartElement("system.runtime.remoting");
                    //<system.runtime.remoting><application>
                    xmlWriter.WriteStartElement("application");
                    xmlWriter.WriteAttributeString("name", "Velvotec");
                    //<system.runtime.remoting><application><client>
                    xmlWriter.WriteStartElement("client");
                    //<system.runtime.remoting><application><client><wellknown>
                    xmlWriter.WriteStartElement("wellknown");
                    xmlWriter.WriteAttributeString("type", "PelreRen.DataAccess.DataAccess,PelreRen.DAL");
                    xmlWriter.WriteAttributeString("url", "");
                    xmlWriter.WriteEndElement(); //</wellknown>
                    //<system.runtime.remoting><application><client><wellknown>
                    xmlWriter.WriteStartElement("wellknown");
                    xmlWriter.WriteAttributeString("type", "PelreRen.DataAccess.User,PelreRen.DAL");
                    xmlWriter.WriteAttributeString("url", "");
                    xmlWriter.WriteEndElement(); //</wellknown>

                    xmlWriter.WriteEndElement(); //</client>

                    xmlWriter.WriteStartElement("channels");
                    xmlWriter.WriteStartElement("channel");
                    xmlWriter.WriteAttributeString("ref", "tcp client");
                    xmlWriter.WriteEndElement(); //</channel>

                    xmlWriter.Close();
                }

                XmlDocument XmlRemotingDoc = new XmlDocument();
                XmlRemotingDoc.XmlResolver = null;
                XmlRemotingDoc.Load(strConfigFile);
                // Entries are matched by a substring of their type attribute. An entry without a
                // type or url attribute throws and ends in the catch.
                XmlNodeList xmlNodes = XmlRemotingDoc.DocumentElement.SelectNodes("//configuration/system.runtime.remoting/application/client/wellknown");
                if (xmlNodes != null)
                {
                    foreach (XmlNode n in xmlNodes)
                    {
                        if (n.Attributes["type"].Value.IndexOf("PelreRen.DataAccess.DataAccess") != -1)
                        {
                            // Both URLs use the chosen name and port 9999, with an object name of
                            // DataAccess or User.
                            n.Attributes["url"].Value = "tcp://" + cbComputer.Text + ":9999/DataAccess";
                        }
                        else if (n.Attributes["type"].Value.IndexOf("PelreRen.DataAccess.User") != -1)
                        {
                            n.Attributes["url"].Value = "tcp://" + cbComputer.Text + ":9999/User";
                        }
                    }
                }

                if (File.Exists(strConfigFile))
                {
                    // The old file is deleted before the edited document is saved under the same
                    // path.
                    File.Delete(strConfigFile);
                }
                XmlRemotingDoc.Save(strConfigFile);
            }
            catch
            {
                // Any failure above, including file I/O errors, shows one generic message about
                // the config file format and returns without setting DialogResult.
                MessageBox.Show("配制文件格式不正确，请与管理员联系", "welnelin W7", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Only a save that went through reaches this point, so OK means the server was saved;
            // after an error the dialog stays open.
            this.DialogResult = DialogResult.OK;
            Close();
        }
        //获取服务器列表
        private ArrayList GetAllComputer()
        {
            ArrayList arrComputer = new ArrayList();

            // Children of the WinNT: root are read as domains and the children of each as
            // computers. Every child's Name is added, and each entry is disposed once read.
            // Exceptions are not caught here.
            using (DirectoryEntry root = new DirectoryEntry("WinNT:"))
            foreach (DirectoryEntry domain in root.Children)
            {
                foreach (DirectoryEntry computer in domain.Children)
                {
                    arrComputer.Add(computer.Name);
                    computer.Dispose();
                }
                domain.Dispose();
            }

            return arrComputer;
        }

        private void SelectHost_Load(object sender, System.EventArgs e)
        {
            GetAllComputerMessage wait = new GetAllComputerMessage();
            wait.Show();
            // Refresh paints the wait window before the enumeration blocks the UI thread.
            wait.Refresh();
            try
            {
                // If enumeration throws, the combo stays empty. The user can still type a name.
                alComputer = GetAllComputer();
                this.cbComputer.DataSource = alComputer;
            }
            catch
            {
            }
            // Runs whether the enumeration succeeded or failed.
            wait.Close();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
	}
}
