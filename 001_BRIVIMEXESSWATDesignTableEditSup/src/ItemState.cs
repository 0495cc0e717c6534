/*
 * Wraps a feature-state cell. It stores the current state text and the feature's name, which is
 * used only for display in the dialog. Edit opens EditState with both, and on OK writes the
 * dialog's State back into Value, which may be empty if the user cleared both choices.
 */
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ItemState : AbstractItem
    {
        public const string COLTYPE_STATE_JP = "$状態";
        public const string COLTYPE_STATE_EN = "$STATE";

        public const string STATE_SUPPRESS = "S";
        public const string STATE_UNSUPPRESS = "U";

        private string state = "";
        private string featureName = "";

        public ItemState(bool _isJapanese, string _featureName)
            : base(_isJapanese)
        {
            featureName = _featureName;
        }

        public ItemState(bool _isJapanese, string _value, string _featureName)
            : base(_isJapanese, _value)
        {
            featureName = _featureName;
        }

        /// <summary>
        /// 編集画面表示
        /// </summary>
        override public bool Edit(Form owner)
        {
            bool result = false;
            // EditState compares the starting state to the suppress and unsuppress constants
            // ignoring case. Any other stored text opens the dialog with nothing selected.
            EditState edit = new EditState(state, featureName);
            if (edit.ShowDialog(owner) == DialogResult.OK)
            {
                this.Value = edit.State;
                result = true;
            }
            edit.Dispose();
            return result;
        }

        override public string Value
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
    }
}
