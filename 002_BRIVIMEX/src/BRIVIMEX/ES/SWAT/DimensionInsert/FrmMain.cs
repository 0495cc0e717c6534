/*
 * Main form of the dimension command on the active drawing. While shown, it limits selection to
 * sketch segments and listens for selections. A single selected sketch line is matched to its
 * drawing view, and the view's visible straight edges that are perpendicular to the line and cross
 * it are collected. With two or more such edges the form hides and hands them to FrmInsertPos,
 * which calls func_SuccessCallback when it closes; that callback may delete the reference line and
 * then re-arms the listener. Closing this form restores the selection filters saved at
 * construction and raises CommandFinished.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using View = SolidWorks.Interop.sldworks.View;

namespace BRIVIMEX.ES.SWAT.DimensionInsert
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Holds one candidate edge, its end points and its crossing point as x, y in the view's
        /// coordinates, plus the distance of the crossing from the reference line's start point.
        /// FrmInsertPos sorts the candidates by that distance.
        /// </summary>
        public class Cls_CrossInfo
        {
            public Edge clossEdg;
            public double[] edgSt = new double[2];
            public double[] edgEd = new double[2];
            public double[] clossPt = new double[2];
            public double distance;


            /// <summary>
            /// line holds the edge's two end points after the model-to-view transform; only x and y
            /// are kept and the z values are dropped.
            /// </summary>
            public Cls_CrossInfo(Edge edge, MathPoint[] line)
            {
                clossEdg = edge;

                double[] tgtPt1 = (double[])line[0].ArrayData;
                double[] tgtPt2 = (double[])line[1].ArrayData;
                edgSt[0] = tgtPt1[0];
                edgSt[1] = tgtPt1[1];
                edgEd[0] = tgtPt2[0];
                edgEd[1] = tgtPt2[1];
            }

            /// <summary>
            /// Called only for edges that cross the reference line. The distance is planar: basePt
            /// (0,0) and crossPt (3,4) give 5.
            /// </summary>
            public void func_SetClossPos(double[] basePt, double[] crossPt)
            {
                clossPt[0] = crossPt[0];
                clossPt[1] = crossPt[1];
                distance = FrmMain.func_Calc2PointsDistance(basePt, crossPt);
            }
        }


        private SldWorks swApp;
        /// <summary>
        /// Creates the points and vectors used for the transform and direction math.
        /// </summary>
        private MathUtility mathUtil;
        /// <summary>
        /// Taken from the active document at construction; all selection, sketch and dimension work
        /// targets this document from then on.
        /// </summary>
        private DrawingDoc swDraw;
        /// <summary>
        /// Sketch line picked as the reference, kept so func_SuccessCallback can delete it after
        /// dimensioning.
        /// </summary>
        private SketchSegment refSegment;

        /// <summary>
        /// While the command waits for a pick, only sketch segments can be selected.
        /// </summary>
        private int[] selFilters = { (int)swSelectType_e.swSelSKETCHSEGS };
        private const string D_WORK_LAYER = "SWAT_DimInst_TEMP";
        /// <summary>
        /// The user's selection filters, captured in the constructor before this form changes them
        /// and put back when listening stops; it stays null if there were none.
        /// </summary>
        private int[] restoreFilters;


        public event CommandFinishedEventHandler CommandFinished;


        public FrmMain(SldWorks _swApp)
        {
            swApp = _swApp;
            InitializeComponent();

            mathUtil = (MathUtility)swApp.GetMathUtility();
            swDraw = (DrawingDoc)swApp.ActiveDoc;

            // A DBNull result is taken to mean there are no filters to restore.
            object filters = swApp.GetSelectionFilters();
            if (filters != DBNull.Value)
            {
                restoreFilters = (int[])filters;
            }
        }

        /// <summary>
        /// Receives FrmInsertPos's result. The reference line is deleted only when dimensions were
        /// placed and the check box is ticked; in every case the listener is re-armed for the next
        /// pick.
        /// </summary>
        public void func_SuccessCallback(bool isComp)
        {
            if (isComp)
            {
                DialogResult dRes = MessageBox.Show(Properties.Resources.MSG_004, Properties.Resources.APP_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (chbDelete.Checked)
                {
                    var refMod = (ModelDoc2)swDraw;
                    var selMgr = (SelectionMgr)refMod.SelectionManager;

                    // The line belongs to a view sketch, so it is deleted in sketch edit mode, and
                    // the rebuild applies the deletion before the sheet is made active again.
                    swDraw.EditSketch();
                    refMod.ClearSelection2(true);
                    selMgr.AddSelectionListObject(refSegment, null);
                    refMod.DeleteSelection(false);
                    refMod.EditRebuild3();
                    swDraw.EditSheet();
                }
            }

            // The handler and filters are attached only after the dummy selection, so the
            // notifications that selection raises are not handled here.
            func_DummySelectEvent();
            func_SetSelectEvent(true);
        }


        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.FormClosed -= FrmMain_FormClosed;

            // Passing false detaches the selection handler and restores the filters saved in
            // restoreFilters.
            func_SetSelectEvent(false);
            // DimensionInsert forwards this event to its own CommandFinished subscribers.
            CommandFinished(this, e);
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            func_SetSelectEvent(true);
        }


        /// <summary>
        /// Selects at the origin and clears the selection at once; every caller runs this while the
        /// selection handler is detached.
        /// </summary>
        private void func_DummySelectEvent()
        {
            ModelDoc2 refModel = (ModelDoc2)swDraw;
            refModel.SelectAt(0, 0, 0, 0);
            refModel.ClearSelection2(true);
        }


        /// <summary>
        /// The handler detaches itself first, so selections made while it runs, including the dummy
        /// one, do not call it again.
        /// </summary>
        private int swDraw_NewSelectionNotify()
        {
            func_SetSelectEvent(false);

            bool isSucceeded = false;
            // This default message is kept when the pick is not exactly one sketch line, or when
            // no view's sketch owns the line.
            string failedMsg = Properties.Resources.MSG_001;
            List<Cls_CrossInfo> clossEdges = null;

            ModelDoc2 refModel = (ModelDoc2)swDraw;
            SelectionMgr selMgr = (SelectionMgr)refModel.SelectionManager;

            // An empty selection, such as the one after a clear, only re-arms the listener without
            // showing a message.
            if (selMgr.GetSelectedObjectCount() == 0)
            {
                func_DummySelectEvent();
                func_SetSelectEvent(true);
                return 0;
            }

            // Any other selection, such as two segments or a single arc, falls through with
            // MSG_001.
            if (selMgr.GetSelectedObjectCount() == 1 && selMgr.GetSelectedObjectType3(1, -1) == (int)swSelectType_e.swSelSKETCHSEGS)
            {
                SketchSegment selSeg = (SketchSegment)selMgr.GetSelectedObject6(1, -1);

                if (selSeg.GetType() == (int)swSketchSegments_e.swSketchLINE)
                {
                    Sketch seSketch;
                    seSketch = selSeg.GetSketch();
                    // The sketch is read as a feature to get its ID, which func_GetTargetView
                    // compares with each view's sketch.
                    Feature temp = (Feature)seSketch;
                    int targId = temp.GetID();
                    View targView = func_GetTargetView(targId);
                    if (targView != null)
                    {
                        List<Edge> allEdges = func_GetAllEdge(targView);
                        List<Cls_CrossInfo> vertEdges = func_GetVerticalEdge(selSeg, allEdges, targView.ModelToViewTransform);
                        clossEdges = func_GetClossEdge(selSeg, vertEdges);

                        // Zero crossings give MSG_002 and one gives MSG_003, since a dimension
                        // needs a pair of edges; two or more proceed.
                        if (clossEdges.Count == 0)
                        {
                            failedMsg = Properties.Resources.MSG_002;
                        }
                        else if (clossEdges.Count == 1)
                        {
                            failedMsg = Properties.Resources.MSG_003;
                        }
                        else
                        {
                            refSegment = selSeg;
                            isSucceeded = true;
                        }
                    }
                }
            }

            // On success this form hides, and the listener stays detached until FrmInsertPos calls
            // func_SuccessCallback.
            if (isSucceeded)
            {
                this.Hide();
                FrmInsertPos frmIns = new FrmInsertPos(this, swDraw, clossEdges);
                frmIns.Show();
            }
            else
            {
                DialogResult dRes = MessageBox.Show(failedMsg, Properties.Resources.APP_NAME, MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
                func_DummySelectEvent();
                func_SetSelectEvent(true);
            }
            return 1;
        }

        /// <summary>
        /// 図面の選択通知の受信と選択フィルターを切り替える(二重に受信しないよう、一度外してから登録する)
        /// </summary>
        private void func_SetSelectEvent(bool set)
        {
            swDraw.NewSelectionNotify -= new DDrawingDocEvents_NewSelectionNotifyEventHandler(swDraw_NewSelectionNotify);
            if (set)
            {
                swDraw.NewSelectionNotify += new DDrawingDocEvents_NewSelectionNotifyEventHandler(swDraw_NewSelectionNotify);
            }
            // The filters follow the same switch: sketch segments only while listening, and the
            // saved user filters otherwise.
            func_SetSelectionFilters(set);
        }

        /// <summary>
        /// The current filters are switched off and filtering is disabled before the new state is
        /// applied. With set false and nothing in restoreFilters, filtering stays off.
        /// </summary>
        private void func_SetSelectionFilters(bool set)
        {
            int[] temp = null;
            object swFilters = swApp.GetSelectionFilters();
            if (swFilters != DBNull.Value)
            {
                temp = (int[])swFilters;
            }

            if (temp != null)
            {
                swApp.SetSelectionFilters((object)temp, false);
                swApp.SetApplySelectionFilter(false);
            }

            if (set)
            {
                swApp.SetApplySelectionFilter(true);
                swApp.SetSelectionFilters((object)selFilters, true);
            }
            else
            {
                if (restoreFilters != null)
                {
                    swApp.SetApplySelectionFilter(true);
                    swApp.SetSelectionFilters((object)restoreFilters, true);
                }
            }
        }

        /// <summary>
        /// Walks the views on the sheet and returns the first one whose sketch feature ID equals
        /// targID, or null if none does. The sheet's own entry is skipped, so a line drawn on the
        /// sheet sketch matches no view.
        /// </summary>
        private View func_GetTargetView(int targID)
        {
            View targView = null;
            for (View view = (View)swDraw.GetFirstView(); view != null; view = (View)view.GetNextView())
            {
                if (view.Type != (int)swDrawingViewTypes_e.swDrawingSheet)
                {
                    Feature swSketch = (Feature)view.GetSketch();
                    if (swSketch != null && targID == swSketch.GetID())
                    {
                        targView = view;
                        break;
                    }
                }
            }
            return targView;
        }
        
        /// <summary>
        /// 選択線に垂直な直線エッジを返す。エッジの端点はビューの変換で選択線と同じ座標にする。
        /// </summary>
        private List<Cls_CrossInfo> func_GetVerticalEdge(SketchSegment seg, List<Edge> edges, MathTransform modelToView)
        {
            List<Cls_CrossInfo> vertList = new List<Cls_CrossInfo>();
            // The reference direction comes from the selected line's end points. Normalising both
            // directions makes their dot product the cosine of the angle between them.
            MathVector refVec = (MathVector)func_GetVector(func_GetSketchPoint(seg)).Normalise();
            foreach (Edge edg in edges)
            {
                Curve crv = (Curve)edg.GetCurve();
                if (!crv.IsLine())
                {
                    continue;
                }

                // 始点・終点(モデル座標)をビューの座標にする
                double[] prm = (double[])edg.GetCurveParams2();
                MathPoint[] line = new MathPoint[2];
                for (int i = 0; i < 2; i++)
                {
                    MathPoint pt = (MathPoint)mathUtil.CreatePoint(new double[] { prm[3 * i], prm[3 * i + 1], prm[3 * i + 2] });
                    line[i] = (MathPoint)pt.MultiplyTransform(modelToView);
                }

                // 向きの内積が 0 なら垂直
                MathVector edgVec = (MathVector)func_GetVector(line).Normalise();
                // Since the dot product is the cosine, an absolute value under 1e-6 accepts edges
                // within about 1e-6 radians of perpendicular; edges in either direction pass.
                if (func_IsDoubleZero(refVec.Dot(edgVec)))
                {
                    vertList.Add(new Cls_CrossInfo(edg, line));
                }
            }
            return vertList;
        }

        /// <summary>
        /// Keeps only the perpendicular edges whose segment actually meets the reference segment,
        /// and records each crossing point and its distance from the reference start. The same
        /// objects from vertEdge are updated and returned in the new list.
        /// </summary>
        private List<Cls_CrossInfo> func_GetClossEdge(SketchSegment refSegment, List<Cls_CrossInfo> vertEdge)
        {
            List<Cls_CrossInfo> closList = new List<Cls_CrossInfo>();
            MathPoint[] skPoints = func_GetSketchPoint(refSegment);
            double[] refPt1 = (double[])skPoints[0].ArrayData;
            double[] refPt2 = (double[])skPoints[1].ArrayData;

            foreach (Cls_CrossInfo ed in vertEdge)
            {
                double[] clsPt = new double[2];
                if (func_GetClossPoint(refPt1, refPt2, ed.edgSt, ed.edgEd, ref clsPt))
                {
                    ed.func_SetClossPos(refPt1, clsPt);
                    closList.Add(ed);
                }
            }
            return closList;
        }

        /// <summary>
        /// Gathers the visible edges of each visible component in the view, and returns an empty
        /// list when there are no components or edges.
        /// </summary>
        private List<Edge> func_GetAllEdge(View targView)
        {
            List<Edge> edges = new List<Edge>();
            object[] oComponent = (object[])targView.GetVisibleComponents();
            if (oComponent != null && oComponent.Length > 0)
            {
                for (int cnt = oComponent.GetLowerBound(0);
                                cnt <= oComponent.GetUpperBound(0); cnt++)
                {
                    Component2 swComp = (Component2)oComponent[cnt];
                    object[] oEdge = (object[])targView.GetVisibleEntities2(swComp,
                                   (int)swViewEntityType_e.swViewEntityType_Edge);
                    if (oEdge != null && oEdge.Length > 0)
                    {
                        foreach (Edge line in oEdge)
                        {
                            edges.Add(line);
                        }
                    }
                }
            }
            return edges;
        }

        private object func_GetLayerItems_skSegment(Sketch baseSk, string layerName)
        {
            List<SketchSegment> retComponents = new List<SketchSegment>();
            SketchSegment dummy = null;
            object[] oSkSegment = (object[])baseSk.GetSketchSegments();
            foreach (Object o in oSkSegment)
            {
                dummy = (SketchSegment)o;
                if (dummy.Layer == layerName)
                {
                    retComponents.Add(dummy);
                }
            }
            return retComponents.ToArray();
        }

        /// <summary>
        /// Returns the start and end points of a sketch line in sketch coordinates, or null for any
        /// other segment type. swDraw_NewSelectionNotify checks that the segment is a line before
        /// this is reached.
        /// </summary>
        private MathPoint[] func_GetSketchPoint(SketchSegment seg)
        {
            int segType = seg.GetType();
            if (segType != (int)(swSketchSegments_e.swSketchLINE))
            {
                return null;
            }

            MathPoint[] pos = new MathPoint[2];
            SketchLine target = (SketchLine)seg;

            SketchPoint swSkPoint = (SketchPoint)target.GetStartPoint2();
            double[] pArray = { swSkPoint.X, swSkPoint.Y, swSkPoint.Z};
            pos[0] = (MathPoint)mathUtil.CreatePoint(pArray);

            swSkPoint = (SketchPoint)target.GetEndPoint2();
            pArray = new double[] { swSkPoint.X, swSkPoint.Y, swSkPoint.Z };
            pos[1] = (MathPoint)mathUtil.CreatePoint(pArray);

            return pos;
        }

        /// <summary>
        /// Returns pts[0] minus pts[1], the direction from the second point to the first. The sign
        /// does not matter to the perpendicular test.
        /// </summary>
        private MathVector func_GetVector(MathPoint[] pts)
        {

            double[] tgt = (double[])pts[0].ArrayData;
            double[] refPt = (double[])pts[1].ArrayData;

            MathVector refVec = (MathVector)mathUtil.CreateVector(tgt);
            MathVector tgtVec = (MathVector)mathUtil.CreateVector(refPt);
            return (MathVector)refVec.Subtract(tgtVec);
        }

        private bool func_IsExistLayer(LayerMgr swLayerMgr, string lName)
        {
            object temp = swLayerMgr.GetLayerList();
            if (temp != null)
            {
                string[] layerList = (string[])temp;
                foreach (string s in layerList)
                {
                    Layer layer = (Layer)swLayerMgr.GetLayer(s); //レイヤオブジェクトを取得
                    if (layer.Name.Equals(lName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Intersects segment L1–L2 with segment L3–L4 using x and y only. Ra is the position along
        /// L1→L2 and Rb the position along L3→L4; both within 0..1 means the segments meet,
        /// endpoints included. Example: L1 (0,0), L2 (2,0), L3 (1,−1) and L4 (1,1) give Numer 2 and
        /// 2, Denom 4, Ra = Rb = 0.5 and cross (1,0).
        /// </summary>
        private bool func_GetClossPoint(double[] L1, double[] L2, double[] L3, double[] L4, ref double[] cross)
        {
            double[] Numer = new double[2];
            double Denom = 0;
            double Ra = 0;
            double Rb = 0;

            Numer[0] = (L4[1] - L3[1]) * (L4[0] - L1[0]) - (L4[0] - L3[0]) * (L4[1] - L1[1]);
            Numer[1] = (L2[0] - L1[0]) * (L4[1] - L1[1]) - (L2[1] - L1[1]) * (L4[0] - L1[0]);
            Denom = (L2[0] - L1[0]) * (L4[1] - L3[1]) - (L2[1] - L1[1]) * (L4[0] - L3[0]);

            // Parallel segments make Denom zero. The quotients then become infinite or NaN, the
            // range test fails and the method returns false.
            Ra = Numer[0] / Denom;
            Rb = Numer[1] / Denom;

            if ((Ra >= 0 && Ra <= 1) && (Rb >= 0 && Rb <= 1))
            {
                //最終的な交点位置を求める
                cross[0] = L1[0] + Ra * (L2[0] - L1[0]);
                cross[1] = L1[1] + Ra * (L2[1] - L1[1]);
                return true;
            }
            //Ralが 0->1 で L1->L2 の間
            //Rbが 0->1 で L3->L4 の間

            return false;
        }

        /// <summary>
        /// Values with a magnitude under 1e-6 count as zero.
        /// </summary>
        private bool func_IsDoubleZero(double data)
        {
            bool ret = false;
            if (Math.Abs(data) < 1e-06)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Uses x and y only; z is fixed at 0.
        /// </summary>
        public static double func_Calc2PointsDistance(double[] p1, double[] p2)
        {
            double x2 = (p2[0] - p1[0]) * (p2[0] - p1[0]);
            double y2 = (p2[1] - p1[1]) * (p2[1] - p1[1]);
            double z2 = 0;
            double d = Math.Sqrt(x2 + y2 + z2);
            return d;
        }
    }
}
