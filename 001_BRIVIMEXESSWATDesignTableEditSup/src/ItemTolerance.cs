/*
 * Holds one cell of a tolerance column and converts between its text, such as
 * "BILATERAL;0.1;-0.05", and an editable state made of a type index plus upper and lower strings.
 * The Value setter splits the text on semicolons and matches the first field against the type list
 * in either language. The getter rebuilds the text using the current language's spelling. Edit
 * passes the state to an EditTolerance dialog and takes the results back only on OK. Each
 * constructor calls SetToleranceType to fill the list, since Edit and Value index into it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    public class ItemTolerance : AbstractItem
    {
        public const string COLTYPE_TOLERANCE_JP = "$公差";
        public const string COLTYPE_TOLERANCE_EN = "$TOLERANCE";

        /// <summary>
        /// Separator between the type name, the upper value and the lower value in the cell text.
        /// </summary>
        private const string JOINT = ";";

        #region "公差区分と値"
        /// <summary>
        /// Each type has a TEXT key that the switches compare against, plus JP and EN cell
        /// spellings; MIN and MAX are spelled the same in all three.
        /// </summary>
        public const string TYPE_NONE_TEXT = "なし";
        public const string TYPE_NONE_JP = "なし";
        public const string TYPE_NONE_EN = "NONE";

        public const string TYPE_BASIC_TEXT = "基準寸法";
        public const string TYPE_BASIC_JP = "基準寸法";
        public const string TYPE_BASIC_EN = "BASIC";

        public const string TYPE_BILATERAL_TEXT = "上下寸法許容差";
        public const string TYPE_BILATERAL_JP = "上下寸法許容差";
        public const string TYPE_BILATERAL_EN = "BILATERAL";

        public const string TYPE_LIMIT_TEXT = "許容境界寸法";
        public const string TYPE_LIMIT_JP = "許容境界寸法";
        public const string TYPE_LIMIT_EN = "LIMIT";

        public const string TYPE_SYMMETRIC_TEXT = "普通許容差";
        public const string TYPE_SYMMETRIC_JP = "普通許容差";
        public const string TYPE_SYMMETRIC_EN = "SYMMETRIC";

        public const string TYPE_MIN_TEXT = "MIN";
        public const string TYPE_MIN_JP = "MIN";
        public const string TYPE_MIN_EN = "MIN";

        public const string TYPE_MAX_TEXT = "MAX";
        public const string TYPE_MAX_JP = "MAX";
        public const string TYPE_MAX_EN = "MAX";

        /// <summary>
        /// Indexed by toleranceTypeIndex; entry 0 is a blank entry, so index 0 means no tolerance
        /// type.
        /// </summary>
        private List<ToleranceType> ToleranceTypeList;
        private int toleranceTypeIndex = 0;
        /// <summary>
        /// Upper is kept exactly as written in the cell, while lower is kept with its sign flipped,
        /// as the Value setter shows.
        /// </summary>
        private string toleranceUpper = "";
        private string toleranceLower = "";
        private string dimensionName = "";

        /// <summary>
        /// Text is the language-independent key, Value is the spelling written in the current
        /// language, and ValueOL is the other language's spelling, accepted only when reading.
        /// </summary>
        public struct ToleranceType
        {
            public string Text;
            public string Value;
            public string ValueOL;
        }
        #endregion

        public ItemTolerance(
            bool _isJapanese,
            string _dimensionName)
            : base(_isJapanese)
        {
            this.SetToleranceType();
            this.dimensionName = _dimensionName;
        }

        public ItemTolerance(
            bool _isJapanese,
            string _value,
            string _dimensionName)
            : base(_isJapanese, _value)
        {
            this.SetToleranceType();
            this.dimensionName = _dimensionName;
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK; on any other result the fields stay
        /// unchanged, and the dialog is disposed in both cases.
        /// </summary>
        public override bool Edit(Form owner)
        {
            bool ret = false;
            EditTolerance editTolerance = new EditTolerance(
                this.ToleranceTypeList,
                this.toleranceTypeIndex,
                this.toleranceUpper,
                this.toleranceLower,
                this.dimensionName);

            if (editTolerance.ShowDialog(owner) == DialogResult.OK)
            {
                this.toleranceTypeIndex = editTolerance.Index;
                this.toleranceUpper = editTolerance.Upper;
                this.toleranceLower = editTolerance.Lower;
                ret = true;
            }
            editTolerance.Dispose();

            return ret;
        }

        public override string Value
        {
            get
            {
                string ret = "";
                // At index 0 the blank Text matches no case, so the getter returns an empty
                // string.
                switch (this.ToleranceTypeList[this.toleranceTypeIndex].Text)
                {
                    case TYPE_NONE_TEXT:
                    case TYPE_BASIC_TEXT:
                    case TYPE_MIN_TEXT:
                    case TYPE_MAX_TEXT:
                        ret = this.ToleranceTypeList[this.toleranceTypeIndex].Value;
                        break;

                    case TYPE_BILATERAL_TEXT:
                    case TYPE_LIMIT_TEXT:
                        // The trailing separator is always written, so an empty lower gives
                        // "BILATERAL;0.1;".
                        ret = this.ToleranceTypeList[this.toleranceTypeIndex].Value + JOINT
                            + this.toleranceUpper + JOINT;
                        // This reverses the setter's sign rule. Lower "0.05" is written as
                        // "-0.05", and lower "+0.02" is written as "0.02". An empty lower stays
                        // empty.
                        if (this.toleranceLower.IndexOf("+") == 0)
                        {
                            ret += this.toleranceLower.Replace("+", "");
                        }
                        else if (this.toleranceLower.Length > 0)
                        {
                            ret += "-" + this.toleranceLower;
                        }
                        break;

                    case TYPE_SYMMETRIC_TEXT:
                        // Only one value is written, for example "SYMMETRIC;0.02", and
                        // toleranceLower is ignored for this type.
                        ret = this.ToleranceTypeList[this.toleranceTypeIndex].Value + JOINT
                            + this.toleranceUpper;
                        break;
                }
                return ret;
            }
            set
            {
                // Resetting first keeps fields from an earlier value from surviving when the new
                // text has fewer fields.
                this.toleranceTypeIndex = 0;
                this.toleranceUpper = "";
                this.toleranceLower = "";

                // An empty value splits into a single empty field, which matches the blank entry
                // at index 0 and leaves upper and lower empty.
                string[] values = value.Split(JOINT.ToCharArray(0, 1));
                // The match ignores case and takes the first entry that matches; it checks the
                // current language's spelling first.
                this.toleranceTypeIndex = this.ToleranceTypeList.FindIndex(delegate(ToleranceType type) {
                    return (type.Value.ToUpper().Equals(values[0].ToUpper()));
                });
                // Falls back to the other language's spelling. In Japanese mode "basic" selects
                // the 基準寸法 entry, and the getter then writes it back as 基準寸法.
                if (this.toleranceTypeIndex == -1)
                {
                    this.toleranceTypeIndex = this.ToleranceTypeList.FindIndex(delegate(ToleranceType type) {
                        return (type.ValueOL.ToUpper().Equals(values[0].ToUpper()));
                    });
                }

                if (this.toleranceTypeIndex != -1)
                {
                    switch (this.ToleranceTypeList[this.toleranceTypeIndex].Text)
                    {
                        case TYPE_BILATERAL_TEXT:
                        case TYPE_LIMIT_TEXT:
                            if (values.Length >= 2)
                            {
                                this.toleranceUpper = values[1];
                            }
                            // For example, "-0.05" is stored as "0.05" and "0.02" is stored as
                            // "+0.02"; an empty third field leaves lower empty.
                            if (values.Length >= 3 && values[2].Length > 0)
                            {
                                if (values[2].Substring(0, 1).Equals("-"))
                                {
                                    this.toleranceLower = values[2].Replace("-", "");
                                }
                                else
                                {
                                    this.toleranceLower = "+" + values[2];
                                }
                            }
                            break;

                        case TYPE_SYMMETRIC_TEXT:
                            // Any fields after the second are ignored for this type.
                            if (values.Length >= 2)
                            {
                                this.toleranceUpper = values[1];
                            }
                            break;
                    }
                }
                else
                {
                    // An unknown type name selects the blank entry, and the upper and lower fields
                    // stay cleared.
                    this.toleranceTypeIndex = 0;
                }
            }
        }

        /// <summary>
        /// Builds eight entries in a fixed order: blank, none, basic, bilateral, limit, symmetric,
        /// min, max. toleranceTypeIndex and the dialog exchange positions in this list, so
        /// reordering it changes which type an index means. The language only decides which
        /// spelling goes into Value and which into ValueOL.
        /// </summary>
        private void SetToleranceType()
        {
            this.ToleranceTypeList = new List<ToleranceType>();

            // Both branches give the blank entry empty strings, so it reads and writes as an empty
            // cell whatever the language.
            ToleranceType dmy;
            dmy.Text = "";
            if (this.isJapanese)
            {
                dmy.Value = "";
                dmy.ValueOL = "";
            }
            else
            {
                dmy.Value = "";
                dmy.ValueOL = "";
            }
            this.ToleranceTypeList.Add(dmy);

            // In Japanese mode Value is the JP spelling and ValueOL the EN one; in English mode
            // they swap. The entries that follow use the same pattern.
            ToleranceType nom;
            nom.Text = TYPE_NONE_TEXT;
            if (this.isJapanese)
            {
                nom.Value = TYPE_NONE_JP;
                nom.ValueOL = TYPE_NONE_EN;
            }
            else
            {
                nom.Value = TYPE_NONE_EN;
                nom.ValueOL = TYPE_NONE_JP;
            }
            this.ToleranceTypeList.Add(nom);

            ToleranceType bas;
            bas.Text = TYPE_BASIC_TEXT;
            if (this.isJapanese)
            {
                bas.Value = TYPE_BASIC_JP;
                bas.ValueOL = TYPE_BASIC_EN;
            }
            else
            {
                bas.Value = TYPE_BASIC_EN;
                bas.ValueOL = TYPE_BASIC_JP;
            }
            this.ToleranceTypeList.Add(bas);

            ToleranceType tw1;
            tw1.Text = TYPE_BILATERAL_TEXT;
            if (this.isJapanese)
            {
                tw1.Value = TYPE_BILATERAL_JP;
                tw1.ValueOL = TYPE_BILATERAL_EN;
            }
            else
            {
                tw1.Value = TYPE_BILATERAL_EN;
                tw1.ValueOL = TYPE_BILATERAL_JP;
            }
            this.ToleranceTypeList.Add(tw1);

            ToleranceType tw2;
            tw2.Text = TYPE_LIMIT_TEXT;
            if (this.isJapanese)
            {
                tw2.Value = TYPE_LIMIT_JP;
                tw2.ValueOL = TYPE_LIMIT_EN;
            }
            else
            {
                tw2.Value = TYPE_LIMIT_EN;
                tw2.ValueOL = TYPE_LIMIT_JP;
            }
            this.ToleranceTypeList.Add(tw2);

            ToleranceType inw;
            inw.Text = TYPE_SYMMETRIC_TEXT;
            if (this.isJapanese)
            {
                inw.Value = TYPE_SYMMETRIC_JP;
                inw.ValueOL = TYPE_SYMMETRIC_EN;
            }
            else
            {
                inw.Value = TYPE_SYMMETRIC_EN;
                inw.ValueOL = TYPE_SYMMETRIC_JP;
            }
            this.ToleranceTypeList.Add(inw);

            // MIN and MAX use the same spelling in both branches, so Value and ValueOL are equal
            // and the fallback match never changes which entry is found.
            ToleranceType min;
            min.Text = TYPE_MIN_TEXT;
            if (this.isJapanese)
            {
                min.Value = TYPE_MIN_JP;
                min.ValueOL = TYPE_MIN_JP;
            }
            else
            {
                min.Value = TYPE_MIN_JP;
                min.ValueOL = TYPE_MIN_JP;
            }
            this.ToleranceTypeList.Add(min);

            ToleranceType max;
            max.Text = TYPE_MAX_TEXT;
            if (this.isJapanese)
            {
                max.Value = TYPE_MAX_JP;
                max.ValueOL = TYPE_MAX_JP;
            }
            else
            {
                max.Value = TYPE_MAX_JP;
                max.ValueOL = TYPE_MAX_JP;
            }
            this.ToleranceTypeList.Add(max);
        }
    }
}
