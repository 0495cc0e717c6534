using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 削除するコンフィグ(行)の選択画面。OK ボタンだけが DialogResult.OK にする。
    /// </summary>
    public class DeleteConfigSelect : Form
    {
        private List<ListItem> configList = null;

        public DeleteConfigSelect(List<ListItem> _configList)
        {
            this.configList = _configList;

            InitializeComponent();
        }

        private void DeleteConfigSelect_Load(object sender, EventArgs e)
        {
            // コンフィグリストの設定。コンフィグが無ければ OK は押せない
            cmbConfig.Items.AddRange(configList.ToArray());
            cmbConfig.DisplayMember = "Name";
            if (cmbConfig.Items.Count > 0)
            {
                cmbConfig.SelectedIndex = 0;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        public string ConfigName
        {
            get
            {
                return cmbConfig.Text;
            }
        }

        /// <summary>
        /// 選択したコンフィグの行番号(ListItem の Index)
        /// </summary>
        public int ConfigIndex
        {
            get
            {
                return ((ListItem)cmbConfig.SelectedItem).Index;
            }
        }

        /// <summary>
        /// このコンフィグを親とするコンフィグも削除する場合true
        /// </summary>
        public bool DeleteReferenceConfig
        {
            get
            {
                return chkDeleteReference.Checked;
            }
        }

        private IContainer components = null;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeleteConfigSelect));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.cmbConfig = new ComboBox();
            this.label1 = new Label();
            this.chkDeleteReference = new CheckBox();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // cmbConfig
            // 
            resources.ApplyResources(this.cmbConfig, "cmbConfig");
            this.cmbConfig.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbConfig.FormattingEnabled = true;
            this.cmbConfig.Name = "cmbConfig";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkDeleteReference
            // 
            resources.ApplyResources(this.chkDeleteReference, "chkDeleteReference");
            this.chkDeleteReference.Name = "chkDeleteReference";
            this.chkDeleteReference.UseVisualStyleBackColor = true;
            // 
            // DeleteConfigSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkDeleteReference);
            this.Controls.Add(this.cmbConfig);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteConfigSelect";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.DeleteConfigSelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnClose;
        private Button btnOK;
        private ComboBox cmbConfig;
        private Label label1;
        private CheckBox chkDeleteReference;
    }
}
