// スタンドイン: 図面の中身(シート、ビュー、ビューに見えるモデルエッジ、ビューのスケッチ)、ドキュメントの
// ユーザー設定、スケッチの編集(エッジの変換・削除)、DXF への書き出し。XML の形式と座標の約束は stubs/README.md。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public partial interface ModelDoc2
    {
        int GetUserPreferenceIntegerValue(int UserPreferenceValue);
        bool SetUserPreferenceIntegerValue(int UserPreferenceValue, int Value);
        void SetAddToDB(bool SetToDB);
        bool SketchUseEdge2(bool Chain);
        void EditDelete();
    }

    public partial interface DrawingDoc
    {
        object GetCurrentSheet();
        object ActiveDrawingView { get; }
    }

    public partial interface Sheet
    {
        object GetViews();
        object GetProperties();
    }

    public partial interface View
    {
        string Name { get; }
        object Position { get; }
        object ScaleRatio { get; }
        bool FocusLocked { get; set; }
        object GetOutline();
        object GetSketch();
        int GetVisibleEntityCount(Component2 LpViewComponent, int EntityType);
        object GetVisibleEntities(Component2 LpViewComponent, int EntityType);
    }

    public partial interface Component2
    {
    }

    public partial interface SelectData
    {
    }

    public partial interface Entity
    {
        bool Select4(bool Append, SelectData Data);
    }

    public partial interface Sketch
    {
        object GetSketchSegments();
    }

    public partial interface SketchSegment
    {
        int GetType();
        int Style { get; }
        int Color { get; }
        bool Select4(bool Append, SelectData Data);
    }

    public partial interface SketchLine
    {
        object GetStartPoint2();
        object GetEndPoint2();
    }

    public partial interface SketchArc
    {
        int IsCircle();
        object GetCenterPoint2();
        double GetRadius();
        object GetStartPoint2();
        object GetEndPoint2();
        int GetRotationDir();
    }

    public partial interface SketchPoint
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    public partial class SldWorks
    {
        /// <summary>
        /// ホスト側の操作: テンプレート(XML ファイル)から新しいドキュメントを作る。まだ保存されていない(パスが無い)。
        /// </summary>
        public object NewDocument(string TemplateName, int PaperSize, double Width, double Height)
        {
            // PaperSize, Width and Height are ignored here, whereas SolidWorks uses them to set
            // the sheet size of a new drawing.
            SwDocument doc = SwDocument.Load(this, TemplateName);
            doc.Path = null;
            Documents.Add(doc);
            SetActive(doc);
            return doc;
        }
    }

    public abstract partial class SwDocument
    {
        /// <summary>
        /// ドキュメントのユーザー設定(&lt;UserPreference Name Value&gt;、Name は swUserPreferenceIntegerValue_e の名前)
        /// </summary>
        private XElement Preference(int id)
        {
            string name = ((swUserPreferenceIntegerValue_e)id).ToString();
            return Root.Elements("UserPreference").FirstOrDefault(p => (string)p.Attribute("Name") == name);
        }

        public int GetUserPreferenceIntegerValue(int UserPreferenceValue)
        {
            return (int?)Preference(UserPreferenceValue)?.Attribute("Value") ?? 0;
        }

        public bool SetUserPreferenceIntegerValue(int UserPreferenceValue, int Value)
        {
            XElement p = Preference(UserPreferenceValue);
            if (p == null)
            {
                p = new XElement("UserPreference", new XAttribute("Name", ((swUserPreferenceIntegerValue_e)UserPreferenceValue).ToString()));
                Root.Add(p);
            }
            p.SetAttributeValue("Value", Value);
            Modified();
            return true;
        }

        /// <summary>
        /// 推測(スナップ)を使わずに追加する。スタンドインは推測しないので、何もしない。
        /// </summary>
        public void SetAddToDB(bool SetToDB)
        {
        }

        /// <summary>
        /// 選択したエッジをアクティブなスケッチに変換する(図面以外はスケッチを持たない)
        /// </summary>
        public virtual bool SketchUseEdge2(bool Chain)
        {
            return false;
        }

        /// <summary>
        /// 選択したスケッチ要素を削除する
        /// </summary>
        public void EditDelete()
        {
            // Only sketch segments are deleted here and any other selected item is just
            // deselected, whereas SolidWorks also deletes selected entities of other kinds.
            foreach (SwSketchSegment s in Selection.Items.OfType<SwSketchSegment>().ToList())
            {
                s.X.Remove();
                Modified();
            }
            Selection.Items.Clear();
        }
    }

    public partial class SwDrawing
    {
        /// <summary>
        /// DXF バージョン(swDxfFormat_e の順: R12, R13, R14, 2000, 2004, 2007, 2010, 2013, 2018)
        /// </summary>
        private static readonly string[] ACAD_VERSIONS = { "AC1009", "AC1012", "AC1014", "AC1015", "AC1018", "AC1021", "AC1024", "AC1027", "AC1032" };

        private SwView activeView;

        /// <summary>
        /// 現在のシート(先頭の Sheet)
        /// </summary>
        public object GetCurrentSheet()
        {
            return Wrap(Root.Element("Sheet"), x => new SwSheet(this, x));
        }

        /// <summary>
        /// アクティブなビュー(シートがアクティブなら null)。ビューのエッジを選択するとそのビューがアクティブになる。
        /// </summary>
        public object ActiveDrawingView
        {
            get { return activeView; }
        }

        internal SwView WrapView(XElement x)
        {
            return Wrap(x, e => new SwView(this, e));
        }

        internal void ActivateView(SwView view)
        {
            activeView = view;
        }

        /// <summary>
        /// 選択したアクティブなビューのエッジを、そのビューのスケッチの線・円弧・円にする
        /// </summary>
        public override bool SketchUseEdge2(bool Chain)
        {
            List<SwEdge> edges = Selection.Items.OfType<SwEdge>().Where(e => e.View == activeView).ToList();
            foreach (SwEdge e in edges)
            {
                activeView.Sketch.Add(e.ToSketch());
            }
            return edges.Count > 0;
        }

        /// <summary>
        /// .DXF: 現在のシートのモデルエッジを、シート上のミリメートル(DXF 出力の尺度 1:1 が有効ならシート尺度を掛けた実寸)で書く
        /// </summary>
        internal override bool Export(string path)
        {
            // Only the model edges of the first sheet are written here, whatever
            // swDxfMultiSheetOption says, and swDxfOutputScaleFactor is never read, whereas
            // SolidWorks also exports annotations and sketches and honors those options.
            if (!string.Equals(System.IO.Path.GetExtension(path), ".DXF", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            SwSheet sheet = (SwSheet)GetCurrentSheet();
            double[] ratio = SwView.Ratio(sheet.X);
            double k = 1000 * (App.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfOutputNoScale) != 0 ? ratio[1] / ratio[0] : 1);
            List<object> dxf = new List<object> { 0, "SECTION", 2, "HEADER", 9, "$ACADVER", 1, ACAD_VERSIONS[App.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfVersion)],
                9, "$INSUNITS", 70, 4, 0, "ENDSEC", 0, "SECTION", 2, "ENTITIES" };
            int handle = 0x100;
            foreach (SwView view in sheet.Views)
            {
                foreach (SwEdge edge in view.Edges)
                {
                    SwSketchSegment seg = SwSketchSegment.Make(this, edge.ToSketch());
                    SwSketchLine line = seg as SwSketchLine;
                    dxf.AddRange(new object[] { 0, line != null ? "LINE" : ((SwSketchArc)seg).IsCircle() == 1 ? "CIRCLE" : "ARC", 5, (handle++).ToString("X"), 100, "AcDbEntity", 8, "0" });
                    if (line != null)
                    {
                        double[] s = view.ToSheet(seg.Point("Start"), k), e = view.ToSheet(seg.Point("End"), k);
                        dxf.AddRange(new object[] { 100, "AcDbLine", 10, s[0], 20, s[1], 30, 0.0, 11, e[0], 21, e[1], 31, 0.0 });
                        continue;
                    }
                    SwSketchArc arc = (SwSketchArc)seg;
                    double[] c = view.ToSheet(seg.Point("Center"), k);
                    dxf.AddRange(new object[] { 100, "AcDbCircle", 10, c[0], 20, c[1], 30, 0.0, 40, arc.GetRadius() * k * view.Scale });
                    if (arc.IsCircle() == 0)
                    {
                        double a1 = arc.Angle("Start"), a2 = arc.Angle("End");
                        dxf.AddRange(new object[] { 100, "AcDbArc", 50, arc.GetRotationDir() == -1 ? a2 : a1, 51, arc.GetRotationDir() == -1 ? a1 : a2 });
                    }
                }
            }
            dxf.AddRange(new object[] { 0, "ENDSEC", 0, "EOF" });
            // グループコードは3桁右寄せ、値は次の行
            File.WriteAllLines(path, dxf.Select((v, i) => i % 2 == 0 ? v.ToString().PadLeft(3)
                : v is double ? ((double)v).ToString("0.0###############", CultureInfo.InvariantCulture) : v.ToString()), Encoding.GetEncoding("Shift_JIS"));
            return true;
        }
    }

    /// <summary>
    /// シート(&lt;Sheet Name Scale&gt;)
    /// </summary>
    public partial class SwSheet : Sheet
    {
        internal readonly SwDrawing Doc;
        internal readonly XElement X;

        internal SwSheet(SwDrawing doc, XElement x)
        {
            Doc = doc;
            X = x;
        }

        internal IEnumerable<SwView> Views
        {
            get { return X.Elements("View").Select(Doc.WrapView); }
        }

        public object GetViews()
        {
            return Views.Cast<object>().ToArray();
        }

        /// <summary>
        /// [2] / [3] がシートの尺度(用紙サイズ等は持たない)
        /// </summary>
        public object GetProperties()
        {
            // Only four values come back here, with paper size and template left at zero, whereas
            // SolidWorks returns a longer array that also holds the projection type and the sheet
            // width and height.
            double[] ratio = SwView.Ratio(X);
            return new double[] { 0, 0, ratio[0], ratio[1] };
        }
    }

    /// <summary>
    /// 図面ビュー(&lt;View Name File Position Scale Orientation FocusLocked&gt;、子にモデルエッジと Sketch)
    /// </summary>
    public partial class SwView : View
    {
        internal static readonly string[] CURVES = { "Line", "Arc", "Circle" };

        internal readonly SwDrawing Doc;
        internal readonly XElement X;
        internal readonly SwSketch Sketch;

        internal SwView(SwDrawing doc, XElement x)
        {
            Doc = doc;
            X = x;
            Sketch = new SwSketch(this);
        }

        /// <summary>
        /// 尺度 "1:2" を [1, 2] で返す(無ければ 1:1)
        /// </summary>
        internal static double[] Ratio(XElement x)
        {
            return ((string)x.Attribute("Scale") ?? "1:1").Split(':').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>
        /// モデルからビューのスケッチへの回転(行がビューの X, Y, Z 軸。無ければ正面)
        /// </summary>
        internal double[] Orientation
        {
            get { return SwDocument.Numbers(X, "Orientation") ?? new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }; }
        }

        /// <summary>
        /// ビューの尺度(1:2 なら 0.5)
        /// </summary>
        internal double Scale
        {
            get { double[] r = Ratio(X); return r[0] / r[1]; }
        }

        internal IEnumerable<SwEdge> Edges
        {
            get { return X.Elements().Where(e => CURVES.Contains(e.Name.LocalName)).Select(e => Doc.Wrap(e, x => new SwEdge(this, x))); }
        }

        /// <summary>
        /// ビューのスケッチの点 [x, y] をシート上の座標(メートル × k)にする
        /// </summary>
        internal double[] ToSheet(double[] p, double k)
        {
            double[] pos = (double[])Position;
            return new[] { (pos[0] + p[0] * Scale) * k, (pos[1] + p[1] * Scale) * k };
        }

        public string Name
        {
            get { return (string)X.Attribute("Name"); }
        }

        public object Position
        {
            get { return SwDocument.Numbers(X, "Position") ?? new double[] { 0, 0 }; }
        }

        public object ScaleRatio
        {
            get { return Ratio(X); }
        }

        public bool FocusLocked
        {
            get { return (bool?)X.Attribute("FocusLocked") ?? false; }
            set { X.SetAttributeValue("FocusLocked", value); Doc.Modified(); }
        }

        /// <summary>
        /// シート上の外形 [minX, minY, maxX, maxY](メートル): モデルエッジを囲む矩形(円弧は円全体で囲む)
        /// </summary>
        public object GetOutline()
        {
            List<double[]> points = new List<double[]>();
            foreach (SwEdge edge in Edges)
            {
                SwSketchSegment seg = SwSketchSegment.Make(Doc, edge.ToSketch());
                if (seg is SwSketchLine)
                {
                    points.Add(ToSheet(seg.Point("Start"), 1));
                    points.Add(ToSheet(seg.Point("End"), 1));
                    continue;
                }
                double[] c = seg.Point("Center");
                double r = ((SwSketchArc)seg).GetRadius();
                points.Add(ToSheet(new[] { c[0] - r, c[1] - r }, 1));
                points.Add(ToSheet(new[] { c[0] + r, c[1] + r }, 1));
            }
            if (points.Count == 0)
            {
                points.Add(ToSheet(new double[] { 0, 0 }, 1));
            }
            return new[] { points.Min(p => p[0]), points.Min(p => p[1]), points.Max(p => p[0]), points.Max(p => p[1]) };
        }

        public object GetSketch()
        {
            return Sketch;
        }

        public int GetVisibleEntityCount(Component2 LpViewComponent, int EntityType)
        {
            // Only the edge type is counted here and LpViewComponent is ignored, whereas
            // SolidWorks also counts other types, such as vertices and faces, and limits the count
            // to the given component.
            return EntityType == (int)swViewEntityType_e.swViewEntityType_Edge ? Edges.Count() : 0;
        }

        /// <summary>
        /// 見えているエッジ(構成部品ごとには分けていない)
        /// </summary>
        public object GetVisibleEntities(Component2 LpViewComponent, int EntityType)
        {
            return EntityType == (int)swViewEntityType_e.swViewEntityType_Edge ? Edges.Cast<object>().ToArray() : null;
        }
    }

    /// <summary>
    /// ビューに見えるモデルエッジ(&lt;Line Start End&gt; / &lt;Arc Center Start End Normal&gt; / &lt;Circle Center Radius&gt;、モデルのメートル)
    /// </summary>
    public partial class SwEdge : Entity, ISwSelectable
    {
        internal readonly SwView View;
        internal readonly XElement X;

        internal SwEdge(SwView view, XElement x)
        {
            View = view;
            X = x;
        }

        public int SelectType
        {
            get { return (int)swSelectType_e.swSelEDGES; }
        }

        /// <summary>
        /// 選択するとエッジのビューがアクティブになる
        /// </summary>
        public bool Select4(bool Append, SelectData Data)
        {
            View.Doc.ActivateView(View);
            return View.Doc.Select(this, Append);
        }

        /// <summary>
        /// モデルの点をビューのスケッチの座標(ビューの向きに回したモデルのメートル)にする
        /// </summary>
        private double[] ToView(double[] p)
        {
            return ((SwMathTransform)View.ModelToViewTransform).Apply(p);
        }

        /// <summary>
        /// ビューのスケッチに置く同じ形の要素(点はビューの座標、円弧の向きは法線がこちらを向くなら反時計回り)
        /// </summary>
        internal XElement ToSketch()
        {
            XElement seg = new XElement(X.Name);
            foreach (string name in new[] { "Start", "End", "Center" }.Where(n => X.Attribute(n) != null))
            {
                double[] v = ToView(SwDocument.Numbers(X, name));
                seg.SetAttributeValue(name, SwDocument.NumberText(v[0], v[1]));
            }
            seg.SetAttributeValue("Radius", (string)X.Attribute("Radius"));
            if (X.Name == "Arc" && ToView(SwDocument.Numbers(X, "Normal") ?? new double[] { 0, 0, 1 })[2] < 0)
            {
                seg.SetAttributeValue("Direction", -1);
            }
            return seg;
        }
    }

    /// <summary>
    /// ビューのスケッチ(ビューの &lt;Sketch&gt;)
    /// </summary>
    public partial class SwSketch : Sketch
    {
        internal readonly SwView View;

        internal SwSketch(SwView view) : base(view.Doc, view.X)
        {
            View = view;
        }

        internal void Add(XElement segment)
        {
            XElement x = View.X.Element("Sketch");
            if (x == null)
            {
                x = new XElement("Sketch");
                View.X.Add(x);
            }
            x.Add(segment);
            View.Doc.Modified();
        }

        /// <summary>
        /// スケッチの線・円弧・円(無ければ null)
        /// </summary>
        public object GetSketchSegments()
        {
            object[] segs = View.X.Elements("Sketch").Elements().Where(e => SwView.CURVES.Contains(e.Name.LocalName))
                .Select(e => View.Doc.Wrap(e, x => SwSketchSegment.Make(View.Doc, x))).ToArray();
            return segs.Length == 0 ? null : segs;
        }
    }

    /// <summary>
    /// スケッチ要素(&lt;Line Start End&gt; / &lt;Arc Center Start End Direction&gt; / &lt;Circle Center Radius&gt;、
    /// ビューのスケッチの座標、属性 Style Color Layer)
    /// </summary>
    public abstract partial class SwSketchSegment : SketchSegment, ISwSelectable
    {
        internal readonly SwDocument Doc;
        internal readonly XElement X;

        protected SwSketchSegment(SwDocument doc, XElement x)
        {
            Doc = doc;
            X = x;
        }

        internal static SwSketchSegment Make(SwDocument doc, XElement x)
        {
            return x.Name == "Line" ? (SwSketchSegment)new SwSketchLine(doc, x) : new SwSketchArc(doc, x);
        }

        internal double[] Point(string name)
        {
            return SwDocument.Numbers(X, name);
        }

        internal static SwSketchPoint ToPoint(double[] p)
        {
            return new SwSketchPoint { X = p[0], Y = p[1] };
        }

        public int SelectType
        {
            get { return (int)swSelectType_e.swSelSKETCHSEGS; }
        }

        int SketchSegment.GetType()
        {
            return (int)(X.Name == "Line" ? swSketchSegments_e.swSketchLINE : swSketchSegments_e.swSketchARC);
        }

        public int Style
        {
            get { return (int?)X.Attribute("Style") ?? 0; }
        }

        public int Color
        {
            get { return (int?)X.Attribute("Color") ?? 0; }
        }

        public bool Select4(bool Append, SelectData Data)
        {
            return Doc.Select(this, Append);
        }
    }

    public partial class SwSketchLine : SwSketchSegment, SketchLine
    {
        internal SwSketchLine(SwDocument doc, XElement x) : base(doc, x)
        {
        }

        public object GetStartPoint2()
        {
            return ToPoint(Point("Start"));
        }

        public object GetEndPoint2()
        {
            return ToPoint(Point("End"));
        }
    }

    /// <summary>
    /// 円弧と円(円は始点・終点が中心の +X 側の同じ点)
    /// </summary>
    public partial class SwSketchArc : SwSketchSegment, SketchArc
    {
        internal SwSketchArc(SwDocument doc, XElement x) : base(doc, x)
        {
        }

        public int IsCircle()
        {
            return X.Name == "Circle" ? 1 : 0;
        }

        public object GetCenterPoint2()
        {
            return ToPoint(Point("Center"));
        }

        public double GetRadius()
        {
            double[] c = Point("Center");
            return IsCircle() == 1 ? (double)X.Attribute("Radius") : Math.Sqrt(Math.Pow(Point("Start")[0] - c[0], 2) + Math.Pow(Point("Start")[1] - c[1], 2));
        }

        private double[] EndPoint(string name)
        {
            double[] c = Point("Center");
            return IsCircle() == 1 ? new[] { c[0] + GetRadius(), c[1] } : Point(name);
        }

        public object GetStartPoint2()
        {
            return ToPoint(EndPoint("Start"));
        }

        public object GetEndPoint2()
        {
            return ToPoint(EndPoint("End"));
        }

        public int GetRotationDir()
        {
            return (int?)X.Attribute("Direction") ?? 1;
        }

        /// <summary>
        /// 中心から端点への角度(度、+X から反時計回りに 0 以上 360 未満)
        /// </summary>
        internal double Angle(string name)
        {
            double[] c = Point("Center"), p = EndPoint(name);
            return (Math.Atan2(p[1] - c[1], p[0] - c[0]) * 180 / Math.PI + 360) % 360;
        }
    }

    public class SwSketchPoint : SketchPoint
    {
        public double X { get; internal set; }
        public double Y { get; internal set; }
        public double Z { get; internal set; }
    }
}

namespace SolidWorks.Interop.swconst
{
    public enum swUserPreferenceIntegerValue_e
    {
        swDxfVersion = 0,
        swUnitsLinear = 47,
        swUnitsLinearDecimalPlaces = 49,
        swUnitsAngular = 51,
        swDxfOutputNoScale = 136,
        swDxfMultiSheetOption = 253,
        swUnitSystem = 525
    }

    public enum swUserPreferenceDoubleValue_e
    {
        swDxfOutputScaleFactor = 79
    }

    public enum swDxfFormat_e
    {
        swDxfFormat_R13 = 1
    }

    public enum swDxfMultisheet_e
    {
        swDxfActiveSheetOnly = 0
    }

    public enum swViewEntityType_e
    {
        swViewEntityType_Edge = 1
    }

    public enum swSketchSegments_e
    {
        swSketchLINE = 0,
        swSketchARC = 1
    }
}
