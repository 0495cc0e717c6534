using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 注記の編集画面
    /// </summary>
    public class EditDescription : Form
    {
        private string defaultValue;

        public EditDescription(string _description)
        {
            defaultValue = _description;
        }

        public string Description
        {
            get
            {
                return defaultValue;
            }
        }
    }
}
