/*
 * Reuses the BulkEditConfigSelect dialog, changing only its label and form resources, to pick a
 * column to delete; ItemIndex just reports the base class ConfigIndex of the chosen entry.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 削除する項目(列)の選択画面。選び方はコンフィグの選択画面(BulkEditConfigSelect)と同じ。
    /// </summary>
    public class DeleteItemSelect : BulkEditConfigSelect
    {
        public DeleteItemSelect(List<ListItem> _items)
            : base(_items)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 選択した項目の列番号(ListItem の Index)
        /// </summary>
        public int ItemIndex
        {
            get
            {
                return ConfigIndex;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeleteItemSelect));
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            // 
            // DeleteItemSelect
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "DeleteItemSelect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
