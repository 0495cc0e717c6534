/*
 * Dialog for choosing the parent configuration of one configuration. The constructor only stores
 * the current parent, the edited configuration's name and the two name lists. Load then fills the
 * drop-down from those lists, leaves out the edited configuration and preselects the current
 * parent. OK closes with DialogResult.OK, and the caller then reads ParentConfigName, where an
 * empty string means no parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 親コンフィグの編集画面。モデルと設計表のコンフィグ(自分を除く)から選ぶ。空欄は親なし。
    /// </summary>
    public class EditParent : Form
    {
        private string defaultValue;
        private string configName;
        private List<string> modelConfigNames;
        private List<string> designConfigNames;

        private System.ComponentModel.IContainer components = null;
        private Button btnClose;
        private Button btnOK;
        private TextBox txtConfigName;
        private Label label1;
        private Label label2;
        private ComboBox cmbParent;

        public EditParent(string _parent, string _configName, List<string> _modelConfigNames, List<string> _designConfigNames)
        {
            defaultValue = _parent;
            configName = _configName;
            modelConfigNames = _modelConfigNames;
            designConfigNames = _designConfigNames;

            InitializeComponent();
        }

        private void EditParent_Load(object sender, EventArgs e)
        {
            txtConfigName.Text = configName;

            // 親の候補: 空欄(親なし)、モデルのコンフィグ、設計表だけのコンフィグ
            List<string> names = new List<string>();
            names.Add("");
            foreach (string name in modelConfigNames)
            {
                names.Add(name);
            }
            foreach (string name in designConfigNames)
            {
                // Names already taken from the model are skipped, so a name in both lists appears
                // once; for model ["A","B"], design ["B","C"] and configName "B" the list ends as
                // "", "A", "C".
                if (!names.Contains(name))
                {
                    names.Add(name);
                }
            }
            names.Remove(configName);
            cmbParent.Items.AddRange(names.ToArray());
            // If defaultValue is not among the items, nothing is selected and ParentConfigName
            // returns an empty string until the user picks one.
            cmbParent.SelectedItem = defaultValue;
        }

        /// <summary>
        /// OKボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closing without setting DialogResult makes a ShowDialog caller receive Cancel.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 親コンフィグ名(親なしは空欄)
        /// </summary>
        public string ParentConfigName
        {
            get
            {
                // In DropDownList mode the text is the selected item, so the value is always one
                // of the offered names or empty.
                return cmbParent.Text;
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditParent));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.txtConfigName = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.cmbParent = new ComboBox();
            this.SuspendLayout();
            // btnClose
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // btnOK
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // txtConfigName
            resources.ApplyResources(this.txtConfigName, "txtConfigName");
            this.txtConfigName.Name = "txtConfigName";
            this.txtConfigName.ReadOnly = true;
            this.txtConfigName.TabStop = false;
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // cmbParent
            resources.ApplyResources(this.cmbParent, "cmbParent");
            this.cmbParent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParent.FormattingEnabled = true;
            this.cmbParent.Name = "cmbParent";
            // EditParent
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cmbParent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtConfigName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditParent";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.EditParent_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
