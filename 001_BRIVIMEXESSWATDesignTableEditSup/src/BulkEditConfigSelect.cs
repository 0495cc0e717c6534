/*
 * A small fixed-size dialog lets the user pick one configuration from a list of ListItem entries
 * supplied by the caller. It shows each entry's Name and exposes the chosen Name and Index. OK
 * sets DialogResult to OK before closing, while the close button leaves it unset, so callers test
 * for OK. With an empty list, both the combo and OK are disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class BulkEditConfigSelect : Form
    {
        private List<ListItem> designConfigNames = null;

        public BulkEditConfigSelect(List<ListItem> _designConfigNames)
        {
            this.designConfigNames = _designConfigNames;

            InitializeComponent();
        }

        private void BulkEditConfigSelect_Load(object sender, EventArgs e)
        {
            // コンフィグリストの設定
            ListItem[] names = new ListItem[designConfigNames.Count];
            // Items are copied into the combo; the list itself is not bound, so later changes to
            // it don't reach the combo.
            designConfigNames.CopyTo(names);
            cmbConfig.Items.AddRange(names);
            cmbConfig.DisplayMember = "Name";
            cmbConfig.ValueMember = "Index";

            if (cmbConfig.Items.Count > 0)
            {
                cmbConfig.SelectedIndex = 0;
            }
            else
            {
                cmbConfig.Enabled = false;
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

        public int ConfigIndex
        {
            get
            {
                // Reads the Index stored on the selected ListItem, which can differ from its
                // position in the combo. Load selects the first entry whenever the list is
                // non-empty.
                return ((ListItem)cmbConfig.SelectedItem).Index;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BulkEditConfigSelect));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.cmbConfig = new ComboBox();
            this.label1 = new Label();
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
            // BulkEditConfigSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cmbConfig);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BulkEditConfigSelect";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.BulkEditConfigSelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // 選択画面(DeleteConfigSelect など)が継承して使う
        protected Button btnClose;
        protected Button btnOK;
        protected ComboBox cmbConfig;
        protected Label label1;
    }
}
