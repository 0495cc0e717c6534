using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify.Properties
{
    /// <summary>
    /// ローカライズされた文字列などを参照するためのリソースクラス
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// このクラスで使用されるリソースマネージャ
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(
                        "BRIVIMEX.ES.SWAT.VirtualAssyVerify.Properties.Resources",
                        typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// リソース参照時のカルチャ
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string APP_NAME
        {
            get { return ResourceManager.GetString("APP_NAME", resourceCulture); }
        }

        internal static string MSG_001
        {
            get { return ResourceManager.GetString("MSG_001", resourceCulture); }
        }

        internal static string MSG_002
        {
            get { return ResourceManager.GetString("MSG_002", resourceCulture); }
        }

        internal static string MSG_003
        {
            get { return ResourceManager.GetString("MSG_003", resourceCulture); }
        }

        internal static string MSG_004
        {
            get { return ResourceManager.GetString("MSG_004", resourceCulture); }
        }

        internal static string MSG_005
        {
            get { return ResourceManager.GetString("MSG_005", resourceCulture); }
        }

        internal static string MSG_006
        {
            get { return ResourceManager.GetString("MSG_006", resourceCulture); }
        }

        internal static string MSG_007
        {
            get { return ResourceManager.GetString("MSG_007", resourceCulture); }
        }

        internal static string MSG_008
        {
            get { return ResourceManager.GetString("MSG_008", resourceCulture); }
        }

        internal static string MSG_009
        {
            get { return ResourceManager.GetString("MSG_009", resourceCulture); }
        }

        internal static string MSG_010
        {
            get { return ResourceManager.GetString("MSG_010", resourceCulture); }
        }

        internal static string MSG_011
        {
            get { return ResourceManager.GetString("MSG_011", resourceCulture); }
        }

        internal static string MSG_012
        {
            get { return ResourceManager.GetString("MSG_012", resourceCulture); }
        }

        internal static string MSG_013
        {
            get { return ResourceManager.GetString("MSG_013", resourceCulture); }
        }

        internal static string STR_CONTENTSET
        {
            get { return ResourceManager.GetString("STR_CONTENTSET", resourceCulture); }
        }

        internal static string STR_EXEC
        {
            get { return ResourceManager.GetString("STR_EXEC", resourceCulture); }
        }

        internal static string STR_FMT_JPEG
        {
            get { return ResourceManager.GetString("STR_FMT_JPEG", resourceCulture); }
        }

        internal static string STR_FMT_PNG
        {
            get { return ResourceManager.GetString("STR_FMT_PNG", resourceCulture); }
        }

        internal static string STR_FMT_TIFF
        {
            get { return ResourceManager.GetString("STR_FMT_TIFF", resourceCulture); }
        }

        internal static string STR_KEY_IMGOUT
        {
            get { return ResourceManager.GetString("STR_KEY_IMGOUT", resourceCulture); }
        }

        internal static string STR_KEY_PNAME
        {
            get { return ResourceManager.GetString("STR_KEY_PNAME", resourceCulture); }
        }

        internal static string STR_KEY_SETDATA
        {
            get { return ResourceManager.GetString("STR_KEY_SETDATA", resourceCulture); }
        }

        internal static string STR_PROC
        {
            get { return ResourceManager.GetString("STR_PROC", resourceCulture); }
        }

        internal static string STR_VAL_FORMAT
        {
            get { return ResourceManager.GetString("STR_VAL_FORMAT", resourceCulture); }
        }

        internal static string STR_VAL_OUTPATH
        {
            get { return ResourceManager.GetString("STR_VAL_OUTPATH", resourceCulture); }
        }
    }
}
