/*
 * Runs a modal dialog that edits a dimension's tolerance: a type picked from a combo box plus
 * optional upper and lower values. Load fills the combo box from the supplied type list and
 * restores the starting selection and values. Each selection change enables only the value boxes
 * that the chosen type uses. OK checks each enabled box for emptiness, numeric form, range and
 * sign, and stops at the first failure. The caller then reads Index, Upper and Lower. A disabled
 * box reads as an empty string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
using Message = BRIVIMEX.ES.SWAT.Common.Message;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class EditTolerance : Form
    {
        /// <summary>
        /// Supplies the combo box entries in order, so a combo index is also a position in this
        /// list.
        /// </summary>
        List<ItemTolerance.ToleranceType> ToleranceTypeList;
        /// <summary>
        /// Must be -1 or a valid index into ToleranceTypeList by the time Load runs, because
        /// assigning SelectedIndex outside that range throws.
        /// </summary>
        private int toleranceTypeIndex;
        private string toleranceUpper;
        private string toleranceLower;
        private string dimensionName;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox txtDimensionName;
        private Label label2;
        private ComboBox cmbType;
        private Label label3;
        private Label label4;
        private Button btnClose;
        private Button btnOK;
        private TextBox txtUpper;
        private TextBox txtLower;

        public EditTolerance(List<ItemTolerance.ToleranceType> _ToleranceTypeList, int _toleranceTypeIndex, string _toleranceUpper, string _toleranceLower, string _dimensionName)
        {
            ToleranceTypeList = _ToleranceTypeList;
            toleranceTypeIndex = _toleranceTypeIndex;
            toleranceUpper = _toleranceUpper;
            toleranceLower = _toleranceLower;
            dimensionName = _dimensionName;

            InitializeComponent();
        }

        /// <summary>
        /// Assigning SelectedIndex raises cmbType_SelectedIndexChanged when the index changes,
        /// which sets the enabled state of both boxes. With -1 no event fires, and both boxes keep
        /// their default enabled state.
        /// </summary>
        private void EditTolerance_Load(object sender, EventArgs e)
        {
            // Items are added in list order, which is what lets Index be used as a list position
            // by the caller.
            foreach (ItemTolerance.ToleranceType data in ToleranceTypeList)
            {
                cmbType.Items.Add(data.Text);
            }

            //公差タイプ
            cmbType.SelectedIndex = toleranceTypeIndex;
            //上限許容差
            txtUpper.Text = toleranceUpper;
            //下限許容差
            txtLower.Text = toleranceLower;

            //寸法名
            txtDimensionName.Text = dimensionName;
        }
        
        /// <summary>
        /// 公差タイプ選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //上限許容差
            if (cmbType.Text.Equals("上下寸法許容差")
                || cmbType.Text.Equals("許容境界寸法")
                || cmbType.Text.Equals("普通許容差"))
            {
                // Only the three listed type names take an upper value, and only the first two of
                // them also take a lower value. Any other type disables both boxes.
                txtUpper.Enabled = true;
            }
            else
            {
                txtUpper.Enabled = false;
            }

            //下限許容差
            if (cmbType.Text.Equals("上下寸法許容差")
                || cmbType.Text.Equals("許容境界寸法"))
            {
                txtLower.Enabled = true;
            }
            else
            {
                txtLower.Enabled = false;
            }
        }
        
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// OKボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //上限許容差
            if (txtUpper.Enabled)
            {
                // Checks run only on enabled boxes, in the order empty, numeric, range, sign. The
                // first failure shows a warning, focuses the box and returns, leaving the dialog
                // open.
                if (txtUpper.Text.Equals(""))
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_012); //上限値を入力してください
                    txtUpper.Focus();
                    return;
                }

                if (!InputCheck.IsNumeric(txtUpper.Text))
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_013); //数値を入力してください
                    txtUpper.Focus();
                    return;
                }

                // The upper value must lie between -10 and 10 inclusive, so "-10" and "10" pass
                // and "10.5" is rejected.
                if (double.Parse(txtUpper.Text) < -10
                    || double.Parse(txtUpper.Text) > 10)
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_014); //数値の上限値が10、下限値が-10になります
                    txtUpper.Focus();
                    return;
                }

                // This runs after the range check, so text like "+5" that passes IsNumeric and the
                // range is still rejected here. Substring cannot fail, because empty text was
                // already rejected above.
                if (txtUpper.Text.Substring(0, 1).Equals("+"))
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_015); //数値の上限値は、符号の「+」を付けず入力してください
                    txtUpper.Focus();
                    return;
                }
            }

            //下限許容差
            if (txtLower.Enabled)
            {
                if (txtLower.Text.Equals(""))
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_016); //下限値を入力してください
                    txtLower.Focus();
                    return;
                }

                if (!InputCheck.IsNumeric(txtLower.Text))
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_013); //数値を入力してください
                    txtLower.Focus();
                    return;
                }

                // The lower value is entered as a magnitude from 0 to 10 inclusive.
                if (double.Parse(txtLower.Text) < 0
                    || double.Parse(txtLower.Text) > 10)
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_017); //数値の下限値の範囲は、0以上から10以下となります。
                    txtLower.Focus();
                    return;
                }

                // This catches text such as "-0". It parses to zero and passes the range check
                // above, but is then rejected here for its sign.
                if (txtLower.Text.Substring(0, 1).Equals("-"))
                {
                    Message.ShowWarningMessage(DesignTableEditSupport.APP_NAME, Properties.Resources.MSG_018); //数値の下限値は、符号の「-」を付けず入力してください。
                    txtLower.Focus();
                    return;
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 公差タイプ
        /// </summary>
        public int Index
        {
            get
            {
                // Returns the position of the chosen type in ToleranceTypeList, or -1 if nothing
                // is selected.
                return cmbType.SelectedIndex;
            }
        }

        /// <summary>
        /// 上限
        /// </summary>
        public string Upper
        {
            get
            {
                string upper = "";

                // A disabled box yields an empty string, so any starting text it still holds is
                // dropped for types that take no upper value.
                if (txtUpper.Enabled)
                {
                    upper = txtUpper.Text;
                }
                return upper;
            }
        }

        /// <summary>
        /// 下限
        /// </summary>
        public string Lower
        {
            get
            {
                string lower = "";
                // As with Upper, an empty string comes back whenever the chosen type takes no
                // lower value.
                if (txtLower.Enabled)
                {
                    lower = txtLower.Text;
                }
                return lower;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTolerance));
            this.label1 = new Label();
            this.txtDimensionName = new TextBox();
            this.label2 = new Label();
            this.cmbType = new ComboBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.txtUpper = new TextBox();
            this.txtLower = new TextBox();
            this.SuspendLayout();
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // txtDimensionName
            resources.ApplyResources(this.txtDimensionName, "txtDimensionName");
            this.txtDimensionName.Name = "txtDimensionName";
            this.txtDimensionName.ReadOnly = true;
            this.txtDimensionName.TabStop = false;
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // cmbType
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Name = "cmbType";
            this.cmbType.SelectedIndexChanged += new EventHandler(this.cmbType_SelectedIndexChanged);
            // label3
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // label4
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // txtUpper
            resources.ApplyResources(this.txtUpper, "txtUpper");
            this.txtUpper.Name = "txtUpper";
            // txtLower
            resources.ApplyResources(this.txtLower, "txtLower");
            this.txtLower.Name = "txtLower";
            // EditTolerance
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtLower);
            this.Controls.Add(this.txtUpper);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDimensionName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditTolerance";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.EditTolerance_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
