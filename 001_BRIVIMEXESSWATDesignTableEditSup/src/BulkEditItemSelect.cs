using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 一括編集する項目の選択画面
    /// </summary>
    public class BulkEditItemSelect : Form
    {
        private List<ListItem> items = null;
        private ListItem selected = null;

        public BulkEditItemSelect(List<ListItem> _items)
        {
            this.items = _items;
        }

        public int ItemIndex
        {
            get { return selected == null ? -1 : selected.Index; }
        }

        public bool SetAllConfig
        {
            get { return false; }
        }
    }
}
