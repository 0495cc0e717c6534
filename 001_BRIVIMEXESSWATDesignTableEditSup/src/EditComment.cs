using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// コメントの編集画面
    /// </summary>
    public class EditComment : Form
    {
        private string defaultValue;

        public EditComment(string _comment)
        {
            defaultValue = _comment;
        }

        public string Comment
        {
            get
            {
                return defaultValue;
            }
        }
    }
}
