using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 削除する項目の選択画面
    /// </summary>
    public class DeleteItemSelect : Form
    {
        private List<ListItem> items = null;
        private ListItem selected = null;

        public DeleteItemSelect(List<ListItem> _items)
        {
            this.items = _items;
        }

        public int ItemIndex
        {
            get { return selected == null ? -1 : selected.Index; }
        }
    }
}
