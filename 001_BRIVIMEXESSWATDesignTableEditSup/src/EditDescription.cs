using System;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 注記の編集画面。OK ボタンだけが DialogResult.OK にする。
    /// </summary>
    public class EditDescription : Form
    {
        private string defaultValue;

        private System.ComponentModel.IContainer components = null;
        private Button btnClose;
        private Button btnOK;
        private Label label1;
        private TextBox txtDescription;

        public EditDescription(string _description)
        {
            defaultValue = _description;

            InitializeComponent();
        }

        private void EditDescription_Load(object sender, EventArgs e)
        {
            txtDescription.Text = defaultValue;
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
        /// 注記(入力されたまま)
        /// </summary>
        public string Description
        {
            get
            {
                return txtDescription.Text;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDescription));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.label1 = new Label();
            this.txtDescription = new TextBox();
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
            // txtDescription
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // EditDescription
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditDescription";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.EditDescription_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
