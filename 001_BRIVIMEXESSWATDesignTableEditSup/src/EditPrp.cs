/*
 * Shows a modal dialog for editing one custom property value. The constructor stores the starting
 * text, the property name and its type, and Load copies the name into a read-only box and the
 * value into the edit box. OK checks the edit box against the stored type and only then closes
 * with DialogResult.OK. After ShowDialog returns, the caller reads the result from Prp. Closing
 * through btnClose leaves DialogResult not equal to OK, which callers such as ItemPrp.Edit treat
 * as no change.
 */
using System;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
using Message = BRIVIMEX.ES.SWAT.Common.Message;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class EditPrp : Form
    {
        private string defaultValue;
        private string prpName;
        /// <summary>
        /// Decides which check btnOK_Click applies. TypeText and every other value get no check at
        /// all.
        /// </summary>
        private ItemPrp.PrpType type;

        private System.ComponentModel.IContainer components = null;
        private Button btnClose;
        private Button btnOK;
        private TextBox txtPrpName;
        private Label label1;
        private Label label2;
        private TextBox txtPrp;

        public EditPrp(string prp, string _prpName, ItemPrp.PrpType _type)
        {
            defaultValue = prp; 
            prpName = _prpName;
            type = _type;
            InitializeComponent();
        }

        private void EditPrp_Load(object sender, EventArgs e)
        {
            txtPrpName.Text = prpName;
            txtPrp.Text = defaultValue;
        }
        
        /// <summary>
        /// OKボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty box skips every type check and is accepted as is, so clearing a value is
            // allowed whatever the type.
            if (!txtPrp.Text.Equals(""))
            {
                if (type == ItemPrp.PrpType.TypeDate)
                {
                    DateTime result;
                    if (!DateTime.TryParse(txtPrp.Text, out result))
                    {
                        Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_028);
                        txtPrp.Focus();
                        return;
                    }
                }
                else if (type == ItemPrp.PrpType.TypeToggle)
                {
                    // The match is exact and case-sensitive against TOGGLE_ON and TOGGLE_OFF, so
                    // "yes" or " Yes" is rejected.
                    if (!txtPrp.Text.Equals(ItemPrp.TOGGLE_ON)
                        && !txtPrp.Text.Equals(ItemPrp.TOGGLE_OFF))
                    {
                        Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_029 + ItemPrp.TOGGLE_ON + Properties.Resources.MSG_030 + ItemPrp.TOGGLE_OFF + Properties.Resources.MSG_031); //NoまたはYesを入力してください。
                        txtPrp.Focus();
                        return;
                    }
                }
                else if (type == ItemPrp.PrpType.TypeNumber)
                {
                    double result;
                    // TryParse uses the current culture's number format, and text that fails to
                    // parse warns before the sign check below is reached.
                    if (!double.TryParse(txtPrp.Text, out result))
                    {
                        Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_013); //数値を入力してください。
                        txtPrp.Focus();
                        return;
                    }

                    // Negative values are rejected after parsing succeeds: "-1" fails here, while
                    // "0" and "2.5" pass.
                    if (result < 0)
                    {
                        Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_032); //0以上の値を入力してください。
                        txtPrp.Focus();
                        return;
                    }
                }
            }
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
        public string Prp
        {
            get
            {
                // Returns the raw box text. It has been checked only if the dialog was closed
                // through OK.
                return txtPrp.Text;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPrp));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.txtPrpName = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtPrp = new TextBox();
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
            // txtPrpName
            resources.ApplyResources(this.txtPrpName, "txtPrpName");
            this.txtPrpName.Name = "txtPrpName";
            this.txtPrpName.ReadOnly = true;
            this.txtPrpName.TabStop = false;
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // txtPrp
            resources.ApplyResources(this.txtPrp, "txtPrp");
            this.txtPrp.Name = "txtPrp";
            // EditPrp
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtPrp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPrpName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPrp";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.EditPrp_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
