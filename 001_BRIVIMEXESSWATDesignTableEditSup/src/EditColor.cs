using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 色の編集画面
    /// </summary>
    public class EditColor : Form
    {
        private string defaultValue;

        public EditColor(string _color)
        {
            defaultValue = _color;
        }

        public string Color
        {
            get
            {
                return defaultValue;
            }
        }
    }
}
