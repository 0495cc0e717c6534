/*
 * Wraps a comment cell. Edit opens EditComment with the current comment, and on OK writes the
 * dialog's Comment back through the Value setter and returns true. Otherwise it returns false and
 * leaves the comment as it was.
 */
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ItemComment : AbstractItem
    {
        public const string COLTYPE_COMMENT_JP = "$コメント";
        public const string COLTYPE_COMMENT_EN = "$COMMENT";

        private string comment = "";

        public ItemComment(bool _isJapanese)
            : base(_isJapanese)
        { 
        }

        public ItemComment(bool _isJapanese, string _value)
            : base(_isJapanese, _value)
        {
        }

        /// <summary>
        /// 編集画面表示
        /// </summary>
        override public bool Edit(Form owner)
        {
            bool result = false;
            EditComment edit = new EditComment(comment);
            if (edit.ShowDialog(owner) == DialogResult.OK)
            {
                this.Value = edit.Comment;
                result = true;
            }
            // Disposal happens whether or not the user confirmed, since each Edit call builds a
            // fresh dialog.
            edit.Dispose();
            return result;
        }

        override public string Value
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }
    }
}
