/*
 * Holds a dimension cell's value together with the dimension's name and three integer settings
 * fixed at construction. Edit passes the current value and all four of those unchanged to
 * EditDimension. On OK the dialog's Dimension replaces Value and Edit returns true. Only
 * DimensionType exposes one of the settings to other code.
 */
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ItemDimension : AbstractItem
    {
        private int dimensionType;
        private int unitType;
        private int linearUnitType;

        private string dimension = "";
        private string dimensionName = "";

        /// <summary>
        /// Both constructors store the same four settings. This one leaves the value to the base
        /// class, while the other also forwards a starting value.
        /// </summary>
        public ItemDimension(bool _isJapanese, string _dimensionName, int _dimensionType, int _unitType, int _linearUnitType)
            : base(_isJapanese)
        {
            dimensionName = _dimensionName;
            dimensionType = _dimensionType;
            unitType = _unitType;
            linearUnitType = _linearUnitType;
        }

        public ItemDimension(bool _isJapanese, string _value, string _dimensionName, int _dimensionType, int _unitType, int _linearUnitType)
            : base(_isJapanese, _value)
        {
            dimensionName = _dimensionName;
            dimensionType = _dimensionType;
            unitType = _unitType;
            linearUnitType = _linearUnitType;
        }

        /// <summary>
        /// 編集画面表示
        /// </summary>
        override public bool Edit(Form owner)
        {
            bool result = false;
            EditDimension edit = new EditDimension(dimension, dimensionName, dimensionType, unitType, linearUnitType);
            if (edit.ShowDialog(owner) == DialogResult.OK)
            {
                this.Value = edit.Dimension;
                result = true;
            }
            edit.Dispose();
            return result;
        }

        override public string Value
        {
            get
            {
                return dimension;
            }
            set
            {
                dimension = value;
            }
        }

        /// <summary>
        /// Gives read-only access to the type passed at construction. Nothing in this class changes
        /// it afterwards.
        /// </summary>
        public int DimensionType
        {
            get
            {
                return dimensionType;
            }
        }
    }
}
