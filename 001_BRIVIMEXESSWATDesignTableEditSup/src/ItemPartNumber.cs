/*
 * Wraps a part-number cell. Value holds the text, and Edit opens EditPartNumber seeded with the
 * current part number. When the user confirms with OK, the dialog's PartNumber replaces Value and
 * Edit returns true. Otherwise Edit returns false and the dialog is simply disposed.
 */
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ItemPartNumber : AbstractItem
    {
        public const string COLTYPE_PART_NUMBER_JP = "$部品番号";
        public const string COLTYPE_PART_NUMBER_EN = "$PARTNUMBER";

        public const string PART_NUMBER_DOCUMENT = "$D";
        public const string PART_NUMBER_CONFIGRATION = "$C";
        public const string PART_NUMBER_PARENT_CONFIGRATION = "$P";

        private string partNumber = "";

        public ItemPartNumber(bool _isJapanese)
            : base(_isJapanese)
        { 
        }

        public ItemPartNumber(bool _isJapanese, string _value)
            : base(_isJapanese, _value)
        {
        }

        /// <summary>
        /// 編集画面表示
        /// </summary>
        override public bool Edit(Form owner)
        {
            bool result = false;
            // The dialog starts from the stored part number, so an edit changes the current value
            // rather than starting empty.
            EditPartNumber edit = new EditPartNumber(partNumber);
            if (edit.ShowDialog(owner) == DialogResult.OK)
            {
                this.Value = edit.PartNumber;
                result = true;
            }
            edit.Dispose();
            return result;
        }

        override public string Value
        {
            get
            {
                return partNumber;
            }
            set
            {
                partNumber = value;
            }
        }
    }
}
