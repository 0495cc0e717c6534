// スタンドイン: SolidWorks のドキュメント。実物の代わりに XML ファイル(形式は stubs/README.md)を読み書きする。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    /// <summary>
    /// 選択できるスタンドインのオブジェクト(選択種類 swSelectType_e を持つ)
    /// </summary>
    internal interface ISwSelectable
    {
        int SelectType { get; }
    }

    /// <summary>
    /// ドキュメントの共通部分
    /// </summary>
    public abstract partial class SwDocument : ModelDoc2, ModelDocExtension
    {
        internal readonly SldWorks App;
        internal readonly XDocument Xml;
        internal string Path;
        internal bool Dirty;
        internal readonly SwSelectionMgr Selection;
        private readonly Dictionary<Tuple<XElement, Type>, object> wrappers = new Dictionary<Tuple<XElement, Type>, object>();

        protected SwDocument(SldWorks app, string path, XDocument xml)
        {
            App = app;
            Path = path;
            Xml = xml;
            Selection = new SwSelectionMgr();
            if (!Root.Elements("Configuration").Any())
            {
                Root.AddFirst(new XElement("Configuration", new XAttribute("Name", "Default")));
            }
        }

        internal XElement Root
        {
            get { return Xml.Root; }
        }

        internal abstract swDocumentTypes_e DocType { get; }

        /// <summary>
        /// 空白区切りの数値の属性(無ければ null)
        /// </summary>
        internal static double[] Numbers(XElement x, string name)
        {
            string s = (string)x.Attribute(name);
            return s == null ? null : s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>
        /// 数値を空白区切りの文字列にする(Numbers で読み戻せる形)
        /// </summary>
        internal static string NumberText(params double[] values)
        {
            return string.Join(" ", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// XML ファイルを読み、ルート要素の名前(Part / Assembly / Drawing)で種類を決める
        /// </summary>
        internal static SwDocument Load(SldWorks app, string path)
        {
            XDocument xml = XDocument.Load(path);
            switch (xml.Root.Name.LocalName)
            {
                case "Part":
                    return new SwPart(app, path, xml);
                case "Assembly":
                    return new SwAssembly(app, path, xml);
                case "Drawing":
                    return new SwDrawing(app, path, xml);
            }
            throw new InvalidDataException(path + ": unknown document type " + xml.Root.Name);
        }

        /// <summary>
        /// XML 要素と型ごとに同じラッパーを返す(同じ要素は同じオブジェクトになる。
        /// 1つの要素が別の型でも見える: アセンブリの Component はフィーチャーと構成部品、図面の Sheet はシートとビュー)
        /// </summary>
        internal T Wrap<T>(XElement x, Func<XElement, T> make) where T : class
        {
            if (x == null)
            {
                return null;
            }
            Tuple<XElement, Type> key = Tuple.Create(x, typeof(T));
            object o;
            if (!wrappers.TryGetValue(key, out o))
            {
                o = make(x);
                wrappers[key] = o;
            }
            return (T)o;
        }

        /// <summary>
        /// 変更あり(未保存)にする
        /// </summary>
        internal void Modified()
        {
            Dirty = true;
        }

        public string GetPathName()
        {
            return Path ?? "";
        }

        /// <summary>
        /// For a new document without a path this returns null, whereas SolidWorks returns the
        /// title shown for the unsaved document.
        /// </summary>
        public string GetTitle()
        {
            return System.IO.Path.GetFileName(Path);
        }

        int ModelDoc2.GetType()
        {
            return (int)DocType;
        }

        public bool GetSaveFlag()
        {
            return Dirty;
        }

        /// <summary>
        /// Options and Warnings are ignored here and the error code is a fixed 1, whereas
        /// SolidWorks reads the swSaveAsOptions_e bits in Options and reports its own error and
        /// warning codes.
        /// </summary>
        public bool Save3(int Options, ref int Errors, ref int Warnings)
        {
            if (string.IsNullOrEmpty(Path))
            {
                Errors = 1;
                return false;
            }
            Xml.Save(Path);
            Dirty = false;
            return true;
        }

        /// <summary>
        /// Nothing is rebuilt here and true is always returned, whereas SolidWorks rebuilds the
        /// features that need it.
        /// </summary>
        public bool EditRebuild3()
        {
            return true;
        }

        /// <summary>
        /// TopOnly is ignored and nothing is rebuilt, unlike SolidWorks, which rebuilds every
        /// feature and, in an assembly with TopOnly false, those of the components too.
        /// </summary>
        public bool ForceRebuild3(bool TopOnly)
        {
            return true;
        }

        /// <summary>
        /// The body is empty here, whereas SolidWorks redraws the graphics window.
        /// </summary>
        public void GraphicsRedraw2()
        {
        }

        public ModelDocExtension Extension
        {
            get { return this; }
        }

        public SelectionMgr SelectionManager
        {
            get { return Selection; }
        }

        public void ClearSelection2(bool All)
        {
            Selection.Items.Clear();
        }

        /// <summary>
        /// 同じ種類の拡張子なら名前を付けて保存、それ以外は書き出し(Export)。
        /// 書き出せない時はホストと同じく例外ではなく false とエラーコードを返す。
        /// </summary>
        public bool SaveAs(string Name, int Version, int Options, object ExportData, ref int Errors, ref int Warnings)
        {
            // Version, Options and ExportData are ignored here, whereas SolidWorks uses ExportData
            // for the settings of some export formats, such as PDF.
            if (string.Equals(System.IO.Path.GetExtension(Name), System.IO.Path.GetExtension(Path), StringComparison.OrdinalIgnoreCase))
            {
                Path = Name;
                return Save3(Options, ref Errors, ref Warnings);
            }
            try
            {
                if (Export(Name))
                {
                    return true;
                }
            }
            catch (IOException)
            {
            }
            Errors = 1;
            return false;
        }

        /// <summary>
        /// ドキュメントの種類ごとの書き出し(DXF、画像など)
        /// </summary>
        internal virtual bool Export(string path)
        {
            return false;
        }

        #region フィーチャー・コンフィギュレーション
        internal virtual IEnumerable<XElement> FeatureElements
        {
            get { return Root.Elements("Feature"); }
        }

        internal SwFeature WrapFeature(XElement x)
        {
            return Wrap(x, e => new SwFeature(this, e));
        }

        public object FirstFeature()
        {
            return WrapFeature(FeatureElements.FirstOrDefault());
        }

        public object FeatureByName(string Name)
        {
            return WrapFeature(FeatureElements.FirstOrDefault(f => (string)f.Attribute("Name") == Name));
        }

        public object GetConfigurationNames()
        {
            return Root.Elements("Configuration").Select(c => (string)c.Attribute("Name")).ToArray();
        }

        public object GetConfigurationByName(string Name)
        {
            return Wrap(Root.Elements("Configuration").FirstOrDefault(c => (string)c.Attribute("Name") == Name), x => new SwConfiguration(this, x));
        }

        /// <summary>
        /// アクティブなコンフィギュレーション名(ルートの ActiveConfiguration、無ければ先頭)
        /// </summary>
        internal string ActiveConfigurationName
        {
            get { return (string)Root.Attribute("ActiveConfiguration") ?? (string)Root.Element("Configuration").Attribute("Name"); }
        }

        public object GetActiveConfiguration()
        {
            return GetConfigurationByName(ActiveConfigurationName);
        }

        public bool ShowConfiguration2(string ConfigurationName)
        {
            if (GetConfigurationByName(ConfigurationName) == null)
            {
                return false;
            }
            Root.SetAttributeValue("ActiveConfiguration", ConfigurationName);
            return true;
        }
        #endregion

        #region ホスト側の操作(ユーザーが CAD 画面で行うこと)
        /// <summary>
        /// 名前で探した対象を選択する(ユーザーが画面で選択した時と同じく選択通知が出る)
        /// </summary>
        public void UserSelect(string name, bool append)
        {
            object target = FindByName(name);
            if (target == null)
            {
                throw new ArgumentException("no object named " + name);
            }
            Select(target, append);
            RaiseNewSelection();
        }

        /// <summary>
        /// 選択する(append でなければ前の選択を外す)。API の選択(Select4)もこれを使う。
        /// </summary>
        internal bool Select(object target, bool append)
        {
            if (!append)
            {
                Selection.Items.Clear();
            }
            Selection.Items.Add(target);
            return true;
        }

        /// <summary>
        /// 選択できる対象を名前で探す(ドキュメントの種類ごとに広げる)
        /// </summary>
        internal virtual object FindByName(string name)
        {
            return FeatureByName(name);
        }

        internal abstract void RaiseNewSelection();

        internal abstract void RaiseDestroy();
        #endregion
    }

    public partial class SwPart : SwDocument, PartDoc
    {
        public event DPartDocEvents_DestroyNotifyEventHandler DestroyNotify;
        public event DPartDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;

        internal SwPart(SldWorks app, string path, XDocument xml) : base(app, path, xml)
        {
        }

        internal override swDocumentTypes_e DocType
        {
            get { return swDocumentTypes_e.swDocPART; }
        }

        internal override void RaiseNewSelection()
        {
            NewSelectionNotify?.Invoke();
        }

        internal override void RaiseDestroy()
        {
            DestroyNotify?.Invoke();
        }
    }

    public partial class SwAssembly : SwDocument, AssemblyDoc
    {
        public event DAssemblyDocEvents_DestroyNotifyEventHandler DestroyNotify;
        public event DAssemblyDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;

        internal SwAssembly(SldWorks app, string path, XDocument xml) : base(app, path, xml)
        {
        }

        internal override swDocumentTypes_e DocType
        {
            get { return swDocumentTypes_e.swDocASSEMBLY; }
        }

        internal override void RaiseNewSelection()
        {
            NewSelectionNotify?.Invoke();
        }

        internal override void RaiseDestroy()
        {
            DestroyNotify?.Invoke();
        }
    }

    public partial class SwDrawing : SwDocument, DrawingDoc
    {
        public event DDrawingDocEvents_DestroyNotifyEventHandler DestroyNotify;
        public event DDrawingDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;

        internal SwDrawing(SldWorks app, string path, XDocument xml) : base(app, path, xml)
        {
        }

        internal override swDocumentTypes_e DocType
        {
            get { return swDocumentTypes_e.swDocDRAWING; }
        }

        internal override void RaiseNewSelection()
        {
            NewSelectionNotify?.Invoke();
        }

        internal override void RaiseDestroy()
        {
            DestroyNotify?.Invoke();
        }
    }

    /// <summary>
    /// 選択リスト
    /// </summary>
    public partial class SwSelectionMgr : SelectionMgr
    {
        /// <summary>
        /// 選択されたオブジェクト(選択の順)
        /// </summary>
        internal readonly List<object> Items = new List<object>();

        public int GetSelectedObjectCount()
        {
            return Items.Count;
        }

        /// <summary>
        /// Index は 1 始まり。Mark -1 はすべての選択。
        /// </summary>
        public int GetSelectedObjectType3(int Index, int Mark)
        {
            // Mark is ignored here, so every mark acts like -1, whereas SolidWorks counts only the
            // selections made with that mark when given any other value.
            ISwSelectable s = GetSelectedObject6(Index, Mark) as ISwSelectable;
            return s == null ? 0 : s.SelectType;
        }

        public object GetSelectedObject6(int Index, int Mark)
        {
            return (Index >= 1 && Index <= Items.Count) ? Items[Index - 1] : null;
        }

        /// <summary>
        /// 選択に加える(Data の印などはこのスタンドインでは使わない)
        /// </summary>
        public bool AddSelectionListObject(object Object, object Data)
        {
            if (Object == null)
            {
                return false;
            }
            Items.Add(Object);
            return true;
        }
    }

    /// <summary>
    /// フィーチャー(&lt;Feature Name Type Id&gt;)
    /// </summary>
    public partial class SwFeature : Feature, ISwSelectable
    {
        internal readonly SwDocument Doc;
        internal readonly XElement X;

        internal SwFeature(SwDocument doc, XElement x)
        {
            Doc = doc;
            X = x;
        }

        public int SelectType
        {
            get { return 22; } // swSelBODYFEATURES
        }

        public string Name
        {
            get { return (string)X.Attribute("Name"); }
            set { X.SetAttributeValue("Name", value); Doc.Modified(); }
        }

        public string GetTypeName2()
        {
            return X.Name == "Component" ? "Reference" : (string)X.Attribute("Type") ?? "";
        }

        public object GetNextFeature()
        {
            return Doc.WrapFeature(Doc.FeatureElements.SkipWhile(e => e != X).Skip(1).FirstOrDefault());
        }

        public virtual int GetID()
        {
            return (int?)X.Attribute("Id") ?? Doc.FeatureElements.ToList().IndexOf(X) + 1;
        }
    }

    /// <summary>
    /// コンフィギュレーション(&lt;Configuration Name Parent&gt;)
    /// </summary>
    public partial class SwConfiguration : Configuration
    {
        internal readonly SwDocument Doc;
        internal readonly XElement X;

        internal SwConfiguration(SwDocument doc, XElement x)
        {
            Doc = doc;
            X = x;
        }

        public string Name
        {
            get { return (string)X.Attribute("Name"); }
            set { X.SetAttributeValue("Name", value); Doc.Modified(); }
        }

        public Configuration GetParent()
        {
            string parent = (string)X.Attribute("Parent");
            return string.IsNullOrEmpty(parent) ? null : (Configuration)Doc.GetConfigurationByName(parent);
        }
    }
}
