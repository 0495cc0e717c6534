using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 部品番号の編集画面
    /// </summary>
    public class EditPartNumber : Form
    {
        private string defaultValue;

        public EditPartNumber(string _partNumber)
        {
            defaultValue = _partNumber;
        }

        public string PartNumber
        {
            get
            {
                return defaultValue;
            }
        }
    }
}
