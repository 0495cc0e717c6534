/*
 * Gives the rest of the assembly typed, read-only access to localized strings held in the embedded
 * resource set named "BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties.Resources". One
 * ResourceManager is built on first use and kept in a static field. Every string property passes
 * its own fixed key, together with the shared Culture value, to that manager's GetString. Because
 * Culture is static, setting it changes the lookup culture for every later read anywhere in the
 * program, and leaving it null lets the calling thread's CurrentUICulture decide.
 */
namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラス。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Starts as null and is filled once by the ResourceManager getter. After that, every
        /// string lookup goes through this one instance, so resource sets already loaded are
        /// reused.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null unless Culture is assigned. A null culture passed to GetString makes the
        /// manager use the current thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Everything else in the class is static, so an instance holds no state and is not needed
        /// to read any resource.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is only built when the field is still null, so the embedded
                // resources are not touched until the first string is actually requested.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's full name exactly. If no
                    // resource set can be found for the requested culture or its neutral fallback,
                    // GetString throws MissingManifestResourceException at lookup time, not here.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties.Resources", typeof(Resources).Assembly);
                    // The manager is fully built in a local first and only then stored, so the
                    // field never refers to a partly built object.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   このリソースの型付き参照を上書きします。
        ///   現在のスレッドの CurrentUICulture プロパティをすべてのリソースの参照について
        ///   オーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns exactly what was last assigned, which is null until some caller sets it.
            get {
                return resourceCulture;
            }
            // The new value takes effect for every string property read after this, in all
            // callers, because the field is static.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// GetString returns null when the key is absent from both the requested culture and its
        /// fallbacks. Callers may therefore receive null rather than an exception.
        /// </summary>
        internal static string APP_NAME {
            get {
                return ResourceManager.GetString("APP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key lookup is case-sensitive by default, so "lblMsg_1" must match the casing used in the
        /// resource file.
        /// </summary>
        internal static string lblMsg_1 {
            get {
                return ResourceManager.GetString("lblMsg_1", resourceCulture);
            }
        }
        
        internal static string lblMsg_2 {
            get {
                return ResourceManager.GetString("lblMsg_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each property reads through the manager on every call and caches no string itself. For
        /// example, reading MSG_001, then setting Culture, then reading MSG_001 again can return
        /// two different texts.
        /// </summary>
        internal static string MSG_001 {
            get {
                return ResourceManager.GetString("MSG_001", resourceCulture);
            }
        }
        
        internal static string MSG_002 {
            get {
                return ResourceManager.GetString("MSG_002", resourceCulture);
            }
        }
        
        internal static string MSG_003 {
            get {
                return ResourceManager.GetString("MSG_003", resourceCulture);
            }
        }
        
        internal static string MSG_004 {
            get {
                return ResourceManager.GetString("MSG_004", resourceCulture);
            }
        }
        
        internal static string MSG_005 {
            get {
                return ResourceManager.GetString("MSG_005", resourceCulture);
            }
        }
        
        internal static string MSG_006 {
            get {
                return ResourceManager.GetString("MSG_006", resourceCulture);
            }
        }
        
        internal static string MSG_007 {
            get {
                return ResourceManager.GetString("MSG_007", resourceCulture);
            }
        }
        
        internal static string MSG_008 {
            get {
                return ResourceManager.GetString("MSG_008", resourceCulture);
            }
        }
        
        internal static string MSG_009 {
            get {
                return ResourceManager.GetString("MSG_009", resourceCulture);
            }
        }
        
        internal static string MSG_010 {
            get {
                return ResourceManager.GetString("MSG_010", resourceCulture);
            }
        }
        
        internal static string MSG_011 {
            get {
                return ResourceManager.GetString("MSG_011", resourceCulture);
            }
        }
        
        internal static string MSG_012 {
            get {
                return ResourceManager.GetString("MSG_012", resourceCulture);
            }
        }
        
        internal static string MSG_013 {
            get {
                return ResourceManager.GetString("MSG_013", resourceCulture);
            }
        }
        
        internal static string MSG_014 {
            get {
                return ResourceManager.GetString("MSG_014", resourceCulture);
            }
        }
        
        internal static string MSG_015 {
            get {
                return ResourceManager.GetString("MSG_015", resourceCulture);
            }
        }
        
        internal static string MSG_016 {
            get {
                return ResourceManager.GetString("MSG_016", resourceCulture);
            }
        }
        
        internal static string MSG_017 {
            get {
                return ResourceManager.GetString("MSG_017", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookups that miss the requested culture fall back through its parent cultures to the
        /// neutral resources. For instance, a regional culture falls back to its language culture
        /// and then to the neutral set.
        /// </summary>
        internal static string MSG_018 {
            get {
                return ResourceManager.GetString("MSG_018", resourceCulture);
            }
        }
        
        internal static string MSG_019 {
            get {
                return ResourceManager.GetString("MSG_019", resourceCulture);
            }
        }
        
        internal static string MSG_020 {
            get {
                return ResourceManager.GetString("MSG_020", resourceCulture);
            }
        }
        
        internal static string MSG_021 {
            get {
                return ResourceManager.GetString("MSG_021", resourceCulture);
            }
        }
        
        internal static string MSG_022 {
            get {
                return ResourceManager.GetString("MSG_022", resourceCulture);
            }
        }
        
        internal static string MSG_023 {
            get {
                return ResourceManager.GetString("MSG_023", resourceCulture);
            }
        }
        
        internal static string MSG_024 {
            get {
                return ResourceManager.GetString("MSG_024", resourceCulture);
            }
        }
        
        internal static string MSG_025 {
            get {
                return ResourceManager.GetString("MSG_025", resourceCulture);
            }
        }
        
        internal static string MSG_026 {
            get {
                return ResourceManager.GetString("MSG_026", resourceCulture);
            }
        }
        
        internal static string MSG_027 {
            get {
                return ResourceManager.GetString("MSG_027", resourceCulture);
            }
        }
        
        internal static string MSG_028 {
            get {
                return ResourceManager.GetString("MSG_028", resourceCulture);
            }
        }
        
        internal static string MSG_029 {
            get {
                return ResourceManager.GetString("MSG_029", resourceCulture);
            }
        }
        
        internal static string MSG_030 {
            get {
                return ResourceManager.GetString("MSG_030", resourceCulture);
            }
        }
        
        internal static string MSG_031 {
            get {
                return ResourceManager.GetString("MSG_031", resourceCulture);
            }
        }
        
        internal static string MSG_032 {
            get {
                return ResourceManager.GetString("MSG_032", resourceCulture);
            }
        }
        
        internal static string MSG_033 {
            get {
                return ResourceManager.GetString("MSG_033", resourceCulture);
            }
        }
        
        internal static string MSG_034 {
            get {
                return ResourceManager.GetString("MSG_034", resourceCulture);
            }
        }
        
        internal static string MSG_035 {
            get {
                return ResourceManager.GetString("MSG_035", resourceCulture);
            }
        }
        
        internal static string MSG_036 {
            get {
                return ResourceManager.GetString("MSG_036", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString throws InvalidOperationException if the stored resource under this key is not
        /// a string.
        /// </summary>
        internal static string txtColor {
            get {
                return ResourceManager.GetString("txtColor", resourceCulture);
            }
        }
    }
}
