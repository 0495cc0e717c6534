/*
 * Releases a COM reference only when the object really is a COM object, returning the remaining
 * reference count, or 0 for an ordinary .NET object.
 */
namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// COMオブジェクトの解放。COMオブジェクトでないもの(Excelを介さないシート)は解放するものが無いため何もしない。
    /// </summary>
    internal static class ComObjectRelease
    {
        public static int ReleaseComObject(object o)
        {
            return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
        }
    }
}
