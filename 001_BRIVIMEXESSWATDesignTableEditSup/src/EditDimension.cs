/*
 * Dialog that edits one dimension value shown beside its read-only name. Load copies the name and
 * starting value into the boxes. OK closes with DialogResult.OK only for an empty value or for
 * text that InputCheck.IsNumeric accepts; anything else shows a warning and keeps the dialog open.
 * Dimension returns the text as typed, so a caller receives exactly the string that passed this
 * check.
 */
using System;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
using Message = BRIVIMEX.ES.SWAT.Common.Message;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 寸法値の編集画面。値はドキュメントの単位のまま(角度寸法も同じ)。OK は数値か空欄の時だけ閉じる。
    /// </summary>
    public class EditDimension : Form
    {
        private string defaultValue;
        private string dimensionName;

        private System.ComponentModel.IContainer components = null;
        private Button btnClose;
        private Button btnOK;
        private TextBox txtDimensionName;
        private Label label1;
        private Label label2;
        private TextBox txtDimension;

        public EditDimension(string _dimension, string _dimensionName, int _dimensionType, int _unitType, int _linearUnitType)
        {
            defaultValue = _dimension;
            dimensionName = _dimensionName;

            InitializeComponent();
        }

        private void EditDimension_Load(object sender, EventArgs e)
        {
            txtDimensionName.Text = dimensionName;
            txtDimension.Text = defaultValue;
        }

        /// <summary>
        /// OKボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // 空欄はそのまま(セルを空にする)
            if (!txtDimension.Text.Equals("") && !InputCheck.IsNumeric(txtDimension.Text))
            {
                Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_013); //数値を入力してください。
                // Focus returns to the value box so the entry can be corrected in place.
                txtDimension.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Without DialogResult.OK a modal caller gets Cancel, though the text typed so far is
            // still readable through Dimension.
            Close();
        }

        /// <summary>
        /// 寸法値(入力されたまま)
        /// </summary>
        public string Dimension
        {
            get
            {
                return txtDimension.Text;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDimension));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.txtDimensionName = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtDimension = new TextBox();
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
            // txtDimensionName
            resources.ApplyResources(this.txtDimensionName, "txtDimensionName");
            this.txtDimensionName.Name = "txtDimensionName";
            this.txtDimensionName.ReadOnly = true;
            this.txtDimensionName.TabStop = false;
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // txtDimension
            resources.ApplyResources(this.txtDimension, "txtDimension");
            this.txtDimension.Name = "txtDimension";
            // EditDimension
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtDimension);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDimensionName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditDimension";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.EditDimension_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
