using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 寸法値の編集画面
    /// </summary>
    public class EditDimension : Form
    {
        private string defaultValue;
        private string dimensionName;
        private int dimensionType;
        private int unitType;
        private int linearUnitType;

        public EditDimension(string _dimension, string _dimensionName, int _dimensionType, int _unitType, int _linearUnitType)
        {
            defaultValue = _dimension;
            dimensionName = _dimensionName;
            dimensionType = _dimensionType;
            unitType = _unitType;
            linearUnitType = _linearUnitType;
        }

        public string Dimension
        {
            get
            {
                return defaultValue;
            }
        }
    }
}
