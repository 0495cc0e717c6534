/*
 * Reuses the comment dialog for a description, changing only the label and form resources;
 * Description returns the base Comment text as typed.
 */
using System.ComponentModel;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 注記の編集画面。入力はコメントの編集画面(EditComment)と同じ文字列。
    /// </summary>
    public class EditDescription : EditComment
    {
        public EditDescription(string _description)
            : base(_description)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 注記(入力されたまま)
        /// </summary>
        public string Description
        {
            get
            {
                return Comment;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditDescription));
            this.SuspendLayout();
            // label1
            resources.ApplyResources(this.label1, "label1");
            // EditDescription
            resources.ApplyResources(this, "$this");
            this.Name = "EditDescription";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
