/*
 * Reuses the BulkEditConfigSelect selection dialog to pick a configuration row to delete, and adds
 * a checkbox asking whether configurations derived from it go too; DeleteReferenceConfig only
 * reports that checkbox, leaving the deleting to the caller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 削除するコンフィグ(行)の選択画面。選び方はコンフィグの選択画面(BulkEditConfigSelect)と同じで、
    /// 「派生するコンフィグも削除する」を加える。
    /// </summary>
    public class DeleteConfigSelect : BulkEditConfigSelect
    {
        public DeleteConfigSelect(List<ListItem> _configList)
            : base(_configList)
        {
            InitializeComponent();
        }

        /// <summary>
        /// このコンフィグを親とするコンフィグも削除する場合true
        /// </summary>
        public bool DeleteReferenceConfig
        {
            get
            {
                return chkDeleteReference.Checked;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeleteConfigSelect));
            this.chkDeleteReference = new CheckBox();
            this.SuspendLayout();
            // 
            // chkDeleteReference
            // 
            resources.ApplyResources(this.chkDeleteReference, "chkDeleteReference");
            this.chkDeleteReference.Name = "chkDeleteReference";
            this.chkDeleteReference.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            // 
            // DeleteConfigSelect
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkDeleteReference);
            this.Name = "DeleteConfigSelect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CheckBox chkDeleteReference;
    }
}
