// スタンドイン: アセンブリ側(構成部品 Component2、表示・非表示、軽量化、構成部品の選択、モデルビューと画像の書き出し)。
// 構成部品は <Component Name File Hidden Suppressed Lightweight Configuration/>(形式は stubs/README.md)。
// 下位アセンブリの子は参照先ファイルから読み、上位アセンブリでの表示状態はその読み込んだ写しに持つ(下位のファイルは変えない)。
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public partial interface ModelDoc2
    {
        object ActiveView { get; }
        int GetFeatureManagerWidth();
        int SetFeatureManagerWidth(int Width);
        void ShowComponent2();
        void HideComponent2();
    }

    public partial interface AssemblyDoc
    {
        int GetLightWeightComponentCount();
        bool ResolveAllLightweight();
        object GetComponents(bool ToplevelOnly);
        int GetComponentCount(bool TopLevelOnly);
    }

    public partial interface IFeature
    {
        object GetSpecificFeature2();
    }

    public partial interface Configuration
    {
        Component2 GetRootComponent3(bool Resolve);
    }

    public partial interface SelectionMgr
    {
        SelectData CreateSelectData();
        Component2 GetSelectedObjectsComponent3(int Index, int Mark);
    }

    public partial interface SelectData
    {
    }

    public partial interface Component2
    {
        string Name2 { get; }
        bool IsHidden(bool ConsiderSuppressed);
        bool IsSuppressed();
        object GetModelDoc2();
        int IGetChildrenCount();
        object GetChildren();
        string ReferencedConfiguration { get; }
        int Visible { set; }
    }

    public partial interface ModelView
    {
        int FrameState { get; set; }
        int FrameWidth { get; set; }
        int FrameHeight { get; set; }
    }

    public abstract partial class SwDocument
    {
        private readonly SwModelView view = new SwModelView();
        /// <summary>
        /// In this stub the width starts at a fixed 200 and changes only through
        /// SetFeatureManagerWidth; SolidWorks reports the width of the real FeatureManager pane.
        /// </summary>
        private int featureManagerWidth = 200;

        public object ActiveView
        {
            get { return view; }
        }

        public int GetFeatureManagerWidth()
        {
            return featureManagerWidth;
        }

        public int SetFeatureManagerWidth(int Width)
        {
            int old = featureManagerWidth;
            featureManagerWidth = Width;
            return old;
        }

        /// <summary>
        /// 選択中の構成部品を表示する
        /// </summary>
        public void ShowComponent2()
        {
            SetSelectedHidden(false);
        }

        /// <summary>
        /// 選択中の構成部品を非表示にする
        /// </summary>
        public void HideComponent2()
        {
            SetSelectedHidden(true);
        }

        private void SetSelectedHidden(bool hidden)
        {
            foreach (SwComponent c in Selection.Items.OfType<SwComponent>())
            {
                c.Hidden = hidden;
            }
        }
    }

    public partial class SwAssembly
    {
        /// <summary>
        /// 要素の構成部品(同じ要素のフィーチャー "Reference" とは別のオブジェクト)
        /// </summary>
        internal SwComponent WrapComponent(XElement x, SwComponent parent)
        {
            return Wrap(x, e => new SwComponent(this, e, parent));
        }

        /// <summary>
        /// ルート構成部品(アセンブリ自身)
        /// </summary>
        internal SwComponent RootComponent
        {
            get { return WrapComponent(Root, null); }
        }

        /// <summary>
        /// フィーチャーツリー: フィーチャーと構成部品(種類 "Reference")をファイルの順に
        /// </summary>
        internal override IEnumerable<XElement> FeatureElements
        {
            get { return Root.Elements().Where(e => e.Name == "Feature" || e.Name == "Component"); }
        }

        /// <summary>
        /// すべての構成部品(下位も含め、親の後にその子の順)
        /// </summary>
        internal IEnumerable<SwComponent> AllComponents
        {
            get { return RootComponent.Descendants; }
        }

        public object GetComponents(bool ToplevelOnly)
        {
            return (ToplevelOnly ? RootComponent.Children : AllComponents).Cast<object>().ToArray();
        }

        public int GetComponentCount(bool TopLevelOnly)
        {
            return ((object[])GetComponents(TopLevelOnly)).Length;
        }

        public int GetLightWeightComponentCount()
        {
            return AllComponents.Count(c => c.Lightweight);
        }

        /// <summary>
        /// すべての深さの軽量化を解除する(下位アセンブリのドキュメントの構成部品も)
        /// </summary>
        public bool ResolveAllLightweight()
        {
            foreach (SwComponent c in AllComponents)
            {
                c.Lightweight = false;
                if (c.IGetChildrenCount() > 0)
                {
                    ((SwAssembly)c.GetModelDoc2())?.ResolveAllLightweight();
                }
            }
            return true;
        }

        /// <summary>
        /// 構成部品は Name2("sub-1/partA-2" のように上位からのパス)で選択できる
        /// </summary>
        internal override object FindByName(string name)
        {
            return (object)AllComponents.FirstOrDefault(c => c.Name2 == name) ?? base.FindByName(name);
        }

        /// <summary>
        /// 画像(.png/.jpg/.tif)の書き出し: レンダラーは無いため、モデルビューの大きさの絵に表示中の構成部品名を書く
        /// </summary>
        internal override bool Export(string path)
        {
            ImageFormat format;
            switch (System.IO.Path.GetExtension(path).ToLowerInvariant())
            {
                case ".png": format = ImageFormat.Png; break;
                case ".jpg": format = ImageFormat.Jpeg; break;
                case ".tif": format = ImageFormat.Tiff; break;
                default: return false;
            }
            SwModelView v = (SwModelView)ActiveView;
            using (Bitmap bmp = new Bitmap(v.FrameWidth, v.FrameHeight))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                g.Clear(Color.White);
                int y = 4;
                foreach (SwComponent c in AllComponents.Where(c => c.Shown))
                {
                    g.DrawString(c.Name2, font, Brushes.Black, 4, y);
                    y += font.Height;
                }
                using (FileStream fs = File.Create(path))
                {
                    bmp.Save(fs, format);
                }
            }
            return true;
        }
    }

    public partial class SwFeature
    {
        /// <summary>
        /// 構成部品のフィーチャー("Reference")ならその構成部品
        /// </summary>
        public object GetSpecificFeature2()
        {
            SwAssembly asm = Doc as SwAssembly;
            // Only component entries give an object here, and always with the root as parent; in
            // SolidWorks, GetSpecificFeature2 also returns the specific object for other features,
            // such as a sketch or a reference plane.
            return asm == null || X.Name != "Component" ? null : asm.WrapComponent(X, asm.RootComponent);
        }
    }

    public partial class SwConfiguration
    {
        public Component2 GetRootComponent3(bool Resolve)
        {
            SwAssembly asm = Doc as SwAssembly;
            // Resolve is ignored in this stub; in SolidWorks, passing true resolves lightweight
            // components before the root is returned.
            return asm == null ? null : asm.RootComponent;
        }
    }

    public partial class SwSelectionMgr
    {
        public SelectData CreateSelectData()
        {
            return new SwSelectData();
        }

        /// <summary>
        /// 選択された対象の構成部品(構成部品そのものの選択ならそれ)
        /// </summary>
        public Component2 GetSelectedObjectsComponent3(int Index, int Mark)
        {
            // Only a directly selected component is returned in this stub; SolidWorks also returns
            // the owning component when one of its faces, edges or vertices is selected, which
            // gives null here.
            return GetSelectedObject6(Index, Mark) as Component2;
        }
    }

    public class SwSelectData : SelectData
    {
    }

    /// <summary>
    /// モデルビュー(ウィンドウの状態と大きさ)
    /// </summary>
    public partial class SwModelView : ModelView
    {
        /// <summary>
        /// FrameState here only stores the number and leaves FrameWidth and FrameHeight at their
        /// start of 800 by 600; in SolidWorks, setting it maximizes, minimizes or restores the
        /// window.
        /// </summary>
        public int FrameState { get; set; }
        public int FrameWidth { get; set; } = 800;
        public int FrameHeight { get; set; } = 600;
    }

    /// <summary>
    /// 構成部品。Doc はそれを持つアセンブリ(上位アセンブリでの下位の子もそのアセンブリのもの)。
    /// </summary>
    public class SwComponent : Component2, ISwSelectable
    {
        internal readonly SwAssembly Doc;
        internal readonly XElement X;
        internal readonly SwComponent Parent;
        private readonly string file;
        private XElement subRoot;
        private SwDocument model;

        /// <summary>
        /// parent が null ならルート構成部品(X はアセンブリのルート要素)
        /// </summary>
        internal SwComponent(SwAssembly doc, XElement x, SwComponent parent)
        {
            Doc = doc;
            X = x;
            Parent = parent;
            file = parent == null ? doc.Path : SldWorks.ResolveReference(parent.file, (string)x.Attribute("File"));
        }

        public int SelectType
        {
            get { return (int)swSelectType_e.swSelCOMPONENTS; }
        }

        /// <summary>
        /// 上位アセンブリからのパス(最上位の子は名前のみ、ルートはファイル名)
        /// </summary>
        public string Name2
        {
            get
            {
                string name = (string)X.Attribute("Name");
                if (Parent == null)
                {
                    return System.IO.Path.GetFileNameWithoutExtension(file);
                }
                return Parent.Parent == null ? name : Parent.Name2 + "/" + name;
            }
        }

        /// <summary>
        /// 子の構成部品(ルートはアセンブリの構成部品、下位アセンブリは参照先ファイルの写しから)
        /// </summary>
        internal IEnumerable<SwComponent> Children
        {
            get
            {
                if (subRoot == null)
                {
                    subRoot = Parent == null ? X : File.Exists(file) ? XDocument.Load(file).Root : new XElement("None");
                }
                return subRoot.Elements("Component").Select(e => Doc.WrapComponent(e, this));
            }
        }

        internal IEnumerable<SwComponent> Descendants
        {
            get { return Children.SelectMany(c => new[] { c }.Concat(c.Descendants)); }
        }

        internal bool Hidden
        {
            get { return (bool?)X.Attribute("Hidden") ?? false; }
            set { X.SetAttributeValue("Hidden", value ? (object)true : null); Doc.Modified(); }
        }

        internal bool Lightweight
        {
            get { return (bool?)X.Attribute("Lightweight") ?? false; }
            set { X.SetAttributeValue("Lightweight", value ? (object)true : null); }
        }

        /// <summary>
        /// 画面に見えるか(自身と上位のどれも非表示・抑制でない)
        /// </summary>
        internal bool Shown
        {
            get { return Parent == null || (!IsHidden(true) && Parent.Shown); }
        }

        public bool IsHidden(bool ConsiderSuppressed)
        {
            return Hidden || (ConsiderSuppressed && IsSuppressed());
        }

        public bool IsSuppressed()
        {
            return (bool?)X.Attribute("Suppressed") ?? false;
        }

        /// <summary>
        /// 参照先ドキュメント(開いていればそれ、無ければ読み込む)。抑制・軽量化中は null。
        /// </summary>
        public object GetModelDoc2()
        {
            if (Parent == null)
            {
                return Doc;
            }
            if (IsSuppressed() || Lightweight)
            {
                return null;
            }
            return Doc.App.Find(file) ?? (model = model ?? SwDocument.Load(Doc.App, file));
        }

        public int IGetChildrenCount()
        {
            return Children.Count();
        }

        public object GetChildren()
        {
            object[] children = Children.Cast<object>().ToArray();
            return children.Length == 0 ? null : children;
        }

        /// <summary>
        /// 使うコンフィギュレーション(Configuration 属性、無ければ参照先のアクティブなもの)
        /// </summary>
        public string ReferencedConfiguration
        {
            get { return (string)X.Attribute("Configuration") ?? ((SwDocument)GetModelDoc2()).ActiveConfigurationName; }
        }

        /// <summary>
        /// swComponentVisibilityState_e: 0 非表示、1 表示
        /// </summary>
        public int Visible
        {
            set { Hidden = value == 0; }
        }
    }
}

namespace SolidWorks.Interop.swconst
{
    public enum swSelectType_e
    {
        swSelEDGES = 1,
        swSelFACES = 2,
        swSelVERTICES = 3,
        swSelSKETCHSEGS = 10,
        swSelCOMPONENTS = 20
    }

    public enum swComponentVisibilityState_e
    {
        swComponentHidden = 0,
        swComponentVisible = 1
    }
}
