/*
 * Reuses the BulkEditConfigSelect selection dialog to choose one column instead of a
 * configuration, and adds a checkbox asking to set the same value for every configuration.
 * ItemIndex just reports the base class ConfigIndex, and InitializeComponent applies this class's
 * resources over the inherited label and buttons.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 一括編集する項目(列)の選択画面。選び方はコンフィグの選択画面(BulkEditConfigSelect)と同じで、
    /// 「全コンフィグに同じ値を設定する」を加える。
    /// </summary>
    public class BulkEditItemSelect : BulkEditConfigSelect
    {
        public BulkEditItemSelect(List<ListItem> _items)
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

        /// <summary>
        /// 全コンフィグに同じ値を設定する場合true
        /// </summary>
        public bool SetAllConfig
        {
            get
            {
                return chkSetAllConfig.Checked;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BulkEditItemSelect));
            this.chkSetAllConfig = new CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            // 
            // chkSetAllConfig
            // 
            resources.ApplyResources(this.chkSetAllConfig, "chkSetAllConfig");
            this.chkSetAllConfig.Name = "chkSetAllConfig";
            this.chkSetAllConfig.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            // 
            // BulkEditItemSelect
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkSetAllConfig);
            this.Name = "BulkEditItemSelect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CheckBox chkSetAllConfig;
    }
}
