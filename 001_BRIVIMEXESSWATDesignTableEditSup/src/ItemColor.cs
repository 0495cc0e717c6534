/*
 * Wraps a color cell. Value holds its text, and Edit opens an EditColor dialog seeded with the
 * current color. When that dialog closes with OK, its Color replaces Value and Edit returns true.
 * Any other close leaves Value unchanged and returns false.
 */
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ItemColor : AbstractItem
    {
        public const string COLTYPE_COLOR_JP = "$色";
        public const string COLTYPE_COLOR_EN = "$COLOR";

        private string color = "";

        public ItemColor(bool _isJapanese)
            : base(_isJapanese)
        { 
        }

        public ItemColor(bool _isJapanese, string _value)
            : base(_isJapanese, _value)
        {
        }

        /// <summary>
        /// 編集画面表示
        /// </summary>
        override public bool Edit(Form owner)
        {
            bool result = false;
            EditColor edit = new EditColor(color);
            if (edit.ShowDialog(owner) == DialogResult.OK)
            {
                this.Value = edit.Color;
                result = true;
            }
            // The dialog is created on each call and disposed on both the OK and the cancel path.
            edit.Dispose();
            return result;
        }

        override public string Value
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
    }
}
