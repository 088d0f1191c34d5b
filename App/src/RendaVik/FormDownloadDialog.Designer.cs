using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using App.Strings;

namespace RendaVik
{
    public partial class FormDownloadDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Label label1;
        private global::System.Windows.Forms.ProgressBar progressBar1;
        private global::System.Windows.Forms.Label label2;
        private global::System.Windows.Forms.Button buttonCancel;

        public FormDownloadDialog()
        {
            InitializeComponent();
        }

        // [备注]
        // 在开始显示本对话框前，调用此函数，进行数据的初始化
        private void FormDownloadDialog_Load(object sender, EventArgs e)
        {
            label1.Text = StringTable.GetString63();
            progressBar1.Value = 0;
            IsStart = true;
        }

        private void buttonCancel_Paint(object sender, PaintEventArgs e)
        {
            if (IsStart)
            {
                IsStart = false;

                if (DownloadUrl != null && 0 != DownloadUrl.CompareTo(StringTable.GetString63()) && 0 == DownloadFile(DownloadUrl))
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if(webResponse != null)
                webResponse.Close();

            this.Close();
        }

        public string DownloadUrl;

        HttpWebRequest webRequest;

        HttpWebResponse webResponse; 

        bool IsStart = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDownloadDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, StringTable.GetString72());
            this.label1.Name = StringTable.GetString72();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, StringTable.GetString73());
            this.progressBar1.Name = StringTable.GetString73();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, StringTable.GetString74());
            this.label2.Name = StringTable.GetString74();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, StringTable.GetString75());
            this.buttonCancel.Name = StringTable.GetString75();
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            this.buttonCancel.Paint += new System.Windows.Forms.PaintEventHandler(buttonCancel_Paint);
            // 
            // FormDownloadDialog
            // 
            resources.ApplyResources(this, StringTable.GetString76());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.GetString77();
            Load += new System.EventHandler(FormDownloadDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
