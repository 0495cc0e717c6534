// スタンドイン: 寸法挿入(DimensionInsert)が使う図面の部分。ビューの並び(先頭はシート)、ビューのスケッチのフィーチャー、
// モデルからビューへの変換、ビューに見える構成部品とそのエッジの形、点・ベクトル・変換、選択フィルター、選択の削除、
// 2本のエッジの間の寸法、モデルビューのマウス(ユーザーのクリック)。XML の形式と座標の約束は stubs/README.md。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public delegate int DMouseEvents_MouseSelectNotifyEventHandler(int Ix, int Iy, double X, double Y, double Z);

    public partial interface ModelDoc2
    {
        bool DeleteSelection(bool ConfirmFlag);
        bool SelectAt(int Flags, double X, double Y, double Z);
        object AddDimension2(double X, double Y, double Z);
    }

    public partial interface DrawingDoc
    {
        void EditSketch();
        void EditSheet();
        object GetFirstView();
    }

    public partial interface View
    {
        int Type { get; }
        object GetNextView();
        MathTransform ModelToViewTransform { get; }
        object GetVisibleComponents();
        object GetVisibleEntities2(Component2 Component, int EntityType);
    }

    public partial interface Edge
    {
        object GetCurve();
        object GetCurveParams2();
    }

    public partial interface Curve
    {
        bool IsLine();
    }

    public partial interface SketchSegment
    {
        Sketch GetSketch();
        string Layer { get; }
    }

    public partial interface MathUtility
    {
        object CreatePoint(object ArrayDataIn);
        object CreateVector(object ArrayDataIn);
    }

    public partial interface MathPoint
    {
        object ArrayData { get; }
        object MultiplyTransform(MathTransform TransformIn);
    }

    public partial interface MathVector
    {
        object Subtract(MathVector VectorIn);
        double Dot(MathVector VectorIn);
        object Normalise();
    }

    public partial interface MathTransform
    {
    }

    /// <summary>
    /// レイヤー(プロジェクトは型として使うだけで、取り出す API は呼ばない)
    /// </summary>
    public partial interface LayerMgr
    {
        object GetLayerList();
        object GetLayer(string LayerName);
    }

    public partial interface Layer
    {
        string Name { get; }
    }

    public partial interface ModelView
    {
        Mouse GetMouse();
    }

    public partial interface Mouse
    {
        event DMouseEvents_MouseSelectNotifyEventHandler MouseSelectNotify;
    }

    public partial class SldWorks
    {
        private readonly List<int> selectionFilters = new List<int>();

        public object GetMathUtility()
        {
            return new SwMathUtility();
        }

        /// <summary>
        /// 有効な選択フィルター(swSelectType_e)。無ければ DBNull。
        /// </summary>
        public object GetSelectionFilters()
        {
            return selectionFilters.Count == 0 ? (object)DBNull.Value : selectionFilters.ToArray();
        }

        public void SetSelectionFilters(object SelType, bool State)
        {
            foreach (int t in (int[])SelType)
            {
                selectionFilters.Remove(t);
                if (State)
                {
                    selectionFilters.Add(t);
                }
            }
        }

        /// <summary>
        /// 選択フィルターを効かせる(スタンドインの選択は名前で行うため、フィルターは選択を妨げない)
        /// </summary>
        public void SetApplySelectionFilter(bool State)
        {
        }
    }

    public abstract partial class SwDocument
    {
        /// <summary>
        /// 選択したスケッチ要素を削除する(削除したものがあれば true)
        /// </summary>
        public bool DeleteSelection(bool ConfirmFlag)
        {
            // ConfirmFlag is ignored and nothing is shown; in SOLIDWORKS true asks the user to
            // confirm. The result counts only selected sketch segments, so any other selection
            // gives false, whatever EditDelete does with it.
            bool deleted = Selection.Items.OfType<SwSketchSegment>().Any();
            EditDelete();
            return deleted;
        }

        /// <summary>
        /// 画面上の点での選択。スタンドインには画面が無いため、点で拾える対象は無い。
        /// </summary>
        public bool SelectAt(int Flags, double X, double Y, double Z)
        {
            return false;
        }

        /// <summary>
        /// 選択した同じビューの平行な2本の直線エッジの間に、シート上の位置 X, Y の寸法を加える(ビューの &lt;Dimension Value Position&gt;)。
        /// 値はビューの面での2本の間の距離(モデルの実寸)。それ以外の選択では加えず null。
        /// </summary>
        public object AddDimension2(double X, double Y, double Z)
        {
            List<SwEdge> edges = Selection.Items.OfType<SwEdge>().ToList();
            if (edges.Count != 2 || edges[0].View != edges[1].View || edges.Any(e => !e.IsLine()))
            {
                return null;
            }
            XElement a = edges[0].ToSketch(), b = edges[1].ToSketch();
            double[] a1 = Numbers(a, "Start"), a2 = Numbers(a, "End"), b1 = Numbers(b, "Start"), b2 = Numbers(b, "End");
            double[] u = { a2[0] - a1[0], a2[1] - a1[1] }, v = { b2[0] - b1[0], b2[1] - b1[1] };
            double lu = Math.Sqrt(u[0] * u[0] + u[1] * u[1]), lv = Math.Sqrt(v[0] * v[0] + v[1] * v[1]);
            if (Math.Abs(u[0] * v[1] - u[1] * v[0]) > 1e-9 * lu * lv)
            {
                return null;
            }
            double value = Math.Abs(u[0] * (b1[1] - a1[1]) - u[1] * (b1[0] - a1[0])) / lu;
            XElement dim = new XElement("Dimension", new XAttribute("Value", NumberText(value)), new XAttribute("Position", NumberText(X, Y)));
            edges[0].View.X.Add(dim);
            Modified();
            // The raw XML element is returned rather than a DisplayDimension as in SOLIDWORKS, so
            // casting the result to DisplayDimension throws here.
            return dim;
        }

        /// <summary>
        /// ホスト側の操作: ユーザーがビューのシート上の点 x, y(メートル)をクリックする(マウスの選択通知が出る)
        /// </summary>
        public void UserClick(double x, double y)
        {
            ((SwMouse)((SwModelView)ActiveView).GetMouse()).Click(x, y);
        }
    }

    public partial class SwDrawing
    {
        /// <summary>
        /// スタンドインはスケッチ編集のモードを持たない(ビューのスケッチ要素はいつでも選択・削除できる)
        /// </summary>
        public void EditSketch()
        {
        }

        /// <summary>
        /// This does nothing; in SOLIDWORKS it leaves sketch editing and returns to editing the
        /// sheet.
        /// </summary>
        public void EditSheet()
        {
        }

        /// <summary>
        /// 先頭のビューは現在のシートそのもの(モデルエッジを持たない。GetNextView でシートのビューが続く)
        /// </summary>
        public object GetFirstView()
        {
            return WrapView(((SwSheet)GetCurrentSheet()).X);
        }

        /// <summary>
        /// ビューのスケッチ要素は Name 属性で探す
        /// </summary>
        internal override object FindByName(string name)
        {
            XElement seg = Root.Descendants("Sketch").Elements().FirstOrDefault(e => (string)e.Attribute("Name") == name);
            return seg != null ? Wrap(seg, x => SwSketchSegment.Make(this, x)) : base.FindByName(name);
        }
    }

    public partial class SwView
    {
        private SwViewComponent component;

        public int Type
        {
            // Every view other than the sheet reports the named-view type; SOLIDWORKS reports the
            // actual kind, such as projected, section or detail.
            get { return (int)(X.Name == "Sheet" ? swDrawingViewTypes_e.swDrawingSheet : swDrawingViewTypes_e.swDrawingNamedView); }
        }

        public object GetNextView()
        {
            return Doc.WrapView(X.Name == "Sheet" ? X.Element("View") : X.ElementsAfterSelf("View").FirstOrDefault());
        }

        /// <summary>
        /// モデルからビューのスケッチの座標への変換(Orientation の回転)
        /// </summary>
        public MathTransform ModelToViewTransform
        {
            get { return new SwMathTransform(Orientation); }
        }

        /// <summary>
        /// ビューに表示するモデルを1つの構成部品とする
        /// </summary>
        public object GetVisibleComponents()
        {
            return new object[] { component ?? (component = new SwViewComponent()) };
        }

        /// <summary>
        /// このビューの構成部品に見えているエッジ(他の構成部品なら null)
        /// </summary>
        public object GetVisibleEntities2(Component2 Component, int EntityType)
        {
            return Component == component ? GetVisibleEntities(Component, EntityType) : null;
        }
    }

    /// <summary>
    /// ビューに表示するモデル(寸法挿入はビューのエッジを分けるのに使うだけで、アセンブリの構成部品としての情報は持たない)
    /// </summary>
    public class SwViewComponent : Component2
    {
        /// <summary>
        /// Every member throws here, whereas a SOLIDWORKS component answers them; only the object's
        /// identity is usable, for instance in the equality check in GetVisibleEntities2.
        /// </summary>
        string Component2.Name2 => throw new NotSupportedException();
        bool Component2.IsHidden(bool ConsiderSuppressed) => throw new NotSupportedException();
        bool Component2.IsSuppressed() => throw new NotSupportedException();
        object Component2.GetModelDoc2() => throw new NotSupportedException();
        int Component2.IGetChildrenCount() => throw new NotSupportedException();
        object Component2.GetChildren() => throw new NotSupportedException();
        string Component2.ReferencedConfiguration => throw new NotSupportedException();
        int Component2.Visible { set { throw new NotSupportedException(); } }
    }

    /// <summary>
    /// スタンドインではエッジが自分の曲線を兼ねる
    /// </summary>
    public partial class SwEdge : Edge, Curve
    {
        public object GetCurve()
        {
            return this;
        }

        public bool IsLine()
        {
            return X.Name == "Line";
        }

        /// <summary>
        /// [始点 x y z, 終点 x y z](モデル座標。円はビューの +X 側の点)。パラメータ等は持たない。
        /// </summary>
        public object GetCurveParams2()
        {
            double[] c = SwDocument.Numbers(X, "Center"), r = View.Orientation;
            double[] p = X.Name == "Circle" ? Enumerable.Range(0, 3).Select(i => c[i] + (double)X.Attribute("Radius") * r[i]).ToArray() : null;
            return (SwDocument.Numbers(X, "Start") ?? p).Concat(SwDocument.Numbers(X, "End") ?? p).ToArray();
        }
    }

    /// <summary>
    /// ビューのスケッチは、そのビューのフィーチャーでもある(名前はビューの名前)
    /// </summary>
    public partial class SwSketch : SwFeature
    {
        /// <summary>
        /// 図面の中のビューの順番(1 から)
        /// </summary>
        public override int GetID()
        {
            return Doc.Root.Descendants("View").ToList().IndexOf(View.X) + 1;
        }
    }

    public abstract partial class SwSketchSegment
    {
        public Sketch GetSketch()
        {
            return ((SwDrawing)Doc).WrapView(X.Parent.Parent).Sketch;
        }

        public string Layer
        {
            get { return (string)X.Attribute("Layer") ?? ""; }
        }
    }

    public partial class SwModelView : ModelView
    {
        private readonly SwMouse mouse = new SwMouse();

        public Mouse GetMouse()
        {
            return mouse;
        }
    }

    public class SwMouse : Mouse
    {
        public event DMouseEvents_MouseSelectNotifyEventHandler MouseSelectNotify;

        /// <summary>
        /// シート上の点(メートル)のクリック。画面の座標はシートのミリメートルとする。
        /// </summary>
        internal void Click(double x, double y)
        {
            MouseSelectNotify?.Invoke((int)(x * 1000), (int)(y * 1000), x, y, 0);
        }
    }

    public class SwMathUtility : MathUtility
    {
        public object CreatePoint(object ArrayDataIn)
        {
            return new SwMathPoint((double[])ArrayDataIn);
        }

        public object CreateVector(object ArrayDataIn)
        {
            return new SwMathVector((double[])ArrayDataIn);
        }
    }

    public class SwMathPoint : MathPoint
    {
        private readonly double[] p;

        internal SwMathPoint(double[] p)
        {
            this.p = (double[])p.Clone();
        }

        public object ArrayData
        {
            get { return p.Clone(); }
        }

        public object MultiplyTransform(MathTransform TransformIn)
        {
            return new SwMathPoint(((SwMathTransform)TransformIn).Apply(p));
        }
    }

    public class SwMathVector : MathVector
    {
        private readonly double[] v;

        internal SwMathVector(double[] v)
        {
            this.v = (double[])v.Clone();
        }

        public object Subtract(MathVector VectorIn)
        {
            double[] w = ((SwMathVector)VectorIn).v;
            return new SwMathVector(v.Select((a, i) => a - w[i]).ToArray());
        }

        public double Dot(MathVector VectorIn)
        {
            double[] w = ((SwMathVector)VectorIn).v;
            return v.Select((a, i) => a * w[i]).Sum();
        }

        public object Normalise()
        {
            double length = Math.Sqrt(Dot(this));
            return new SwMathVector(v.Select(a => a / length).ToArray());
        }
    }

    /// <summary>
    /// 回転だけの変換(行が変換先の X, Y, Z 軸)
    /// </summary>
    public class SwMathTransform : MathTransform
    {
        private readonly double[] rows;

        internal SwMathTransform(double[] rows)
        {
            this.rows = rows;
        }

        internal double[] Apply(double[] p)
        {
            // Only the 3x3 rotation is applied, taken from the first nine entries; a SOLIDWORKS
            // MathTransform also carries translation and scale, which are absent here.
            return Enumerable.Range(0, 3).Select(i => rows[3 * i] * p[0] + rows[3 * i + 1] * p[1] + rows[3 * i + 2] * p[2]).ToArray();
        }
    }
}

namespace SolidWorks.Interop.swconst
{
    public enum swDrawingViewTypes_e
    {
        swDrawingSheet = 1,
        swDrawingNamedView = 7
    }
}
