/*
 * Dialog that picks a configuration to add to the design table: either one of the model's
 * configurations not yet in the table, or a new typed name that may be derived from a chosen
 * parent. Load fills the model list with names absent from the table, fills the parent list, and
 * picks the starting radio button. rdoConfig_CheckedChanged is wired to both radio buttons and the
 * checkbox, and enables only the inputs of the chosen kind. OK checks a new name before closing
 * with DialogResult.OK, after which the caller reads ConfigName, IsModelConfig, IsReferenceConfig
 * and ParentConfigName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Message = BRIVIMEX.ES.SWAT.Common.Message;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 追加するコンフィグの選択画面。設計表にないモデルのコンフィグか、新しい名前(親を指定して派生にもできる)。
    /// 設計表に既にある名前は受け付けない。
    /// </summary>
    public class AddConfigSelect : Form
    {
        /// <summary>
        /// Names in the model; they fill the add list, head the parent list and decide
        /// IsModelConfig.
        /// </summary>
        private List<string> modelConfigNames;
        /// <summary>
        /// Names already in the table; a name matching one of these regardless of case cannot be
        /// added.
        /// </summary>
        private List<string> existConfigNames;

        private System.ComponentModel.IContainer components = null;
        private Button btnClose;
        private Button btnOK;
        private RadioButton rdoModelConfig;
        private ComboBox cmbModelConfig;
        private RadioButton rdoNewConfig;
        private TextBox txtConfigName;
        private CheckBox chkReference;
        private ComboBox cmbParent;

        public AddConfigSelect(List<string> _modelConfigNames, List<string> _existConfigNames)
        {
            modelConfigNames = _modelConfigNames;
            existConfigNames = _existConfigNames;

            InitializeComponent();
        }

        private void AddConfigSelect_Load(object sender, EventArgs e)
        {
            // 設計表にないモデルのコンフィグ
            foreach (string name in modelConfigNames)
            {
                if (!IsExistConfig(name))
                {
                    cmbModelConfig.Items.Add(name);
                }
            }

            // 親の候補: モデルと設計表のコンフィグ
            List<string> parents = new List<string>(modelConfigNames);
            // Contains here is case-sensitive, so a table name that differs from a model name only
            // in case is listed as a separate parent.
            foreach (string name in existConfigNames)
            {
                if (!parents.Contains(name))
                {
                    parents.Add(name);
                }
            }
            cmbParent.Items.AddRange(parents.ToArray());
            // Needs at least one name in either list; with both lists empty, index 0 does not
            // exist and this setter throws.
            cmbParent.SelectedIndex = 0;

            // 追加できるモデルのコンフィグが無ければ新しい名前だけ
            if (cmbModelConfig.Items.Count > 0)
            {
                cmbModelConfig.SelectedIndex = 0;
                rdoModelConfig.Checked = true;
            }
            else
            {
                rdoModelConfig.Enabled = false;
                rdoNewConfig.Checked = true;
            }
            // Called directly so the enabled states are set even when setting Checked above
            // changed nothing and raised no event.
            rdoConfig_CheckedChanged(null, null);
        }

        /// <summary>
        /// 選んだ種類の入力だけを有効にする(派生はモデルにない新しいコンフィグだけ)
        /// </summary>
        private void rdoConfig_CheckedChanged(object sender, EventArgs e)
        {
            cmbModelConfig.Enabled = rdoModelConfig.Checked;
            txtConfigName.Enabled = rdoNewConfig.Checked;
            chkReference.Enabled = rdoNewConfig.Checked;
            cmbParent.Enabled = rdoNewConfig.Checked && chkReference.Checked;
        }

        /// <summary>
        /// 設計表に既にある名前か(大文字小文字を区別しない)
        /// </summary>
        private bool IsExistConfig(string name)
        {
            // Both sides are upper-cased before comparing, so "Default" matches "DEFAULT".
            return existConfigNames.Exists(conf => conf.ToUpper().Equals(name.ToUpper()));
        }

        /// <summary>
        /// OKボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only typed names are checked; a model choice came from the list that already left
            // out table names.
            if (rdoNewConfig.Checked)
            {
                if (txtConfigName.Text.Equals(""))
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_034); //追加するコンフィグ名を入力してください。
                    txtConfigName.Focus();
                    return;
                }
                if (IsExistConfig(txtConfigName.Text))
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_035); //同じ名前のコンフィグが既に設計表にあります。
                    txtConfigName.Focus();
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // No DialogResult is set, so a dialog shown modally ends with Cancel rather than OK.
            Close();
        }

        /// <summary>
        /// 追加するコンフィグ名
        /// </summary>
        public string ConfigName
        {
            get { return rdoModelConfig.Checked ? cmbModelConfig.Text : txtConfigName.Text; }
        }

        /// <summary>
        /// モデルにあるコンフィグの場合true
        /// </summary>
        public bool IsModelConfig
        {
            // Exact-case match against the model names, so a typed new name equal to a model name
            // also counts as a model configuration.
            get { return modelConfigNames.Contains(ConfigName); }
        }

        /// <summary>
        /// 親を持つ(派生)コンフィグの場合true
        /// </summary>
        public bool IsReferenceConfig
        {
            get { return rdoNewConfig.Checked && chkReference.Checked; }
        }

        /// <summary>
        /// 親コンフィグ名(派生でなければ空欄)
        /// </summary>
        public string ParentConfigName
        {
            get { return IsReferenceConfig ? cmbParent.Text : ""; }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddConfigSelect));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.rdoModelConfig = new RadioButton();
            this.cmbModelConfig = new ComboBox();
            this.rdoNewConfig = new RadioButton();
            this.txtConfigName = new TextBox();
            this.chkReference = new CheckBox();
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
            // rdoModelConfig
            resources.ApplyResources(this.rdoModelConfig, "rdoModelConfig");
            this.rdoModelConfig.Name = "rdoModelConfig";
            this.rdoModelConfig.UseVisualStyleBackColor = true;
            this.rdoModelConfig.CheckedChanged += new EventHandler(this.rdoConfig_CheckedChanged);
            // cmbModelConfig
            resources.ApplyResources(this.cmbModelConfig, "cmbModelConfig");
            this.cmbModelConfig.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbModelConfig.FormattingEnabled = true;
            this.cmbModelConfig.Name = "cmbModelConfig";
            // rdoNewConfig
            resources.ApplyResources(this.rdoNewConfig, "rdoNewConfig");
            this.rdoNewConfig.Name = "rdoNewConfig";
            this.rdoNewConfig.UseVisualStyleBackColor = true;
            this.rdoNewConfig.CheckedChanged += new EventHandler(this.rdoConfig_CheckedChanged);
            // txtConfigName
            resources.ApplyResources(this.txtConfigName, "txtConfigName");
            this.txtConfigName.Name = "txtConfigName";
            // chkReference
            resources.ApplyResources(this.chkReference, "chkReference");
            this.chkReference.Name = "chkReference";
            this.chkReference.UseVisualStyleBackColor = true;
            this.chkReference.CheckedChanged += new EventHandler(this.rdoConfig_CheckedChanged);
            // cmbParent
            resources.ApplyResources(this.cmbParent, "cmbParent");
            this.cmbParent.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParent.FormattingEnabled = true;
            this.cmbParent.Name = "cmbParent";
            // AddConfigSelect
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cmbParent);
            this.Controls.Add(this.chkReference);
            this.Controls.Add(this.txtConfigName);
            this.Controls.Add(this.rdoNewConfig);
            this.Controls.Add(this.cmbModelConfig);
            this.Controls.Add(this.rdoModelConfig);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddConfigSelect";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.AddConfigSelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
