/*
 * Dialog that edits a part-number setting as one of three special codes or as free text. Load maps
 * the incoming value to a radio button and fills the text box only for free text. After OK, the
 * checked radio button decides what PartNumber returns.
 */
using System;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 部品番号の編集画面。ドキュメント名($D)、コンフィグ名($C)、親のコンフィグ名($P)、またはユーザー指定の文字列。
    /// </summary>
    public class EditPartNumber : Form
    {
        private string defaultValue;

        private System.ComponentModel.IContainer components = null;
        private Button btnClose;
        private Button btnOK;
        private RadioButton rdoDocument;
        private RadioButton rdoConfig;
        private RadioButton rdoParent;
        private RadioButton rdoUser;
        private TextBox txtPartNumber;

        public EditPartNumber(string _partNumber)
        {
            defaultValue = _partNumber;

            InitializeComponent();
        }

        /// <summary>
        /// Runs when the form is first shown, after the constructor has stored defaultValue; that
        /// value must not be null, because ToUpper is called on it directly.
        /// </summary>
        private void EditPartNumber_Load(object sender, EventArgs e)
        {
            // $D/$C/$P は大文字小文字を区別せず選択し、それ以外(空欄を含む)はユーザー指定
            if (defaultValue.ToUpper().Equals(ItemPartNumber.PART_NUMBER_DOCUMENT))
            {
                rdoDocument.Checked = true;
            }
            else if (defaultValue.ToUpper().Equals(ItemPartNumber.PART_NUMBER_CONFIGRATION))
            {
                rdoConfig.Checked = true;
            }
            else if (defaultValue.ToUpper().Equals(ItemPartNumber.PART_NUMBER_PARENT_CONFIGRATION))
            {
                rdoParent.Checked = true;
            }
            else
            {
                rdoUser.Checked = true;
                // Only free text is copied into the box, so it stays empty when a special code was
                // matched.
                txtPartNumber.Text = defaultValue;
            }
            // Needed because CheckedChanged fires only when rdoUser changes; when another button
            // is checked here, rdoUser stays unchecked and the box would otherwise stay enabled.
            txtPartNumber.Enabled = rdoUser.Checked;
        }

        private void rdoUser_CheckedChanged(object sender, EventArgs e)
        {
            // Fires both when rdoUser gains and loses the check, because the buttons share the
            // form and only one can be checked, so the box is enabled only for free text.
            txtPartNumber.Enabled = rdoUser.Checked;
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

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Leaves DialogResult unset, so a ShowDialog caller receives Cancel.
            Close();
        }

        /// <summary>
        /// 部品番号
        /// </summary>
        public string PartNumber
        {
            get
            {
                // Returns the constant itself rather than the original text, so a code entered in
                // another case comes back normalized; free text is returned as typed, possibly
                // empty.
                if (rdoDocument.Checked)
                {
                    return ItemPartNumber.PART_NUMBER_DOCUMENT;
                }
                if (rdoConfig.Checked)
                {
                    return ItemPartNumber.PART_NUMBER_CONFIGRATION;
                }
                if (rdoParent.Checked)
                {
                    return ItemPartNumber.PART_NUMBER_PARENT_CONFIGRATION;
                }
                return txtPartNumber.Text;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPartNumber));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.rdoDocument = new RadioButton();
            this.rdoConfig = new RadioButton();
            this.rdoParent = new RadioButton();
            this.rdoUser = new RadioButton();
            this.txtPartNumber = new TextBox();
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
            // rdoDocument
            resources.ApplyResources(this.rdoDocument, "rdoDocument");
            this.rdoDocument.Name = "rdoDocument";
            this.rdoDocument.UseVisualStyleBackColor = true;
            // rdoConfig
            resources.ApplyResources(this.rdoConfig, "rdoConfig");
            this.rdoConfig.Name = "rdoConfig";
            this.rdoConfig.UseVisualStyleBackColor = true;
            // rdoParent
            resources.ApplyResources(this.rdoParent, "rdoParent");
            this.rdoParent.Name = "rdoParent";
            this.rdoParent.UseVisualStyleBackColor = true;
            // rdoUser
            resources.ApplyResources(this.rdoUser, "rdoUser");
            this.rdoUser.Name = "rdoUser";
            this.rdoUser.UseVisualStyleBackColor = true;
            this.rdoUser.CheckedChanged += new EventHandler(this.rdoUser_CheckedChanged);
            // txtPartNumber
            resources.ApplyResources(this.txtPartNumber, "txtPartNumber");
            this.txtPartNumber.Name = "txtPartNumber";
            // EditPartNumber
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtPartNumber);
            this.Controls.Add(this.rdoUser);
            this.Controls.Add(this.rdoParent);
            this.Controls.Add(this.rdoConfig);
            this.Controls.Add(this.rdoDocument);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPartNumber";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.EditPartNumber_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
