/*
 * Holds the parent configuration cell of one configuration row. Edit opens EditParent with the
 * current parent, this row's configuration name and the two lists of configuration names. When the
 * dialog closes with OK, the dialog's ParentConfigName becomes Value. The lists can be swapped
 * through their setters between edits.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ItemParent : AbstractItem
    {
        public const string COLTYPE_PARENT_JP = "$親";
        public const string COLTYPE_PARENT_EN = "$PARENT";

        string configName;
        List<string> modelConfigNames;
        /// <summary>
        /// Set only through DesignConfigNames. Edit passes whatever this holds at that moment,
        /// including null if the setter was never called.
        /// </summary>
        List<string> designConfigNames;
        private string parent = "";

        public ItemParent(bool _isJapanese, string _configName, List<string> _modelConfigNames)
            : base(_isJapanese)
        {
            configName = _configName;
            modelConfigNames = _modelConfigNames;
        }

        public ItemParent(bool _isJapanese, string _value, string _configName, List<string> _modelConfigNames)
            : base(_isJapanese, _value)
        {
            configName = _configName;
            modelConfigNames = _modelConfigNames;
        }

        /// <summary>
        /// 編集画面表示
        /// </summary>
        override public bool Edit(Form owner)
        {
            bool result = false;
            // The lists are handed over as references, so the dialog sees the lists most recently
            // assigned.
            EditParent edit = new EditParent(parent, configName, modelConfigNames, designConfigNames);
            if (edit.ShowDialog(owner) == DialogResult.OK)
            {
                this.Value = edit.ParentConfigName;
                result = true;
            }
            edit.Dispose();
            return result;
        }

        override public string Value
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        /// <summary>
        /// The setters let the caller refresh the name lists after construction. The next Edit call
        /// passes the new lists to EditParent.
        /// </summary>
        public List<string> ModelConfigNames
        {
            set
            {
                modelConfigNames = value;
            }
        }

        public List<string> DesignConfigNames
        {
            set
            {
                designConfigNames = value;
            }
        }
    }
}
