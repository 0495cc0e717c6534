/*
 * Dialog that edits a color kept as a string of the Win32 RGB integer, with an empty string
 * meaning none. ShowColor reparses that string on every change, showing the number on its own
 * color or, for anything that is not an integer, a resource text on the control color. Select and
 * Clear replace the string and redraw; Color returns it whether or not OK was pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 色の編集画面。色は RGB の整数(赤 + 緑×256 + 青×65536)で、空欄は指定なし。
    /// </summary>
    public class EditColor : Form
    {
        private string color;

        private System.ComponentModel.IContainer components = null;
        private Button btnClose;
        private Button btnOK;
        private Label label1;
        private TextBox txtColor;
        private Button btnSelect;
        private Button btnClear;
        private ColorDialog colorDialog1;

        public EditColor(string _color)
        {
            color = _color;

            InitializeComponent();
        }

        private void EditColor_Load(object sender, EventArgs e)
        {
            ShowColor();
        }

        /// <summary>
        /// 色を表示する(数値でない値は指定なしとして表示)
        /// </summary>
        private void ShowColor()
        {
            int rgb;
            if (int.TryParse(color, out rgb))
            {
                txtColor.Text = color;
                // FromWin32 reads red from the low byte, so "255" shows red and "16711680" shows
                // blue.
                txtColor.BackColor = ColorTranslator.FromWin32(rgb);
            }
            else
            {
                txtColor.Text = Properties.Resources.txtColor;
                txtColor.BackColor = SystemColors.Control;
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // With no color set, the picker opens at the control color shown as the background.
            colorDialog1.Color = txtColor.BackColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // ToWin32 packs red + green×256 + blue×65536, so pure blue becomes "16711680".
                color = ColorTranslator.ToWin32(colorDialog1.Color).ToString();
                ShowColor();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // An empty string does not parse as an integer, so ShowColor shows it as no color.
            color = "";
            ShowColor();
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
        /// 色(RGB の整数、指定なしは空欄)
        /// </summary>
        public string Color
        {
            get
            {
                return color;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditColor));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.label1 = new Label();
            this.txtColor = new TextBox();
            this.btnSelect = new Button();
            this.btnClear = new Button();
            this.colorDialog1 = new ColorDialog();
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
            // txtColor
            resources.ApplyResources(this.txtColor, "txtColor");
            this.txtColor.Name = "txtColor";
            this.txtColor.ReadOnly = true;
            this.txtColor.TabStop = false;
            // btnSelect
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // btnClear
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // colorDialog1
            this.colorDialog1.FullOpen = true;
            // EditColor
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtColor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditColor";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.EditColor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
