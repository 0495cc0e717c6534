using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 削除するコンフィグの選択画面
    /// </summary>
    public class DeleteConfigSelect : Form
    {
        private List<ListItem> configList = null;
        private ListItem selected = null;

        public DeleteConfigSelect(List<ListItem> _configList)
        {
            this.configList = _configList;
        }

        public int ConfigIndex
        {
            get { return selected == null ? -1 : selected.Index; }
        }

        public string ConfigName
        {
            get { return selected == null ? "" : selected.Name; }
        }

        public bool DeleteReferenceConfig
        {
            get { return false; }
        }
    }
}
