// スタンドイン: SolidWorks アプリケーション(SldWorks)。開いたドキュメント、アクティブドキュメント、
// ユーザー設定、コマンドマネージャを持つ。ドキュメントは XML ファイル(stubs/README.md)。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public partial class SldWorks
    {
        /// <summary>
        /// Keeps the open documents in a list with one active document, whose change raises
        /// ActiveModelDocChangeNotify, plus integer settings in a dictionary and a single command
        /// manager. Documents are found by title or full path, and dependency listing and reference
        /// replacement read the File attributes of the saved XML files directly. RunCommand calls
        /// the add-in's enable and callback methods by reflection on the object given to
        /// SetAddinCallbackInfo2.
        /// </summary>
        internal readonly List<SwDocument> Documents = new List<SwDocument>();
        private SwDocument active;
        private readonly Dictionary<int, int> intPreferences = new Dictionary<int, int>();
        private object addinCallbacks;
        private CommandManager commandManager;

        public event DSldWorksEvents_ActiveModelDocChangeNotifyEventHandler ActiveModelDocChangeNotify;

        public object ActiveDoc
        {
            get { return active; }
        }

        public ModelDoc2 IActiveDoc2
        {
            get { return active; }
        }

        #region ドキュメント
        /// <summary>
        /// ドキュメントを開いてアクティブにする(開いていればそれを返す)。無ければ null。
        /// </summary>
        public ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings)
        {
            SwDocument doc = Find(FileName);
            if (doc == null)
            {
                if (!File.Exists(FileName))
                {
                    Errors = (int)swFileLoadError_e.swFileNotFoundError;
                    return null;
                }
                doc = SwDocument.Load(this, System.IO.Path.GetFullPath(FileName));
                Documents.Add(doc);
            }
            if (!string.IsNullOrEmpty(Configuration))
            {
                doc.ShowConfiguration2(Configuration);
            }
            SetActive(doc);
            return doc;
        }

        /// <summary>
        /// 開いているドキュメントをアクティブにする
        /// </summary>
        public object ActivateDoc3(string Name, bool UseUserPreferences, int Option, ref int Errors)
        {
            SwDocument doc = Find(Name);
            if (doc == null)
            {
                Errors = 1;
                return null;
            }
            SetActive(doc);
            return doc;
        }

        /// <summary>
        /// ドキュメントを閉じる(保存しない)
        /// </summary>
        public void QuitDoc(string Name)
        {
            SwDocument doc = Find(Name);
            if (doc == null)
            {
                return;
            }
            Documents.Remove(doc);
            doc.RaiseDestroy();
            if (doc == active)
            {
                SetActive(Documents.LastOrDefault());
            }
        }

        /// <summary>
        /// 開いているドキュメントの一覧
        /// </summary>
        public object GetDocuments()
        {
            return Documents.Cast<object>().ToArray();
        }

        /// <summary>
        /// タイトル(ファイル名)またはフルパスで開いているドキュメントを探す
        /// </summary>
        internal SwDocument Find(string name)
        {
            return Documents.FirstOrDefault(d =>
                string.Equals(d.GetTitle(), name, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(d.GetPathName(), System.IO.Path.GetFullPath(name), StringComparison.OrdinalIgnoreCase));
        }

        private void SetActive(SwDocument doc)
        {
            if (doc != active)
            {
                active = doc;
                ActiveModelDocChangeNotify?.Invoke();
            }
        }

        /// <summary>
        /// ファイルが参照するドキュメントを [名前, フルパス, ...] で返す(参照が無ければ null)。
        /// 参照はファイル中のすべての File 属性。Traverseflag なら下位もたどる。
        /// </summary>
        public object GetDocumentDependencies2(string Document, bool Traverseflag, bool Searchflag, bool AddReadOnlyInfo)
        {
            List<string> result = new List<string>();
            CollectDependencies(Document, Traverseflag, result);
            return result.Count == 0 ? null : result.ToArray();
        }

        private static void CollectDependencies(string document, bool traverse, List<string> result)
        {
            if (!File.Exists(document))
            {
                return;
            }
            foreach (string path in References(XDocument.Load(document)).Select(a => ResolveReference(document, a.Value)).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                if (result.Where((s, i) => i % 2 == 1).Contains(path, StringComparer.OrdinalIgnoreCase))
                {
                    continue;
                }
                result.Add(System.IO.Path.GetFileNameWithoutExtension(path));
                result.Add(path);
                if (traverse)
                {
                    CollectDependencies(path, true, result);
                }
            }
        }

        private static IEnumerable<XAttribute> References(XDocument xml)
        {
            return xml.Descendants().Attributes("File");
        }

        /// <summary>
        /// 参照のパス(相対なら参照元のフォルダから)をフルパスにする
        /// </summary>
        internal static string ResolveReference(string document, string reference)
        {
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(document), reference));
        }

        /// <summary>
        /// 閉じているドキュメントのファイル上の参照を付け替える(開いていれば失敗)
        /// </summary>
        public bool ReplaceReferencedDocument(string ReferencingDocument, string ReferencedDocument, string NewReference)
        {
            if (Find(ReferencingDocument) != null || !File.Exists(ReferencingDocument))
            {
                return false;
            }
            XDocument xml = XDocument.Load(ReferencingDocument);
            string old = System.IO.Path.GetFullPath(ReferencedDocument);
            bool replaced = false;
            foreach (XAttribute a in References(xml))
            {
                if (string.Equals(ResolveReference(ReferencingDocument, a.Value), old, StringComparison.OrdinalIgnoreCase))
                {
                    a.Value = System.IO.Path.GetFullPath(NewReference);
                    replaced = true;
                }
            }
            if (replaced)
            {
                xml.Save(ReferencingDocument);
            }
            return replaced;
        }
        #endregion

        #region ユーザー設定
        public int GetUserPreferenceIntegerValue(int UserPreferenceValue)
        {
            int value;
            // A setting that was never set reads as 0 here, whereas SolidWorks returns that
            // setting's own current value.
            return intPreferences.TryGetValue(UserPreferenceValue, out value) ? value : 0;
        }

        public bool SetUserPreferenceIntegerValue(int UserPreferenceValue, int Value)
        {
            intPreferences[UserPreferenceValue] = Value;
            return true;
        }

        /// <summary>
        /// 実数の設定(プロジェクトは読むだけで設定しないため、既定の 0)
        /// </summary>
        public double GetUserPreferenceDoubleValue(int UserPreferenceValue)
        {
            // Always 0 whatever is asked, whereas SolidWorks returns the current value of the
            // requested setting.
            return 0;
        }
        #endregion

        #region アドイン・コマンド
        public bool SetAddinCallbackInfo2(int ModuleHandle, object AddinCallbacks, int Cookie)
        {
            addinCallbacks = AddinCallbacks;
            return true;
        }

        public CommandManager GetCommandManager(int Cookie)
        {
            if (commandManager == null)
            {
                commandManager = new CommandManager();
            }
            return commandManager;
        }

        /// <summary>
        /// ホスト側の操作: メニューのコマンドを名前で実行する。
        /// アドインの有効判定メソッドが 0 を返す時(メニューが灰色の時)は実行せず false。
        /// </summary>
        public bool RunCommand(string name)
        {
            CommandItem item = commandManager == null ? null : commandManager.Find(name);
            if (item == null)
            {
                throw new ArgumentException("no command named " + name);
            }
            if (!string.IsNullOrEmpty(item.EnableMethod) && (int)CallAddin(item.EnableMethod) == 0)
            {
                return false;
            }
            CallAddin(item.CallbackFunction);
            return true;
        }

        /// <summary>
        /// 登録されたコマンド名の一覧
        /// </summary>
        public IEnumerable<string> CommandNames
        {
            get { return commandManager == null ? Enumerable.Empty<string>() : commandManager.Items.Select(i => i.Name); }
        }

        private object CallAddin(string method)
        {
            MethodInfo m = addinCallbacks.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                return m.Invoke(addinCallbacks, null);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
        #endregion
    }
}
