/*
 * Lets the user set a feature's state in a modal dialog, either by picking one of two radio
 * buttons or by clearing both. Load checks the button whose constant matches the starting value,
 * ignoring case. State turns the checked button back into ItemState.STATE_SUPPRESS or
 * STATE_UNSUPPRESS, or into an empty string when neither is checked. OK accepts every choice, so
 * there is no validation step.
 */
using System;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class EditState : Form
    {
        private string defaultValue;
        private string featureName;

        private System.ComponentModel.IContainer components = null;
        private Button btnClose;
        private Button btnOK;
        private Label label1;
        private TextBox txtFeatureName;
        private RadioButton rdoSupress;
        private RadioButton rdoUnsupress;
        private Button btnClear;

        public EditState(string _defaultValue, string _featureName)
        {
            defaultValue = _defaultValue;
            featureName = _featureName;

            InitializeComponent();
        }

        private void EditState_Load(object sender, EventArgs e)
        {
            // The comparison ignores case, so "s" checks the suppress button. Any value matching
            // neither constant, including an empty one, leaves both buttons unchecked.
            if (defaultValue.ToUpper().Equals(ItemState.STATE_SUPPRESS.ToUpper()))
            {
                rdoSupress.Checked = true;
            }

            if (defaultValue.ToUpper().Equals(ItemState.STATE_UNSUPPRESS.ToUpper()))
            {
                rdoUnsupress.Checked = true;
            }

            txtFeatureName.Text = featureName;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Unchecking both makes State return an empty string, so pressing OK afterwards clears
            // the stored state.
            rdoSupress.Checked = false;
            rdoUnsupress.Checked = false;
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
            Close();
        }

        /// <summary>
        /// 文字列
        /// </summary>
        public string State
        {
            get
            {
                string state = "";
                if (rdoSupress.Checked)
                {
                    state = ItemState.STATE_SUPPRESS;
                }

                // This is tested after the suppress button, so it decides the result if both
                // buttons are ever checked.
                if (rdoUnsupress.Checked)
                {
                    state = ItemState.STATE_UNSUPPRESS;
                }

                return state;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditState));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.label1 = new Label();
            this.txtFeatureName = new TextBox();
            this.rdoSupress = new RadioButton();
            this.rdoUnsupress = new RadioButton();
            this.btnClear = new Button();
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
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // txtFeatureName
            resources.ApplyResources(this.txtFeatureName, "txtFeatureName");
            this.txtFeatureName.Name = "txtFeatureName";
            this.txtFeatureName.ReadOnly = true;
            this.txtFeatureName.TabStop = false;
            // rdoSupress
            resources.ApplyResources(this.rdoSupress, "rdoSupress");
            this.rdoSupress.Name = "rdoSupress";
            this.rdoSupress.UseVisualStyleBackColor = true;
            // rdoUnsupress
            resources.ApplyResources(this.rdoUnsupress, "rdoUnsupress");
            this.rdoUnsupress.Name = "rdoUnsupress";
            this.rdoUnsupress.UseVisualStyleBackColor = true;
            // btnClear
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // EditState
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.rdoUnsupress);
            this.Controls.Add(this.rdoSupress);
            this.Controls.Add(this.txtFeatureName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditState";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.EditState_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
