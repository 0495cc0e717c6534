/*
 * Represents a custom property cell, whose editing depends on the property's data type in the
 * SOLIDWORKS model. GetPrpType asks each configuration's custom property manager for the type and
 * reduces the answers to one PrpType. The constructors take that type and mark the item not
 * editable for TypeNone and TypeReadOnly. Edit passes the type to EditPrp, which validates input
 * against it.
 */
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ItemPrp : AbstractItem
    {
        public const string COLTYPE_PRP_JP = "$PRP";
        public const string COLTYPE_PRP_EN = "$PRP";

        public const string TOGGLE_ON = "Yes";
        public const string TOGGLE_OFF = "No";

        /// <summary>
        /// TypeNone means no configuration reported the property, and TypeReadOnly means
        /// configurations disagree on its type. Both make the item not editable.
        /// </summary>
        public enum PrpType
        {
            TypeNone,
            TypeText,
            TypeDate,
            TypeNumber,
            TypeToggle,
            TypeReadOnly,
        }

        private PrpType type;
        private string prp = "";
        private string prpName = "";

        public ItemPrp(bool _isJapanese, string _prpName, PrpType _type)
            : base(_isJapanese)
        {
            prpName = _prpName;
            type = _type;

            // isEditable is inherited and is only ever cleared here, never set, so any other type
            // keeps the base class's setting.
            if (type.Equals(PrpType.TypeNone) || type.Equals(PrpType.TypeReadOnly))
            {
                isEditable = false;
            }
        }

        public ItemPrp(bool _isJapanese, string _value, string _prpName, PrpType _type)
            : base(_isJapanese, _value)
        {
            prpName = _prpName;
            type = _type;

            if (type.Equals(PrpType.TypeNone) || type.Equals(PrpType.TypeReadOnly))
            {
                isEditable = false;
            }
        }

        /// <summary>
        /// 編集画面表示
        /// </summary>
        override public bool Edit(Form owner)
        {
            bool result = false;
            EditPrp edit = new EditPrp(prp, prpName, type);
            if (edit.ShowDialog(owner) == DialogResult.OK)
            {
                this.Value = edit.Prp;
                result = true;
            }
            edit.Dispose();
            return result;
        }

        override public string Value
        {
            get
            {
                return prp;
            }
            set
            {
                prp = value;
            }
        }

        /// <summary>
        /// プロパティ欄のデータタイプ取得
        /// </summary>
        /// <param name="swModel"></param>
        /// <param name="configName"></param>
        /// <param name="prpName"></param>
        /// <returns>プロパティ欄のデータタイプ</returns>
        public static PrpType GetPrpType(ModelDoc2 swModel, string configName, string prpName)
        {
            PrpType result = PrpType.TypeNone;

            // Keeps the text after the first "@": "$PRP@Material" gives "Material". With no "@",
            // IndexOf returns -1, the start becomes 0, and the whole name is used.
            string customName = prpName.Substring(prpName.IndexOf("@") + 1);

            result = GetConfigPrpType(swModel, configName, customName);
            // The given configuration's type wins outright. All configurations are scanned only
            // when it has no such property.
            if (result.Equals(PrpType.TypeNone))
            {
                foreach (string configuration in (string[])swModel.GetConfigurationNames())
                {
                    PrpType type = GetConfigPrpType(swModel, configuration, customName);
                    if (result.Equals(PrpType.TypeNone))
                    {
                        result = type;
                    }

                    // Configuration types are scanned in order, and the first answer that is not
                    // None becomes the reference. A None seen before that reference is ignored,
                    // but any later answer that differs, including None, makes the property
                    // TypeReadOnly. For example, None, Text, Text gives Text, while Text, None
                    // gives ReadOnly and Text, Number gives ReadOnly.
                    if (!result.Equals(type))
                    {
                        result = PrpType.TypeReadOnly;
                        break;
                    }
                }
            }

            return result;
        }

        private static PrpType GetConfigPrpType(ModelDoc2 swModel, string configName, string prpName)
        {
            PrpType type = PrpType.TypeNone;
            // An unknown configuration name gives null here, and the method then returns TypeNone.
            Configuration swConfig = (Configuration)swModel.GetConfigurationByName(configName);

            if (swConfig != null)
            {
                // Double and Number both map to TypeNumber. Any other type code falls through and
                // stays TypeNone.
                switch ((swCustomInfoType_e)swConfig.CustomPropertyManager.GetType2(prpName))
                {
                    case swCustomInfoType_e.swCustomInfoText:
                        type = PrpType.TypeText;
                        break;
                    case swCustomInfoType_e.swCustomInfoDate:
                        type = PrpType.TypeDate;
                        break;
                    case swCustomInfoType_e.swCustomInfoDouble:
                    case swCustomInfoType_e.swCustomInfoNumber:
                        type = PrpType.TypeNumber;
                        break;
                    case swCustomInfoType_e.swCustomInfoYesOrNo:
                        type = PrpType.TypeToggle;
                        break;
                }
            }

            return type;
        }
    }
}
