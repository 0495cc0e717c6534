/*
 * Checks and converts angle input. The string converter parses with the current culture and hands
 * the number to the numeric converter. That converter only changes the number when exactly one
 * side is radians. Degree, degree-minute and degree-minute-second values all pass through as plain
 * degrees.
 */
using System;
using System.Globalization;

namespace BRIVIMEX.ES.SWAT.Common
{
    /// <summary>
    /// 入力値チェック・角度単位変換
    /// </summary>
    public class InputCheck
    {
        /// <summary>
        /// 角度の単位(swAngleUnit_e + 1)
        /// </summary>
        public enum ValueUnit
        {
            Deg = 1,
            DegMin = 2,
            DegMinSec = 3,
            Rad = 4
        }

        /// <summary>
        /// 変換の種類(変換後の単位)
        /// </summary>
        public enum ConvAngleKind
        {
            /// <summary>
            /// Shares the value 1 with ValueUnit.Deg, so passing (int)RadToDegValue as kind asks
            /// for degrees.
            /// </summary>
            RadToDegValue = ValueUnit.Deg
        }

        /// <summary>
        /// 数値か判定する
        /// </summary>
        public static bool IsNumeric(string value)
        {
            double d;
            // Parsing uses the current culture, so where the decimal mark is a comma "1,5" is
            // accepted and "1.5" is rejected, since Float allows no group separators.
            return double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d);
        }

        /// <summary>
        /// 角度を単位 unit から単位 kind へ変換する(度・度分・度分秒の値は度)
        /// </summary>
        public static bool DataConvertAngle(int kind, double value, int unit, out double result)
        {
            bool fromRad = (unit == (int)ValueUnit.Rad);
            bool toRad = (kind == (int)ValueUnit.Rad);
            // Any pair without exactly one radian side keeps the value as given, e.g. unit Deg
            // with kind DegMinSec returns it unchanged.
            result = value;
            if (fromRad && !toRad)
            {
                // e.g. π with unit Rad and kind Deg gives 180; the reverse direction below turns
                // 180 back into π.
                result = value * 180.0 / Math.PI;
            }
            else if (!fromRad && toRad)
            {
                result = value * Math.PI / 180.0;
            }
            return true;
        }

        /// <summary>
        /// 文字列の角度を単位 unit から単位 kind へ変換する。数値でなければ false。
        /// </summary>
        public static bool DataConvertAngleForStr(int kind, string value, int unit, out double result)
        {
            double d;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
            {
                result = 0;
                return false;
            }
            return DataConvertAngle(kind, d, unit, out result);
        }
    }
}
