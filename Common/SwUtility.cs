/*
 * Holds the SolidWorks application that the commands share, and maps a file path's extension to a
 * SolidWorks document type.
 */
using System.IO;
using global::SolidWorks.Interop.sldworks;
using global::SolidWorks.Interop.swconst;

namespace BRIVIMEX.ES.SWAT.Common
{
    /// <summary>
    /// SolidWorks関連の共通処理
    /// </summary>
    public static class SwUtility
    {
        /// <summary>
        /// アドインが受け取ったSolidWorksアプリケーション
        /// </summary>
        public static SldWorks SldApp { get; set; }

        /// <summary>
        /// 拡張子からドキュメント種類を返す
        /// </summary>
        public static swDocumentTypes_e GetDocumentType(string path)
        {
            // Upper-casing makes the match case-insensitive, e.g. "a.SldPrt" gives swDocPART, and
            // any other or missing extension gives swDocNONE. A null path throws, because
            // GetExtension returns null.
            switch (Path.GetExtension(path).ToUpper())
            {
                case ".SLDPRT":
                    return swDocumentTypes_e.swDocPART;
                case ".SLDASM":
                    return swDocumentTypes_e.swDocASSEMBLY;
                case ".SLDDRW":
                    return swDocumentTypes_e.swDocDRAWING;
                default:
                    return swDocumentTypes_e.swDocNONE;
            }
        }
    }
}
