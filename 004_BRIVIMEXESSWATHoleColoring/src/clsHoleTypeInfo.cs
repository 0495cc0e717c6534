/*
 * Classifies one feature as a hole wizard hole and, for holes of the custom standard, records its
 * kind, its diameter, and its counterbore diameter and depth. IsMatch then compares those values
 * with the millimetre ranges of a TFILTER row and, on success, stores the row's color in HoleColor
 * for the caller to apply. Values not read from the hole stay null and pass every range check, so
 * a simple hole is judged by its diameter alone.
 */
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System;
using System.Drawing;

namespace BRIVIMEX.ES.SWAT.HoleColoring {

    /// <summary>
    /// 穴特徴クラス
    /// </summary>
    public class clsHoleTypeInfo {

        /// <summary>
        /// The numeric values 1 and 2 are the Type_id values used in the TTYPE and TFILTER tables.
        /// </summary>
        public enum HoleKinds_e {
            CounterBore = 1,
            Simple = 2,
            Other = -1,
        }

        private const int CUSTOM_STANDARD = 9;

        /// <summary>
        /// Values of Hole.Type that the constructor's switch recognises; any other type leaves the
        /// hole untargeted.
        /// </summary>
        private const int HT_BLIND_CBORE = 10;
        private const int HT_BLIND_CSINK_CBORE = 11;
        private const int HT_BLIND_CSINK_CBORE_BOTH = 12;
        private const int HT_BLIND_CSINK_ONLY = 13;
        private const int HT_THRUALL_CDRILL_ONLY = 14;
        private const int HT_THRUALL_CSINK_CBORE = 15;
        private const int HT_THRUALL_CSINK_CBORE_BOTH = 16;
        private const int HT_THRUALL_CSINK_ONLY = 17;
        private const int HT_THRUNEXT = 18;
        private const int HT_THRUNEXT_CDRILL_ONLY = 19;
        private const int HT_THRUNEXT_CSINK_CBORE = 20;
        private const int HT_THRUNEXT_CSINK_CBORE_BOTH = 21;
        private const int HT_BLIND_DRILL = 22;
        private const int HT_THRUALL_DRILL = 25;

        /// <summary>
        /// 穴特徴サイズが指定したボックス内にはいっているかチェック
        /// </summary>
        /// <param name="s">始点</param>
        /// <param name="e">終点</param>
        /// <param name="a">値</param>
        private bool IsIn(double? s, double? e, double? a) {
            // Bounds are in millimetres and the API value in metres, hence the factor 1000. Bounds
            // may come in either order: bounds 8 and 5 with a 0.006 m hole give 6, inside. If
            // either bound or the value is null, the check passes.
            // The value in millimetres is rounded to the 3 decimals the bounds are entered with,
            // so a 0.0051 m hole is 5.100, inside 4.000 to 5.100.
            var bRet = true;
            if (s.HasValue && e.HasValue && a.HasValue) {
                var f1 = Math.Min(s.Value, e.Value);
                var f2 = Math.Max(s.Value, e.Value);
                a = Math.Round(a.Value * 1000, 3);
                bRet = a >= f1 && a <= f2;
            }
            return bRet;
        }

        /// <summary>
        /// 穴特徴クラスをインスタンス化
        /// </summary>
        /// <param name="swFeat"></param>
        public clsHoleTypeInfo(Feature swFeat) {
            // Every field starts in the not-a-target state, so each early return leaves an object
            // that IsMatch rejects.
            IsHole = false;
            IsTarget = false;
            Dia = null;
            BoreDia = null;
            BoreDepth = null;
            HoleKind = HoleKinds_e.Other;
            var sType = swFeat.GetTypeName2();
            // Only hole wizard features qualify; any other type name returns with IsHole false and
            // Hole unset.
            if (sType == "HoleWzd") {
                IsHole = true;
            }
            if (!IsHole) return;
            //ヒット穴
            Hole = (WizardHoleFeatureData2) swFeat.GetDefinition();

            HoleType = (swWzdHoleTypes_e) Hole.Type;
            Standard = Hole.Standard2;
            StandardName = Hole.Standard;

            // Holes of any other standard stop here with IsHole true but IsTarget false, so only
            // custom-standard wizard holes are ever colored.
            if (Standard != CUSTOM_STANDARD) return;
            //カスタムワザードの穴
            switch ((int) HoleType) {
                // Blind types take HoleDiameter, while the through types below take
                // ThruHoleDiameter; both are compared against the same Dia range of a filter row.
                case HT_BLIND_CBORE:
                case HT_BLIND_CSINK_CBORE:
                case HT_BLIND_CSINK_CBORE_BOTH:
                case HT_BLIND_CSINK_ONLY://カウンターボア
                    Dia = Hole.HoleDiameter;
                    BoreDia = Hole.CounterBoreDiameter;
                    BoreDepth = Hole.CounterBoreDepth;
                    IsTarget = true;
                    HoleKind = HoleKinds_e.CounterBore;
                    break;
                case HT_THRUALL_CDRILL_ONLY:
                case HT_THRUALL_CSINK_CBORE:
                case HT_THRUALL_CSINK_CBORE_BOTH:
                case HT_THRUALL_CSINK_ONLY://催暗ボアとザグリ
                case HT_THRUNEXT:
                case HT_THRUNEXT_CDRILL_ONLY:
                case HT_THRUNEXT_CSINK_CBORE:
                case HT_THRUNEXT_CSINK_CBORE_BOTH:
                    Dia = Hole.ThruHoleDiameter;
                    BoreDia = Hole.CounterBoreDiameter;
                    BoreDepth = Hole.CounterBoreDepth;
                    IsTarget = true;
                    HoleKind = HoleKinds_e.CounterBore;
                    break;
                // Simple holes set only Dia, so BoreDia and BoreDepth stay null and the bore
                // ranges of a filter never exclude them.
                case HT_BLIND_DRILL://単純穴
                    Dia = Hole.HoleDiameter;
                    IsTarget = true;
                    HoleKind = HoleKinds_e.Simple;
                    break;
                case HT_THRUALL_DRILL:
                    Dia = Hole.ThruHoleDiameter;
                    IsTarget = true;
                    HoleKind = HoleKinds_e.Simple;
                    break;
                default:
                    IsTarget = false;
                    HoleKind = HoleKinds_e.Other;
                    break;
            }
        }

        public WizardHoleFeatureData2 Hole;
        public HoleKinds_e HoleKind;
        public swWzdHoleTypes_e HoleType;
        public bool IsHole;
        public bool IsTarget;
        public int Standard;
        public string StandardName;
        public double? Dia;
        public double? BoreDia;
        public double? BoreDepth;
        public Color HoleColor;

        /// <summary>
        /// Checks target status, then kind against Type_id, then the three ranges in order,
        /// returning false at the first failure; a column left null in the row disables that range.
        /// </summary>
        public bool IsMatch(DsHole.TFILTERRow row) {
            var bRet = IsTarget;
            if (!bRet) return false;
            bRet = ((int) HoleKind == row.Type_id);
            if (!bRet) return false;
            double? f1 = null;
            if (!row.IsDia_sNull()) f1 = row.Dia_s;
            double? f2 = null;
            if (!row.IsDia_eNull()) f2 = row.Dia_e;
            bRet = IsIn(f1, f2, Dia);
            if (!bRet) return false;
            f1 = null;
            if (!row.IsBoreDia_sNull()) f1 = row.BoreDia_s;
            f2 = null;
            if (!row.IsBoreDia_eNull()) f2 = row.BoreDia_e;
            bRet = IsIn(f1, f2, BoreDia);
            if (!bRet) return false;
            f1 = null;
            if (!row.IsBoreDepth_sNull()) f1 = row.BoreDepth_s;
            f2 = null;
            if (!row.IsBoreDepth_eNull()) f2 = row.BoreDepth_e;
            bRet = IsIn(f1, f2, BoreDepth);
            if (!bRet) return false;
            // HoleColor is set only on a full match, so after a failed call it keeps its earlier
            // value. The stored string has its # replaced by 0x before conversion.
            HoleColor = ColorTranslator.FromHtml(row.Color.Replace("#", "0x"));
            return true;
        }


    }
}
