/*
 * Base for one design table cell item: each subclass supplies its own Value string and its own
 * edit dialog, and ToString returns Value so the item can be listed and written back as is. Both
 * constructors store the language flag; the second also assigns Value, which runs the subclass
 * setter before the subclass constructor body has run.
 */
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 設計表のセルの項目(列の種別ごとのサブクラスが値と編集画面を持つ)
    /// </summary>
    public abstract class AbstractItem
    {
        /// <summary>
        /// 項目種別(設計表の見出しの種類)
        /// </summary>
        public enum ItemType
        {
            Dimension,
            State,
            Tolerance,
            PartNumber,
            Color,
            Comment,
            Description,
            Prp,
            Parent,
            Other
        }

        protected bool isJapanese;
        /// <summary>
        /// Items start editable; only setting IsEditable to false changes that.
        /// </summary>
        protected bool isEditable = true;

        protected AbstractItem(bool _isJapanese)
        {
            isJapanese = _isJapanese;
        }

        protected AbstractItem(bool _isJapanese, string _value)
        {
            isJapanese = _isJapanese;
            Value = _value;
        }

        /// <summary>
        /// 編集画面表示。OK で閉じた場合true
        /// </summary>
        public abstract bool Edit(Form owner);

        /// <summary>
        /// セルの値(設計表に書く文字列)
        /// </summary>
        public abstract string Value { get; set; }

        /// <summary>
        /// 編集できる場合true
        /// </summary>
        public bool IsEditable
        {
            get { return isEditable; }
            set { isEditable = value; }
        }

        /// <summary>
        /// 表示と設計表への書込みに使う値
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }
}
