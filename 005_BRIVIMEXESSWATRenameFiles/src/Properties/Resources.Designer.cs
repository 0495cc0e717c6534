namespace BRIVIMEX.ES.SWAT.RenameFiles.Properties {
    using System.CodeDom.Compiler;
    using System.Diagnostics;

    using System.Resources;

    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BRIVIMEX.ES.SWAT.RenameFiles.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string APP_NAME {
            get {
                return ResourceManager.GetString("APP_NAME", resourceCulture);
            }
        }

        internal static string CapBtnSetTarget_1 {
            get {
                return ResourceManager.GetString("CapBtnSetTarget_1", resourceCulture);
            }
        }

        internal static string CapBtnSetTarget_2 {
            get {
                return ResourceManager.GetString("CapBtnSetTarget_2", resourceCulture);
            }
        }

        internal static string MSG_ACCESS {
            get {
                return ResourceManager.GetString("MSG_ACCESS", resourceCulture);
            }
        }

        internal static string MSG_CHK_OK {
            get {
                return ResourceManager.GetString("MSG_CHK_OK", resourceCulture);
            }
        }

        internal static string MSG_CLEAR {
            get {
                return ResourceManager.GetString("MSG_CLEAR", resourceCulture);
            }
        }

        internal static string MSG_DIFF {
            get {
                return ResourceManager.GetString("MSG_DIFF", resourceCulture);
            }
        }

        internal static string MSG_ERR {
            get {
                return ResourceManager.GetString("MSG_ERR", resourceCulture);
            }
        }

        internal static string MSG_INVALIDNAME {
            get {
                return ResourceManager.GetString("MSG_INVALIDNAME", resourceCulture);
            }
        }

        internal static string MSG_MULT_OPENED {
            get {
                return ResourceManager.GetString("MSG_MULT_OPENED", resourceCulture);
            }
        }

        internal static string MSG_NOITEM {
            get {
                return ResourceManager.GetString("MSG_NOITEM", resourceCulture);
            }
        }

        internal static string MSG_NOOFLD {
            get {
                return ResourceManager.GetString("MSG_NOOFLD", resourceCulture);
            }
        }

        internal static string MSG_NOTARGET {
            get {
                return ResourceManager.GetString("MSG_NOTARGET", resourceCulture);
            }
        }

        internal static string MSG_OVERLAP {
            get {
                return ResourceManager.GetString("MSG_OVERLAP", resourceCulture);
            }
        }

        internal static string MSG_OVERLAP_ASM {
            get {
                return ResourceManager.GetString("MSG_OVERLAP_ASM", resourceCulture);
            }
        }

        internal static string MSG_RECOVER {
            get {
                return ResourceManager.GetString("MSG_RECOVER", resourceCulture);
            }
        }

        internal static string MSG_REF_CHG {
            get {
                return ResourceManager.GetString("MSG_REF_CHG", resourceCulture);
            }
        }

        internal static string MSG_REF_CHG2 {
            get {
                return ResourceManager.GetString("MSG_REF_CHG2", resourceCulture);
            }
        }

        internal static string MSG_RENAME {
            get {
                return ResourceManager.GetString("MSG_RENAME", resourceCulture);
            }
        }

        internal static string MSG_RENAME_ERR {
            get {
                return ResourceManager.GetString("MSG_RENAME_ERR", resourceCulture);
            }
        }

        internal static string MSG_RUN {
            get {
                return ResourceManager.GetString("MSG_RUN", resourceCulture);
            }
        }

        internal static string MSG_SAVE_ERR {
            get {
                return ResourceManager.GetString("MSG_SAVE_ERR", resourceCulture);
            }
        }

        internal static string MSG_UPDATED {
            get {
                return ResourceManager.GetString("MSG_UPDATED", resourceCulture);
            }
        }

        internal static string MSG_UPSUB {
            get {
                return ResourceManager.GetString("MSG_UPSUB", resourceCulture);
            }
        }

        internal static string MSG_VAULT {
            get {
                return ResourceManager.GetString("MSG_VAULT", resourceCulture);
            }
        }
    }
}
