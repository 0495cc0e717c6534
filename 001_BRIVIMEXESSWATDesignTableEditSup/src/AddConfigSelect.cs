using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 追加するコンフィグの選択画面
    /// </summary>
    public class AddConfigSelect : Form
    {
        private List<string> modelConfigNames;
        private List<string> existConfigNames;
        private string configName = "";
        private string parentConfigName = "";

        public AddConfigSelect(List<string> _modelConfigNames, List<string> _existConfigNames)
        {
            modelConfigNames = _modelConfigNames;
            existConfigNames = _existConfigNames;
        }

        public string ConfigName
        {
            get { return configName; }
        }

        public bool IsModelConfig
        {
            get { return modelConfigNames.Contains(configName); }
        }

        public bool IsReferenceConfig
        {
            get { return !parentConfigName.Equals(""); }
        }

        public string ParentConfigName
        {
            get { return parentConfigName; }
        }
    }
}
