using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 一括編集する項目(列)の選択画面。OK ボタンだけが DialogResult.OK にする。
    /// </summary>
    public class BulkEditItemSelect : Form
    {
        private List<ListItem> items = null;

        public BulkEditItemSelect(List<ListItem> _items)
        {
            this.items = _items;

            InitializeComponent();
        }

        private void BulkEditItemSelect_Load(object sender, EventArgs e)
        {
            // 項目リストの設定(見出しを表示する)。項目が無ければ OK は押せない
            cmbItem.Items.AddRange(items.ToArray());
            cmbItem.DisplayMember = "Name";
            if (cmbItem.Items.Count > 0)
            {
                cmbItem.SelectedIndex = 0;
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

        /// <summary>
        /// 選択した項目の列番号(ListItem の Index)
        /// </summary>
        public int ItemIndex
        {
            get
            {
                return ((ListItem)cmbItem.SelectedItem).Index;
            }
        }

        /// <summary>
        /// 全コンフィグに同じ値を設定する場合true
        /// </summary>
        public bool SetAllConfig
        {
            get
            {
                return chkSetAllConfig.Checked;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BulkEditItemSelect));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.cmbItem = new ComboBox();
            this.label1 = new Label();
            this.chkSetAllConfig = new CheckBox();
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
            // cmbItem
            // 
            resources.ApplyResources(this.cmbItem, "cmbItem");
            this.cmbItem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbItem.FormattingEnabled = true;
            this.cmbItem.Name = "cmbItem";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkSetAllConfig
            // 
            resources.ApplyResources(this.chkSetAllConfig, "chkSetAllConfig");
            this.chkSetAllConfig.Name = "chkSetAllConfig";
            this.chkSetAllConfig.UseVisualStyleBackColor = true;
            // 
            // BulkEditItemSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkSetAllConfig);
            this.Controls.Add(this.cmbItem);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BulkEditItemSelect";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.BulkEditItemSelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnClose;
        private Button btnOK;
        private ComboBox cmbItem;
        private Label label1;
        private CheckBox chkSetAllConfig;
    }
}
