/*
 * Wraps a description cell. Value reads and writes the stored text directly. Edit shows
 * EditDescription seeded with that text, copies the dialog's Description into Value when the user
 * confirms with OK, and returns whether that happened.
 */
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ItemDescription : AbstractItem
    {
        public const string COLTYPE_DESCRIPTION_JP = "$注記";
        public const string COLTYPE_DESCRIPTION_EN = "$DESCRIPTION";

        private string description = "";

        public ItemDescription(bool _isJapanese)
            : base(_isJapanese)
        { 
        }

        public ItemDescription(bool _isJapanese, string _value)
            : base(_isJapanese, _value)
        {
        }

        /// <summary>
        /// 編集画面表示
        /// </summary>
        override public bool Edit(Form owner)
        {
            bool result = false;
            EditDescription edit = new EditDescription(description);
            if (edit.ShowDialog(owner) == DialogResult.OK)
            {
                this.Value = edit.Description;
                result = true;
            }
            // The per-call dialog is disposed after its result has been read, on both outcomes.
            edit.Dispose();
            return result;
        }

        override public string Value
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
    }
}
