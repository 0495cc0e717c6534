using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 親コンフィグの編集画面
    /// </summary>
    public class EditParent : Form
    {
        private string defaultValue;
        private string configName;
        private List<string> modelConfigNames;
        private List<string> designConfigNames;

        public EditParent(string _parent, string _configName, List<string> _modelConfigNames, List<string> _designConfigNames)
        {
            defaultValue = _parent;
            configName = _configName;
            modelConfigNames = _modelConfigNames;
            designConfigNames = _designConfigNames;
        }

        public string ParentConfigName
        {
            get
            {
                return defaultValue;
            }
        }
    }
}
