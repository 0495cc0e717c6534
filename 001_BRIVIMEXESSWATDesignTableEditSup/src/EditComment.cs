/*
 * Dialog that edits free comment text. The starting text is held until Load puts it in the text
 * box, and Comment returns the box's current text with no check. Only the OK button sets
 * DialogResult.OK; the controls are protected so EditDescription can reuse the form with its own
 * label.
 */
using System;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// コメントの編集画面。OK ボタンだけが DialogResult.OK にする。
    /// </summary>
    public class EditComment : Form
    {
        /// <summary>
        /// Starting comment, copied into the text box on Load.
        /// </summary>
        private string defaultValue;

        private System.ComponentModel.IContainer components = null;
        // 注記の編集画面(EditDescription)が継承して使う
        protected Button btnClose;
        protected Button btnOK;
        protected Label label1;
        protected TextBox txtComment;

        public EditComment(string _comment)
        {
            defaultValue = _comment;

            InitializeComponent();
        }

        private void EditComment_Load(object sender, EventArgs e)
        {
            txtComment.Text = defaultValue;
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
            // No DialogResult is set here, so a modal dialog closed this way reports Cancel rather
            // than OK.
            Close();
        }

        /// <summary>
        /// コメント(入力されたまま)
        /// </summary>
        public string Comment
        {
            get
            {
                return txtComment.Text;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditComment));
            this.btnClose = new Button();
            this.btnOK = new Button();
            this.label1 = new Label();
            this.txtComment = new TextBox();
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
            // txtComment
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // EditComment
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditComment";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new EventHandler(this.EditComment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
