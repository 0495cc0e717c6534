/*
 * Turns the active SolidWorks drawing into a DXF that also holds the model edges visible in its
 * views, written as LINE, ARC and CIRCLE entities on the AdjustedCurve layer. A button click saves
 * the user's DXF preferences and exports the current sheet to a temporary "_wire_" DXF. It then
 * gathers geometry in two ways: from segments already in each view's sketch, and by converting
 * each visible edge into a sketch segment, reading it and deleting it again. Coordinates are
 * mapped into sheet millimetres, and items the export already holds at 0.01 precision are dropped.
 * The rest are inserted after the ENTITIES marker of the in-memory line list, decimals are
 * rounded, the list is saved as a new file, and preferences, view locks and the temporary file are
 * restored or removed. The class-level lists, dxfFiles, entiitesRow and handleNum carry state
 * between these steps, so their order in btnChange_Click matters.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using BRIVIMEX.ES.SWAT.Common;
using BRIVIMEX.ES.SWAT.SuitableDXF.Properties;
using View = SolidWorks.Interop.sldworks.View;
using Message = BRIVIMEX.ES.SWAT.Common.Message;

namespace BRIVIMEX.ES.SWAT.SuitableDXF
{
    /// <summary>
    /// ダイアログクラス
    /// </summary>
    public partial class SuitableDXFDialog : Common.PropertyPageForm
    {

        /// <summary>
        /// 曲線を作成するレイヤー
        /// </summary>
        const string CREATE_LAYER_NAME = "AdjustedCurve";
        /// <summary>
        /// 比較小数点以下桁数
        /// </summary>
        const int COMP_TOL = 2;

        /// <summary>
        /// 線管理構造体
        /// </summary>
        public struct StructLineInfo
        {
            /// <summary> X1 </summary>
            public double startX;
            /// <summary> Y1 </summary>
            public double startY;
            /// <summary> Z1 </summary>
            public double startZ;
            /// <summary> X2 </summary>
            public double endX;
            /// <summary> Y2 </summary>
            public double endY;
            /// <summary> Z2 </summary>
            public double endZ;
            /// <summary> レイヤー </summary>
            public string layer;
            /// <summary> スタイル </summary>
            public string style;
            /// <summary> カラー </summary>
            public int color;
        }
        /// <summary>
        /// 円弧管理構造体
        /// </summary>
        public struct StructArcInfo
        {
            /// <summary> X </summary>
            public double centerX;
            /// <summary> Y </summary>
            public double centerY;
            /// <summary> Z </summary>
            public double centerZ;
            /// <summary> 半径 </summary>
            public double radius;
            /// <summary> 開始角度 </summary>
            public double sAngle;
            /// <summary> 終了角度 </summary>
            public double eAngle;
            /// <summary> レイヤ </summary>
            public string layer;
            /// <summary> スタイル </summary>
            public string style;
            /// <summary> カラー </summary>
            public int color;
        }

        /// <summary>
        /// 円管理構造体
        /// </summary>
        public struct StructCircleInfo
        {
            /// <summary> X </summary>
            public double centerX;
            /// <summary> Y </summary>
            public double centerY;
            /// <summary> Z </summary>
            public double centerZ;
            /// <summary> 半径 </summary>
            public double radius;
            /// <summary> レイヤ </summary>
            public string layer;
            /// <summary> スタイル </summary>
            public string style;
            /// <summary> カラー </summary>
            public int color;
        }
        /// <summary>
        /// 楕円管理構造体
        /// </summary>
        public struct StructEllipseInfo
        {
            /// <summary> 中心X </summary>
            public double centerX;
            /// <summary> 中心Y </summary>
            public double centerY;
            /// <summary> 中心Z </summary>
            public double centerZ;
            /// <summary> 開始点X </summary>
            public double startX;
            /// <summary> 開始点Y </summary>
            public double startY;
            /// <summary> 開始点Z </summary>
            public double startZ;
            /// <summary> 向きX </summary>
            public double dirX;
            /// <summary> 向きY </summary>
            public double dirY;
            /// <summary> 向きZ </summary>
            public double dirZ;
            /// <summary> 短半径 </summary>
            public double shortAxis;
            /// <summary> 開始角度 </summary>
            public double startAngle;
            /// <summary> 終了角度 </summary>
            public double endAngle;
            /// <summary> スタイル </summary>
            public string style;
            /// <summary> レイヤ </summary>
            public string layer;
            /// <summary> カラー </summary>
            public int color;
        }
        /// <summary>
        /// スプライン管理構造体
        /// </summary>
        public struct StructSplineInfo
        {
            /// <summary> スプラインの左端か判定 </summary>
            public int spFlg;
            /// <summary> 座標の次元 </summary>
            public int dimension;
            /// <summary> ノットの数 </summary>
            public int NumKnots;
            /// <summary> コントロールポイントの数 </summary>
            public int NumCtrlPoints;
            /// <summary> フィットポイントの数 </summary>
            public int NumFits;
            /// <summary> フィットポイントの許容値 </summary>
            public double TolFits;
            /// <summary> コントロールポイントの許容値 </summary>
            public double TolCtrl;
            /// <summary> ノットのリスト </summary>
            public ArrayList Knots;
            /// <summary> コントロールポイントのX座標のリスト </summary>
            public ArrayList CtrlPointsX;
            /// <summary> コントロールポイントのY座標のリスト </summary>
            public ArrayList CtrlPointsY;
            /// <summary> コントロールポイントのZ座標のリスト </summary>
            public ArrayList CtrlPointsZ;
            /// <summary> スタイル </summary>
            public string style;
            /// <summary> レイヤー </summary>
            public string layer;
            /// <summary> カラー </summary>
            public int color;
        }
        /// <summary>
        /// 図面管理構造体
        /// </summary>
        public struct StructViewInfo
        {
            /// <summary> 図面 </summary>
            public View swView;
            /// <summary> 図面の基準点X </summary>
            public double centerX;
            /// <summary> 図面の基準点Y </summary>
            public double centerY;
            /// <summary> 図面の最小X座標 </summary>
            public double minX;
            /// <summary> 図面の最小Y座標 </summary>
            public double minY;
            /// <summary> 図面の最大X座標 </summary>
            public double maxX;
            /// <summary> 図面の最大Y座標 </summary>
            public double maxY;
            /// <summary> 図面のスケッチ要素の配列 </summary>
            public Object[] swSkSegments;
            /// <summary> 図面名 </summary>
            public string ViewName;
            /// <summary> 図面のロックステータス </summary>
            public bool lockStatus;
        }
        /// <summary>
        /// 点管理構造体
        /// </summary>
        public struct StructPointInfo
        {
            /// <summary> X座標 </summary>
            public double coordX;
            /// <summary> Y座標 </summary>
            public double coordY;
            /// <summary> Z座標 </summary>
            public double coordZ;
            /// <summary> レイヤー </summary>
            public string layer;
            /// <summary> カラー </summary>
            public int color;
        }
        /// <summary>
        /// 図枠、中心線削除開始行、終了行管理構造体
        /// </summary>
        public struct StructRemoveRowInfo
        {
            /// <summary> 削除開始行 </summary>
            public int start;
            /// <summary> 削除終了行 </summary>
            public int end;
        }

        /// <summary>
        /// オリジナルのライン情報管理構造体
        /// </summary>
        public struct StructOrgLineInfo
        {
            /// <summary> 始点X座標 </summary>
            public double startX;
            /// <summary> 始点Y座標 </summary>
            public double startY;
            /// <summary> 始点Z座標 </summary>
            public double startZ;
            /// <summary> 終点X座標 </summary>
            public double endX;
            /// <summary> 終点Y座標 </summary>
            public double endY;
            /// <summary> 終点Z座標 </summary>
            public double endZ;
        }
        /// <summary>
        /// オリジナルの円弧情報管理構造体
        /// </summary>
        public struct StructOrgArcInfo
        {
            /// <summary> X </summary>
            public double centerX;
            /// <summary> Y </summary>
            public double centerY;
            /// <summary> Z </summary>
            public double centerZ;
            /// <summary> 半径 </summary>
            public double radius;
            /// <summary> 開始角度</summary>
            public double sAngle;
            /// <summary> 終了角度</summary>
            public double eAngle;
        }
        /// <summary>
        /// オリジナルの円情報管理構造体
        /// </summary>
        public struct StructOrgCircleInfo
        {
            /// <summary> X </summary>
            public double centerX;
            /// <summary> Y </summary>
            public double centerY;
            /// <summary> Z </summary>
            public double centerZ;
            /// <summary> 半径 </summary>
            public double radius;
        }
        /// <summary>
        /// オリジナルのDXFの保存設定管理構造体
        /// </summary>
        public struct StructOrgDxfSetting
        {
            /// <summary> バージョン設定情報 </summary>
            public int version;
            /// <summary> 寸法尺度情報 </summary>
            public int SetScale;
            /// <summary> シートスケール情報 </summary>
            public int sheetOpt;
            /// <summary> シートスケール値 </summary>
            public double scale;
        }

        /// <summary> 転写する小数点以下桁数 </summary>
        private int RoundVal = 8;
        /// <summary> DXFファイルを記録する配列リスト </summary>
        private ArrayList dxfFiles = new ArrayList();
        /// <summary> ハンドル番号を一時的に比較するための変数 </summary>
        private int handleNum;
        /// <summary> ENTITIESのある行番号を記録するための変数 </summary>
        private int entiitesRow = 0;

        /// <summary> Solidworksアプリケーション </summary>
        private SldWorks swApp;
        /// <summary> Drawingドキュメント </summary>
        private DrawingDoc swDraw;
        /// <summary> Modelドキュメント </summary>
        private ModelDoc2 swModel;

        /// <summary> 線情報構造体のリスト </summary>
        private List<StructLineInfo> ListLineInfo = new List<StructLineInfo>();
        /// <summary> 円弧情報構造体のリスト </summary>
        private List<StructArcInfo> ListArcInfo = new List<StructArcInfo>();
        /// <summary> 円情報構造体のリスト </summary>
        private List<StructCircleInfo> ListCircleInfo = new List<StructCircleInfo>();
        /// <summary> 図面情報構造体のリスト </summary>
        private List<StructViewInfo> ListViewInfo = new List<StructViewInfo>();
        /// <summary> ENTITIES削除対象管理構造体 </summary>
        private List<StructRemoveRowInfo> ListRemoveRowInfo = new List<StructRemoveRowInfo>();
        /// <summary> オリジナルの線設定構造体 </summary>
        private List<StructOrgLineInfo> ListOrgLineInfo = new List<StructOrgLineInfo>();
        /// <summary> オリジナルの円弧設定構造体 </summary>
        private List<StructOrgArcInfo> ListOrgArcInfo = new List<StructOrgArcInfo>();
        /// <summary> オリジナルの円設定構造体 </summary>
        private List<StructOrgCircleInfo> ListOrgCircleInfo = new List<StructOrgCircleInfo>();

        /// <summary> solidworksでの長さ単位値 </summary>
        private int lenUnit;

        /// <summary> オリジナルのDXFの保存設定情報を管理するための構造体 </summary>
        private StructOrgDxfSetting sOrgDxfSetting = new StructOrgDxfSetting();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_swApp"></param>
        public SuitableDXFDialog(SldWorks _swApp)
        {
            // The application and the active document are kept for the dialog's lifetime; the
            // active document must be a drawing, because it is used both as ModelDoc2 and, through
            // the cast below, as DrawingDoc.
            swApp = _swApp;
            swModel = (ModelDoc2)swApp.ActiveDoc;
            // Both fields refer to the same document object, so a preference set through swModel
            // and a view read through swDraw act on one drawing.
            swDraw = (DrawingDoc)swModel;

            InitializeComponent();
        }

        #region ボタンイベント

        /// <summary>
        /// DXF変換ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            //オリジナルのDXFの仕様を取得
            GetDxfOption();
            //小数点以下桁数の設定
            SetNumberPosition();

            // getFileSaveFolder fills both values, so the temporary and the final DXF are named
            // after the drawing and placed in its folder.
            string fileDir = "";
            string fileName = "";

            //保存先のフォルダパスが取得できなかったら以下の処理を行わない
            if (!this.getFileSaveFolder(ref fileName, ref fileDir))
            {
                // A drawing with no path gives an empty file name, so getFileSaveFolder fails and
                // nothing is exported or changed.
                Message.ShowWarningMessage(SuitableDXF.APP_NAME, Resources.MSG_001);// "フォルダのパスを取得出来ませんでした。\r\n\r\n保存処理を終了します。");
                return;
            }

            //更新中のファイルは処理を中止する
            if (swModel.GetSaveFlag())
            {
                // GetSaveFlag is true while the drawing has unsaved changes; the run stops before
                // any preference is altered.
                Message.ShowWarningMessage(SuitableDXF.APP_NAME, Resources.MSG_001);
                return;
            }

            // The temporary name is folder\name_wire_ plus a 12-digit yyyyMMddHHmm stamp; if that
            // file exists the stamp gains seconds, then milliseconds.
            string suffix = System.DateTime.Now.ToString("yyyyMMddHHmm");
            //図面を一時的にDXFファイルへ変換
            string changeDXFfile = string.Format("{0}\\{1}_wire_{2}.DXF", fileDir, fileName, suffix);
            if (File.Exists(changeDXFfile))
            {
                suffix = System.DateTime.Now.ToString("yyyyMMddHHmmss");

                changeDXFfile = string.Format("{0}\\{1}_wire_{2}.DXF", fileDir, fileName, suffix);
            }
            if (File.Exists(changeDXFfile))
            {
                suffix = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");

                changeDXFfile = string.Format("{0}\\{1}_wire_{2}.DXF", fileDir, fileName, suffix);
            }
            // Reached only when all three stamped names already exist; DXF preferences are still
            // untouched at this point.
            if (File.Exists(changeDXFfile))
            {
                Message.ShowWarningMessage(SuitableDXF.APP_NAME, Resources.MSG_002);// "出力ファイルが存在しました。\r\n\r\n保存処理を終了します。");
                return;
            }


            //DXFの仕様を設定(出力先が決まってから: 上で中止しても利用者の設定は変わらない)
            SetDxfOption();

            // Linear decimal places are set to 0 for the export; lenUnit, read in the Load
            // handler, puts the user's value back after the run and again when the form closes.
            swModel.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swUnitsLinearDecimalPlaces, 0);//小数点以下桁数を０に設定

            int errs = 0;
            int warns = 0;
            // The Silent option keeps SaveAs from showing dialogs; because of SetDxfOption the
            // temporary file holds only the active sheet in R13 format.
            swModel.Extension.SaveAs(changeDXFfile, (int)swSaveAsVersion_e.swSaveAsCurrentVersion, (int)swSaveAsOptions_e.swSaveAsOptions_Silent, null, ref errs, ref warns);

            #region 図面情報等を収集する
            // al gathers the visible edges of every view placed at non-negative sheet coordinates;
            // getEntityInfo later converts them one by one.
            ArrayList al = new ArrayList();

            Sheet swSheet = null;
            swSheet = (Sheet)swDraw.GetCurrentSheet();
            foreach (View swView in (Object[])swSheet.GetViews())
            {
                // Position is the view's location on the sheet; the same non-negative test is used
                // in GetViewInfo, so the edge list and ListViewInfo cover the same views.
                double[] pos2 = (double[])swView.Position;
                double cx2 = pos2[0];
                double cy2 = pos2[1];
                //補助投影図以外は実寸の座標位置を集める
                if (cx2 >= 0 && cy2 >= 0)
                {
                    try
                    {
                        // GetVisibleEntities is called only when the count is non-zero; an
                        // exception from one view is swallowed, so collection continues with the
                        // next view.
                        if (swView.GetVisibleEntityCount(null, (int)swViewEntityType_e.swViewEntityType_Edge) != 0)
                        {
                            Object[] swEdgeArray = (Object[])swView.GetVisibleEntities(null, (int)swViewEntityType_e.swViewEntityType_Edge);
                            if (swEdgeArray != null)
                            {
                                al.AddRange(swEdgeArray);

                            }
                        }
                    }
                    catch { }
                }
            }
            #endregion

            // Sheet scale from GetSheetScale; for example property elements 2 = 1 and 3 = 2 give
            // 2.0, which multiplies every converted coordinate.
            double scale = (double)GetSheetScale(swSheet);
            if (sOrgDxfSetting.SetScale == 0)
            {
                // When the saved swDxfOutputNoScale preference is 0, scale is forced to 1, so
                // coordinates below are converted using only each view's own ratio and position.
                scale = 1;
            }
            // Must run before getEntityInfo: it snapshots each view's existing sketch segments,
            // which getEntityInfo uses to tell the segments made by SketchUseEdge2 apart from
            // those already there. It also unlocks each view's focus lock, restored after the file
            // is written.
            GetViewInfo(swSheet, scale);

            //図面設定から図面情報が取得できなかったらループ終了
            if (ListViewInfo == null)
            {
                Message.ShowErrorMessage(SuitableDXF.APP_NAME, Resources.MSG_003);//"テーブルに落とす情報を取得できませんでした。図面を開きなおして実行して下さい。");
                return;
            }

            // Segments already present in the view sketches are recorded first; a segment read
            // later with identical values is then skipped by the IsSame checks.
            getSketchSegInfo(scale);
            if (al != null)
            {
                // Adds the segments made from the visible edges to the same lists, removing each
                // converted segment from the drawing after reading it.
                getEntityInfo(al, swSheet, scale);
            }
            // From here the steps work on the text of the temporary export: ReadDxfFile fills
            // dxfFiles, GetOrgDxfInfo lists its LINE, ARC and CIRCLE entities, the Compare methods
            // drop collected items already present, isInViewEntity sets entiitesRow, and the Write
            // methods insert at that row. AdjDecimal runs last and rounds every decimal number
            // after ENTITIES, the exported ones included.
            ReadDxfFile(changeDXFfile);
            GetOrgDxfInfo();
            CompareLineInfo();
            CompareArcInfo();
            CompareCircleInfo();
            isInViewEntity();
            WriteLineInfo();
            WriteArcInfo();
            WriteCircleInfo();
            AdjDecimal();

            // The final file uses the same stamp fallback as the temporary one, but its name has
            // no "_wire_" part.
            suffix = System.DateTime.Now.ToString("yyyyMMddHHmm");
            string saveDxfDir = string.Format("{0}\\{1}_{2}.DXF", fileDir, fileName, suffix); //保存先指定
            if (File.Exists(saveDxfDir))
            {
                suffix = System.DateTime.Now.ToString("yyyyMMddHHmmss");

                saveDxfDir = string.Format("{0}\\{1}_{2}.DXF", fileDir, fileName, suffix); //保存先指定
            }
            if (File.Exists(saveDxfDir))
            {
                suffix = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");

                saveDxfDir = string.Format("{0}\\{1}_{2}.DXF", fileDir, fileName, suffix); //保存先指定
            }
            if (File.Exists(saveDxfDir))
            {
                Message.ShowWarningMessage(SuitableDXF.APP_NAME, Resources.MSG_002);// "出力ファイルが存在しました。\r\n\r\n保存処理を終了します。");
                return;
            }
            // dxfFiles, now holding the export plus the inserted entities, is written line by line
            // to the final file.
            WriteDxfFile(saveDxfDir);
            //DXFの仕様を戻す
            swApp.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfVersion, sOrgDxfSetting.version);
            swApp.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfMultiSheetOption, sOrgDxfSetting.sheetOpt);

            #region ロックを元に戻す
            // Each view's focus lock goes back to the value GetViewInfo recorded before unlocking
            // it.
            for (int i = 0; i < ListViewInfo.Count; i++)
            {
                //レイアウト図のロックを元に戻す
                ListViewInfo[i].swView.FocusLocked = ListViewInfo[i].lockStatus;
            }
            #endregion

            // The temporary export is removed only on this successful path, after its lines have
            // been read into dxfFiles.
            File.Delete(changeDXFfile);


            // Close raises FormClosed, which restores decimal places and closes the property page;
            // the next line sets the same value again.
            Close();
            swModel.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swUnitsLinearDecimalPlaces, lenUnit);

            Message.ShowOKMessage(SuitableDXF.APP_NAME, Common.Message.END_PROCESS);
        }


        /// <summary>
        /// 図面ファイルのフォルダーパスを取得する
        /// </summary>
        /// <param name="fileName">図面ファイル名</param>
        /// <param name="fileDir">図面ファイル名のファイルパス</param>
        /// <returns>図面ファイルのフォルダパスが取得出来たらtrue、出来なかったらfalse</returns>
        private bool getFileSaveFolder(ref string fileName, ref string fileDir)
        {
            // An empty path gives an empty file name and a false result; otherwise a path
            // dir\A.SLDDRW yields name A and folder dir.
            string saveName = ((ModelDoc2)swDraw).GetPathName();   //保存場所取得

            fileName = System.IO.Path.GetFileNameWithoutExtension(saveName);
            if (fileName == "")
            {
                return false;
            }
            fileDir = System.IO.Path.GetDirectoryName(saveName);
            return true;
        }

        /// <summary>
        /// 小数点以下桁数設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SuitableDXFDialog_Load(object sender, EventArgs e)
        {
            // Handles for inserted entities start at 10000 and are written in hex by the Write
            // methods, so the first one is "2710".
            this.handleNum = 10000;

            //小数点第８位
            this.cmbNumPos.SelectedIndex = 7;
            //solidworksの長さ単位の取得
            lenUnit = swModel.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swUnitsLinearDecimalPlaces);
        }

        /// <summary>
        /// フォームのクローズ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SuitableDXFDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            //solidworksの長さ単位を元に戻す
            swModel.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swUnitsLinearDecimalPlaces, lenUnit);

            // PropertyPage comes from the PropertyPageForm base class and is closed only when it
            // is set.
            if (PropertyPage != null)
            {
                PropertyPage.Close(true);
            }
        }
        #endregion

        #region 情報取得

        /// <summary>
        /// For each collected edge it clears the selection, selects the edge and calls
        /// SketchUseEdge2 to copy it into the active view's sketch. It then scans that sketch for
        /// the first segment missing from the view's snapshot, records it through GetLineInfo or
        /// GetArcInfo, selects it alone, deletes it and moves to the next edge. Segments of other
        /// types are deleted without being recorded.
        /// </summary>
        private void getEntityInfo(ArrayList swEdgeList, Sheet swSheet, double scale)
        {
            Entity[] swEdgeObjects = null;
            // ToArray with typeof(Entity) needs every element to be an Entity, otherwise it
            // throws; this call is outside the try block below.
            swEdgeObjects = (Entity[])swEdgeList.ToArray(typeof(Entity));

            // SetAddToDB(true) adds sketch entities straight to the database without snapping or
            // inference; the reset to false after the catch runs even when the loop throws,
            // because the empty catch swallows the exception.
            swModel.SetAddToDB(true);
            int goCount = 0;
            Object[] swSketchSeg = null;

            try
            {
                goCount++;
                foreach (Entity swEdge in swEdgeObjects)
                {
                    // Selection is cleared before each edge so Select4 with append true selects
                    // only this edge for SketchUseEdge2.
                    swModel.ClearSelection2(true);
                    if (swEdge != null)
                    {
                        if (swEdge.Select4(true, null))
                        {
                            if (swModel.SketchUseEdge2(false))
                            {
                                // The converted segment lands in the active drawing view's sketch,
                                // so both the mapping (v) and the snapshot lookup use that view.
                                View v = (View)swDraw.ActiveDrawingView;
                                Sketch swSketch = (Sketch)v.GetSketch();
                                if (swSketch == null)
                                {
                                    // A view without a sketch ends processing of every remaining
                                    // edge, not just this one.
                                    break;
                                }
                                //図面にあるスケッチ要素の配列を取得
                                Object[] skSegs = (Object[])swSketch.GetSketchSegments();

                                if (skSegs != null)
                                {
                                    for (int i = 0; i < skSegs.Length; i++)
                                    {
                                        SketchSegment swSkSeg = (SketchSegment)skSegs[i];

                                        //アクティブな図面の退避しておいたスケッチ要素を取得
                                        View activeView = (View)swDraw.ActiveDrawingView;
                                        // Finds this view's snapshot by name; with no match,
                                        // swSketchSeg keeps what it held before, null at first.
                                        for (int j = 0; j < ListViewInfo.Count; j++)
                                        {
                                            if (activeView.Name == ListViewInfo[j].ViewName)
                                            {
                                                swSketchSeg = ListViewInfo[j].swSkSegments;
                                            }
                                        }

                                        //元からあるスケッチ要素でなければ取得して削除する
                                        if (chkOverLapSkSeg(swSkSeg, swSketchSeg) != 1)
                                        {
                                            //0==線
                                            if (swSkSeg.GetType() == (int)swSketchSegments_e.swSketchLINE)
                                            {
                                                GetLineInfo(swSkSeg, v, scale);
                                            }
                                            //1==円・円弧
                                            else if (swSkSeg.GetType() == (int)swSketchSegments_e.swSketchARC)
                                            {
                                                GetArcInfo(swSkSeg, v, scale);
                                            }
                                            // The new segment is selected alone and deleted so the
                                            // conversion does not stay in the drawing; break then
                                            // moves to the next edge.
                                            swModel.ClearSelection2(true);
                                            swSkSeg.Select4(true, null);

                                            swModel.EditDelete();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            swModel.SetAddToDB(false);
        }

        /// <summary>
        /// 取得したエンティティの要素を図面のスケッチ要素と比較してすでに存在していたら退避しておいた要素でDXFを作る
        /// </summary>
        /// <param name="scale">シートスケールの値</param>
        private void getSketchSegInfo(double scale)
        {
            //図面情報が取得できなかったらreturn
            if (ListViewInfo == null)
            {
                return;
            }

            // For each view's snapshot from GetViewInfo, lines go to GetLineInfo and arcs, circles
            // included, to GetArcInfo, each with that view's own position and ratio; other segment
            // types are ignored.
            for (int i = 0; i < ListViewInfo.Count; i++)
            {
                if (ListViewInfo[i].swSkSegments != null)
                {
                    //退避しておいたスケッチデータの数ループ
                    for (int j = 0; j < ListViewInfo[i].swSkSegments.Length; j++)
                    {
                        SketchSegment swSkSeg = (SketchSegment)ListViewInfo[i].swSkSegments[j];

                        //0==線
                        if (swSkSeg.GetType() == (int)swSketchSegments_e.swSketchLINE)
                        {
                            GetLineInfo(swSkSeg, ListViewInfo[i].swView, scale);
                        }
                        //1==円・円弧
                        else if (swSkSeg.GetType() == (int)swSketchSegments_e.swSketchARC)
                        {
                            GetArcInfo(swSkSeg, ListViewInfo[i].swView, scale);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取得したエンティティの要素を図面のスケッチ要素と比較する
        /// </summary>
        /// <param name="swSkSeg">取得したエンティティに含まれている要素</param>
        /// <param name="swOrgSkSegObj">退避しておいた図面ごとのスケッチデータ</param>
        /// <returns>要素が重複していたら１、そうでなければ０で返す</returns>
        private int chkOverLapSkSeg(SketchSegment swSkSeg, Object[] swOrgSkSegObj)
        {
            // Returns 1 when any saved segment Equals swSkSeg and 0 otherwise, including when no
            // snapshot exists.
            if (swOrgSkSegObj != null)
            {
                //退避しておいたスケッチデータの数ループ
                for (int i = 0; i < swOrgSkSegObj.Length; i++)
                {
                    if (swOrgSkSegObj[i].Equals(swSkSeg))
                    {
                        return 1;
                    }
                }
            }
            else
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// 新規の直線情報と同じであるか判別
        /// </summary>
        /// <param name="sli">線情報構造体</param>
        /// <returns>同じ直線だったらtrue、異なっていはfalse</returns>
        private bool IsSameLineInfo(StructLineInfo sli)
        {
            // Exact double equality on all six coordinates; a line stored with its ends swapped is
            // not matched here, while CompareLineInfo does check both directions against the
            // export.
            for (int i = 0; i < ListLineInfo.Count; i++)
            {
                if ((sli.startX == ListLineInfo[i].startX && sli.startY == ListLineInfo[i].startY && sli.startZ == ListLineInfo[i].startZ) &&
                    (sli.endX == ListLineInfo[i].endX && sli.endY == ListLineInfo[i].endY && sli.endZ == ListLineInfo[i].endZ))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 直線の情報を取得
        /// </summary>
        /// <param name="swSkSeg">直線</param>
        /// <param name="swView">直線のある図面</param>
        /// <param name="scale">シートスケールの値</param>
        private void GetLineInfo(SketchSegment swSkSeg, View swView, double scale)
        {
            //初期化
            StructLineInfo sli = new StructLineInfo();

            //viewの座標取得
            double[] pos2 = (double[])swView.Position;
            double cx2 = pos2[0];
            double cy2 = pos2[1];
            double[] scl2 = (double[])swView.ScaleRatio;
            // scl2y is ScaleRatio[1] divided by ScaleRatio[0]; a ratio of {1, 2} gives 2, so
            // sketch coordinates are multiplied by scale / 2.
            double scl2y = scl2[1] / scl2[0];

            SketchLine swSkLine = (SketchLine)swSkSeg;
            SketchPoint swSkPoint2 = (SketchPoint)swSkLine.GetStartPoint2();
            // Sketch coordinates are view-relative and at view scale. Example: scl2y 2 and scale
            // 1, a point X of 0.01 in a view at X 0.1 becomes (0.01 × 0.5 + 0.1) × 1000 = 105
            // millimetres, since the API works in metres.
            sli.startX = (((swSkPoint2.X * (scale / scl2y)) + (cx2 * scale)) * 1000); //始点の座標
            sli.startY = (((swSkPoint2.Y * (scale / scl2y)) + (cy2 * scale)) * 1000);
            // Z gets the scale factor but no view offset, as Position supplies only X and Y.
            sli.startZ = (swSkPoint2.Z * (scale / scl2y)) * 1000;

            swSkPoint2 = (SketchPoint)swSkLine.GetEndPoint2();
            sli.endX = (((swSkPoint2.X * (scale / scl2y)) + (cx2 * scale)) * 1000); //終点の座標
            sli.endY = (((swSkPoint2.Y * (scale / scl2y)) + (cy2 * scale)) * 1000);
            sli.endZ = (swSkPoint2.Z * (scale / scl2y)) * 1000;
            // Every collected item goes to the AdjustedCurve layer; style and colour are stored,
            // but the Write methods emit only the layer.
            sli.layer = CREATE_LAYER_NAME;
            sli.style = swSkSeg.Style.ToString();
            sli.color = swSkSeg.Color;
            //既にリストの中に存在していたら何もしない
            if (IsSameLineInfo(sli))
            {
                // A line already collected, such as one found both in a snapshot and by edge
                // conversion, is not added twice.
                return;
            }

            //線情報をリストに保存する
            ListLineInfo.Add(sli);
        }

        /// <summary>
        /// 円弧の情報を取得
        /// </summary>
        /// <param name="swSkSeg">円弧</param>
        /// <param name="swView">円弧のある図面</param>
        /// <param name="scale">シートスケールの値</param>
        private void GetArcInfo(SketchSegment swSkSeg, View swView, double scale)
        {
            //円が円弧扱いされてしまっていることがあるため、その処理を回避する
            SketchArc swSkArc = (SketchArc)swSkSeg;
            // IsCircle returning 1 marks a full circle; it is sent to GetCircleInfo and becomes a
            // CIRCLE entity instead of an ARC.
            if (swSkArc.IsCircle() == 1)
            {
                GetCircleInfo(swSkSeg, swView, scale);
                return;
            }

            //初期化
            StructArcInfo sai = new StructArcInfo();

            //viewの座標取得
            double[] posAng2 = (double[])swView.Position;
            double cxAng2 = posAng2[0];
            double cyAng2 = posAng2[1];
            double[] scl2 = (double[])swView.ScaleRatio;
            double scl2x = scl2[0];
            // Same mapping as GetLineInfo, so lines and arcs from one view share one coordinate
            // transform.
            double scl2y = scl2[1] / scl2x;


            SketchPoint swSkPoint2 = (SketchPoint)swSkArc.GetCenterPoint2();
            sai.centerX = (((swSkPoint2.X * (scale / scl2y)) + (cxAng2 * scale)) * 1000); //円弧の中心点の座標
            sai.centerY = (((swSkPoint2.Y * (scale / scl2y)) + (cyAng2 * scale)) * 1000); //円弧の中心点の座標
            sai.centerZ = (swSkPoint2.Z * (scale / scl2y)) * 1000; //円弧の中心点の座標
            // The radius gets the same factor as the coordinates but no offset: radius 0.005 with
            // factor 0.5 becomes 0.005 × 1000 × 0.5 = 2.5.
            sai.radius = (swSkArc.GetRadius() * 1000) * (scale / scl2y); //半径

            swSkPoint2 = (SketchPoint)swSkArc.GetStartPoint2();
            double chkAX = ((swSkPoint2.X * (scale / scl2y)) + (cxAng2 * scale)) * 1000;
            double chkAY = ((swSkPoint2.Y * (scale / scl2y)) + (cyAng2 * scale)) * 1000;
            // The start angle is measured in degrees from the mapped centre to the mapped start
            // point, the last argument 0 selecting degrees.
            sai.sAngle = GetArcAngleValue(sai.centerX, sai.centerY, chkAX, chkAY, 0);
            // A point just below the positive X axis gives almost 360, such as 359.9996, which
            // rounds to 360.000 and is stored as 0 so one direction is not written two ways.
            if (Math.Round(sai.sAngle, 3) == 360)
            {
                sai.sAngle = 0;
            }

            swSkPoint2 = (SketchPoint)swSkArc.GetEndPoint2();
            chkAX = ((swSkPoint2.X * (scale / scl2y)) + (cxAng2 * scale)) * 1000;
            chkAY = ((swSkPoint2.Y * (scale / scl2y)) + (cyAng2 * scale)) * 1000;
            // The end angle is found the same way from the end point, with the same 360-to-0 step
            // below.
            sai.eAngle = GetArcAngleValue(sai.centerX, sai.centerY, chkAX, chkAY, 0);
            if (Math.Round(sai.eAngle, 3) == 360)
            {
                sai.eAngle = 0;
            }
            sai.layer = CREATE_LAYER_NAME;
            sai.style = swSkSeg.Style.ToString();
            sai.color = swSkSeg.Color;

            //時計回りの円弧は開始角度と終了角度を入れ替える
            if (swSkArc.GetRotationDir() == -1)
            {
                double temp = sai.eAngle;
                sai.eAngle = sai.sAngle;
                sai.sAngle = temp;
            }
            //既にリストの中に存在していたら何もしない
            if (IsSameArcInfo(sai))
            {
                // An arc equal to one already collected in centre, radius and both angles is not
                // added again.
                return;
            }

            //円弧情報をリストに保存する
            ListArcInfo.Add(sai);
        }


        /// <summary>
        /// 新規の円弧情報と同じであるか判別
        /// </summary>
        /// <param name="sai">円弧情報構造体</param>
        /// <returns>同じ円弧だったらtrue、異なっていはfalse</returns>
        private bool IsSameArcInfo(StructArcInfo sai)
        {
            // Matches only when centre, radius and both angles are exactly equal.
            for (int i = 0; i < ListArcInfo.Count; i++)
            {
                if ((sai.centerX == ListArcInfo[i].centerX && sai.centerY == ListArcInfo[i].centerY && sai.centerZ == ListArcInfo[i].centerZ) &&
                    (sai.radius == ListArcInfo[i].radius) &&
                    (sai.sAngle == ListArcInfo[i].sAngle && sai.eAngle == ListArcInfo[i].eAngle))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 円の情報を取得
        /// </summary>
        /// <param name="swSkSeg">円弧</param>
        /// <param name="swView">円弧のある図面</param>
        /// <param name="scale">シートスケールの値</param>
        private void GetCircleInfo(SketchSegment swSkSeg, View swView, double scale)
        {
            //初期化
            StructCircleInfo sci = new StructCircleInfo();

            //viewの座標取得
            double[] posAng2 = (double[])swView.Position;
            double cxAng2 = posAng2[0];
            double cyAng2 = posAng2[1];
            double[] scl2 = (double[])swView.ScaleRatio;
            double scl2x = scl2[0];
            double scl2y = scl2[1] / scl2x;


            SketchArc swSkCircle = (SketchArc)swSkSeg;
            SketchPoint swSkPoint2 = (SketchPoint)swSkCircle.GetCenterPoint2();
            // Same transform as GetArcInfo; a circle needs only its centre and radius.
            sci.centerX = (((swSkPoint2.X * (scale / scl2y)) + (cxAng2 * scale)) * 1000); //円弧の中心点の座標
            sci.centerY = (((swSkPoint2.Y * (scale / scl2y)) + (cyAng2 * scale)) * 1000); //円弧の中心点の座標
            sci.centerZ = (swSkPoint2.Z * (scale / scl2y)) * 1000; //円弧の中心点の座標
            sci.radius = (swSkCircle.GetRadius() * (scale / scl2y)) * 1000; //半径
            sci.layer = CREATE_LAYER_NAME;
            sci.style = swSkSeg.Style.ToString();
            sci.color = swSkSeg.Color;
            //既にリストの中に存在していたら何もしない
            if (IsSameCircleInfo(sci))
            {
                return;
            }

            //円情報をリストに保存する
            ListCircleInfo.Add(sci);
        }

        /// <summary>
        /// 新規の円弧情報と同じであるか判別
        /// </summary>
        /// <param name="sci">円弧情報構造体</param>
        /// <returns>同じ円弧だったらtrue、異なっていはfalse</returns>
        private bool IsSameCircleInfo(StructCircleInfo sci)
        {
            // Exact equality on centre and radius decides a duplicate.
            for (int i = 0; i < ListCircleInfo.Count; i++)
            {
                if ((sci.centerX == ListCircleInfo[i].centerX && sci.centerY == ListCircleInfo[i].centerY && sci.centerZ == ListCircleInfo[i].centerZ) &&
                    (sci.radius == ListCircleInfo[i].radius))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 円弧の開始、終了角度取得
        /// </summary>
        /// <param name="centerX">円弧の中心点のX座標値</param>
        /// <param name="centerY">円弧の中心点のY座標値</param>
        /// <param name="coordX">領域取った円の座標のX座標値</param>
        /// <param name="coordY">領域取った円の座標のY座標値</param>
        /// <param name="flg">角度の返答を調整する際に使うフラグ (0:角度、1:ラジアン)</param>
        /// <returns>フラグに設定した単位(角度、ラジアンで返す)</returns>
        private double GetArcAngleValue(double centerX, double centerY, double coordX, double coordY, int flg)
        {
            //斜辺を出す
            double wLength = Math.Sqrt(Math.Pow((centerX - coordX), 2) + Math.Pow((centerY - coordY), 2));
            //弧度を出す
            double wrad = Math.Asin(Math.Abs(centerY - coordY) / wLength);
            // wrad is asin(|dy| / distance), between 0 and π/2, the angle to the X axis regardless
            // of quadrant; wangle is that angle in degrees and the branches below map it onto the
            // full circle.
            double wangle;

            //弧度を角度にする
            InputCheck.DataConvertAngle((int)InputCheck.ConvAngleKind.RadToDegValue, wrad, (int)InputCheck.ValueUnit.Rad, out wangle);

            // Example: centre (0, 0), point (-1, 1): wrad is asin(1/√2), wangle 45, and the second
            // branch returns 180 − 45 = 135. Points exactly on an axis through the centre fall to
            // the fixed cases further down (0, 90, 180, 270).
            if (centerX < coordX & centerY < coordY)
            {
                if (flg == 0)
                {
                    return wangle;
                }
                else if (flg == 1)
                {
                    return wrad;
                }
            }
            else if (centerX > coordX & centerY < coordY)
            {
                if (flg == 0)
                {
                    return 180 - wangle;
                }
                else if (flg == 1)
                {
                    return Math.PI - wrad;
                }
            }
            else if (centerX > coordX & centerY > coordY)
            {
                if (flg == 0)
                {
                    return wangle + 180;
                }
                else if (flg == 1)
                {
                    return wrad + Math.PI;
                }
            }
            else if (centerX < coordX & centerY > coordY)
            {
                if (flg == 0)
                {
                    return 360 - wangle;
                }
                else if (flg == 1)
                {
                    return (Math.PI * 2) - wrad;
                }
            }
            else if (centerX < coordX & centerY == coordY)
            {
                if (flg == 0)
                {
                    return 0;
                }
                else if (flg == 1)
                {
                    return 0;
                }
            }
            else if (centerX == coordX & centerY < coordY)
            {
                if (flg == 0)
                {
                    return 90;
                }
                else if (flg == 1)
                {
                    return Math.PI / 2;
                }
            }
            else if (centerX > coordX & centerY == coordY)
            {
                if (flg == 0)
                {
                    return 180;
                }
                else if (flg == 1)
                {
                    return Math.PI;
                }
            }
            else if (centerX == coordX & centerY > coordY)
            {
                if (flg == 0)
                {
                    return 270;
                }
                else if (flg == 1)
                {
                    return (Math.PI * 3) / 2;
                }
            }
            // Reached when the point equals the centre, so no branch matches, or when flg is
            // neither 0 nor 1.
            return -1;
        }

        /// <summary>
        /// 線情報の書き込み
        /// </summary>
        private void WriteLineInfo()
        {
            // Each line becomes one LINE entity: code 0 type, 5 handle, 330 owner, 100 subclass
            // markers, 8 layer, 10/20/30 start and 11/21/31 end. The post-increment after every
            // insert keeps rows in order and leaves entiitesRow just past the last one, where the
            // next writer continues.
            for (int i = 0; i < ListLineInfo.Count; i++)
            {
                dxfFiles.Insert(entiitesRow++, "  0");
                dxfFiles.Insert(entiitesRow++, "LINE");
                dxfFiles.Insert(entiitesRow++, "  5");
                // The handle is handleNum in hex; the count continues through WriteArcInfo and
                // WriteCircleInfo, so the three writers share this field.
                dxfFiles.Insert(entiitesRow++, Convert.ToString(handleNum, 16));        //ハンドル
                handleNum++;
                dxfFiles.Insert(entiitesRow++, "330");                                  //サブクラス　全体オブジェクト ID
                dxfFiles.Insert(entiitesRow++, "1F");
                dxfFiles.Insert(entiitesRow++, "100");
                dxfFiles.Insert(entiitesRow++, "AcDbEntity");
                dxfFiles.Insert(entiitesRow++, "  8");                                  //レイヤー
                dxfFiles.Insert(entiitesRow++, ListLineInfo[i].layer);
                dxfFiles.Insert(entiitesRow++, "100");                                  //原点座標情報
                dxfFiles.Insert(entiitesRow++, "AcDbLine");
                dxfFiles.Insert(entiitesRow++, " 10");
                // Values are inserted as rounded double objects, not strings; WriteDxfFile turns
                // them into text with ToString.
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListLineInfo[i].startX, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 20");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListLineInfo[i].startY, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 30");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListLineInfo[i].startZ, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 11");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListLineInfo[i].endX, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 21");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListLineInfo[i].endY, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 31");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListLineInfo[i].endZ, RoundVal)));
            }
        }

        /// <summary>
        /// 円弧情報の書き込み
        /// </summary>
        private void WriteArcInfo()
        {
            // Each arc is written as ARC with the AcDbCircle centre (10/20/30) and radius (40),
            // then the AcDbArc start and end angles (50/51) in degrees.
            for (int i = 0; i < ListArcInfo.Count; i++)
            {

                dxfFiles.Insert(entiitesRow++, "  0");
                dxfFiles.Insert(entiitesRow++, "ARC");
                dxfFiles.Insert(entiitesRow++, "  5");
                dxfFiles.Insert(entiitesRow++, Convert.ToString(handleNum, 16));        //ハンドル
                handleNum++;
                dxfFiles.Insert(entiitesRow++, "330");                                  //サブクラス　全体オブジェクト ID
                dxfFiles.Insert(entiitesRow++, "1F");
                dxfFiles.Insert(entiitesRow++, "100");
                dxfFiles.Insert(entiitesRow++, "AcDbEntity");
                dxfFiles.Insert(entiitesRow++, "  8");                                  //レイヤー
                dxfFiles.Insert(entiitesRow++, ListArcInfo[i].layer);
                dxfFiles.Insert(entiitesRow++, "100");                                  //原点座標情報
                dxfFiles.Insert(entiitesRow++, "AcDbCircle");
                dxfFiles.Insert(entiitesRow++, " 10");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListArcInfo[i].centerX, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 20");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListArcInfo[i].centerY, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 30");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListArcInfo[i].centerZ, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 40");                              //ヘンツウ
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListArcInfo[i].radius, RoundVal)));
                dxfFiles.Insert(entiitesRow++, "100");                              //サブクラスマーカー
                dxfFiles.Insert(entiitesRow++, "AcDbArc");                          //開始、終了角度
                dxfFiles.Insert(entiitesRow++, " 50");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListArcInfo[i].sAngle, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 51");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListArcInfo[i].eAngle, RoundVal)));
            }
        }

        /// <summary>
        /// 円情報の書き込み
        /// </summary>
        private void WriteCircleInfo()
        {
            // Circles use the same layout as arcs without the AcDbArc part.
            for (int i = 0; i < ListCircleInfo.Count; i++)
            {
                dxfFiles.Insert(entiitesRow++, "  0");
                dxfFiles.Insert(entiitesRow++, "CIRCLE");
                dxfFiles.Insert(entiitesRow++, "  5");
                dxfFiles.Insert(entiitesRow++, Convert.ToString(handleNum, 16));        //ハンドル
                handleNum++;
                dxfFiles.Insert(entiitesRow++, "330");                                  //サブクラス　全体オブジェクト ID
                dxfFiles.Insert(entiitesRow++, "1F");
                dxfFiles.Insert(entiitesRow++, "100");
                dxfFiles.Insert(entiitesRow++, "AcDbEntity");
                dxfFiles.Insert(entiitesRow++, "  8");                                  //レイヤー
                dxfFiles.Insert(entiitesRow++, ListCircleInfo[i].layer);
                dxfFiles.Insert(entiitesRow++, "100");                                  //原点座標情報
                dxfFiles.Insert(entiitesRow++, "AcDbCircle");
                dxfFiles.Insert(entiitesRow++, " 10");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListCircleInfo[i].centerX, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 20");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListCircleInfo[i].centerY, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 30");
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListCircleInfo[i].centerZ, RoundVal)));
                dxfFiles.Insert(entiitesRow++, " 40");                              //ヘンツウ
                dxfFiles.Insert(entiitesRow++, (Math.Round(ListCircleInfo[i].radius, RoundVal)));
            }
        }

        /// <summary>
        /// 図面の情報を取得
        /// </summary>
        /// <param name="swSheet">出力する図面のSheet Object</param>
        /// <param name="scale">シートスケールの値</param>
        private void GetViewInfo(Sheet swSheet, double scale)
        {
            //初期化
            StructViewInfo svi = new StructViewInfo();

            //シート内の図面数だけループ
            foreach (View swView in (Object[])swSheet.GetViews())
            {
                // The struct is reused across views; the fields filled for an accepted view are
                // set again each time before Add copies the struct into the list.
                double[] pos = (double[])swView.Position;
                svi.centerX = pos[0] * scale * 1000;
                // Views at negative sheet positions are left out of ListViewInfo, so isViewLine
                // never tests their outlines.
                svi.centerY = pos[1] * scale * 1000;
                //補助投影図以外は情報をためる
                if (svi.centerX >= 0 && svi.centerY >= 0)
                {
                    // The outline is read as minX, minY, maxX, maxY in metres and, like the
                    // position, scaled and turned into millimetres.
                    double[] outlines = (double[])swView.GetOutline();

                    svi.minX = outlines[0] * scale * 1000;
                    svi.minY = outlines[1] * scale * 1000;
                    svi.maxX = outlines[2] * scale * 1000;
                    svi.maxY = outlines[3] * scale * 1000;

                    //図面の中のスケッチ要素の配列を取得
                    Sketch swSketch = (Sketch)swView.GetSketch();
                    // This snapshot is taken before getEntityInfo adds anything, which is how new
                    // segments are recognised later.
                    svi.swSkSegments = (Object[])swSketch.GetSketchSegments();

                    //図面名、ロックステータスを格納する

                    svi.ViewName = swView.Name;
                    svi.swView = swView;


                    #region 図面ロック(取得)
                    // The lock status is recorded before the view is unlocked; btnChange_Click
                    // restores it after writing the file.
                    svi.lockStatus = swView.FocusLocked;
                    swView.FocusLocked = false;
                    #endregion

                    //図面情報をリストに保存する
                    ListViewInfo.Add(svi);
                }
            }
        }

        /// <summary>
        /// シートスケールの値を取得する
        /// </summary>
        /// <param name="swSheet">シート</param>
        /// <returns>シートスケールの値</returns>
        private double GetSheetScale(Sheet swSheet)
        {
            // Divides element 3 by element 2 of the sheet's property array; with 1 and 2 there the
            // result is 2.0, and 0 in element 2 yields infinity or NaN instead of an exception.
            double[] vAttributes = (double[])swSheet.GetProperties();
            return vAttributes[3] / vAttributes[2];
        }

        /// <summary>
        /// DXFファイル読み込む
        /// </summary>
        /// <param name="fileName"></param>
        private void ReadDxfFile(string fileName)
        {
            string line = "";
            // The file is read in Shift_JIS, one list entry per line, appended to what dxfFiles
            // already holds; row indexes found later refer to this list.
            using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("Shift_JIS")))
            {
                //ストリームからリーダーを作成する
                while ((line = sr.ReadLine()) != null)
                { //読み込んだ行がnullならループ終了
                    dxfFiles.Add(line);
                }
            }
        }

        /// <summary>
        /// 座標が図面内にある要素かどうかを判別
        /// </summary>
        private void isInViewEntity()
        {
            int flg = 0;
            double coordX = -1;
            double coordY = -1;
            int start = 0;
            StructRemoveRowInfo rri = new StructRemoveRowInfo();
            bool isExPos = false;

            for (int i = start; i < dxfFiles.Count; i++)
            {
                if (dxfFiles[i].ToString() == "ENTITIES")
                {
                    // entiitesRow becomes the row just after the ENTITIES line, the insertion
                    // point used by the Write methods; without that line it keeps its earlier
                    // value.
                    this.entiitesRow = i + 1;
                    flg = 1;
                }
                if (flg != 1)
                {
                    if (flg == 2)
                    {

                        if (dxfFiles[i].ToString() == " 10")
                        {
                            coordX = Double.Parse(dxfFiles[i + 1].ToString());
                        }
                        else if (dxfFiles[i].ToString() == " 20")
                        {
                            coordY = Double.Parse(dxfFiles[i + 1].ToString());
                            //座標が図面内の要素かどうか
                            isExPos = isViewLine(coordX, coordY);
                        }
                        else if (dxfFiles[i].ToString() == " 30")
                        {
                        }
                        else if (dxfFiles[i].ToString() == "  0")
                        {
                            if (isExPos)
                            {
                                rri.end = i - 1;
                                ListRemoveRowInfo.Add(rri);

                            }
                            rri.start = 0;
                            rri.end = 0;

                            isExPos = false;
                            flg = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DXFファイルの情報を削除する
        /// </summary>
        private void RemoveDxfList()
        {
            try
            {
                // Ranges are removed from the last to the first, so with ranges in ascending order
                // each removal leaves the start rows of the rest unchanged; a range with start 40
                // and end 45 removes 6 rows.
                for (int i = (ListRemoveRowInfo.Count - 1); 0 <= i; i--)
                {
                    dxfFiles.RemoveRange(ListRemoveRowInfo[i].start, ((ListRemoveRowInfo[i].end - ListRemoveRowInfo[i].start) + 1));
                }
            }
            catch { }
        }

        /// <summary>
        /// dxfの出力
        /// </summary>
        /// <param name="fName"></param>
        private void WriteDxfFile(String fName)
        {
            // The file is overwritten (append false) in Shift_JIS, the same encoding ReadDxfFile
            // uses.
            StreamWriter sw = new StreamWriter(fName, false, Encoding.GetEncoding("shift_jis"));

            //行数分までループ
            try
            {
                for (int i = 0; i < dxfFiles.Count; i++)
                {
                    //string型に変換して書き込む
                    if (dxfFiles[i] != null)
                    {
                        // Null entries are skipped and the rest use ToString, so inserted doubles
                        // appear in the current culture's number format.
                        sw.WriteLine(dxfFiles[i].ToString());
                    }
                }
            }
            catch { }

            // Close runs after the empty catch, so the file is closed even when writing stops
            // partway.
            sw.Close();
        }
        #endregion

        #region DXFオプション関連

        /// <summary>
        /// DXFの設定を変更する
        /// </summary>
        private void SetDxfOption()
        {
            //R13形式に限定
            swApp.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfVersion, (int)swDxfFormat_e.swDxfFormat_R13);
            //アクティブなシートのみ出力
            swApp.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfMultiSheetOption, (int)swDxfMultisheet_e.swDxfActiveSheetOnly);
        }

        /// <summary>
        /// オリジナルのDXFの仕様を取得していく
        /// </summary>
        private void GetDxfOption()
        {
            //オリジナルのDXF情報を取得
            sOrgDxfSetting.version = swApp.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfVersion);
            // swDxfOutputNoScale is read only to decide in btnChange_Click whether the sheet scale
            // applies; it is not written back.
            sOrgDxfSetting.SetScale = swApp.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfOutputNoScale);
            sOrgDxfSetting.sheetOpt = swApp.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfMultiSheetOption);
            sOrgDxfSetting.scale = (double)swApp.GetUserPreferenceDoubleValue((int)swUserPreferenceDoubleValue_e.swDxfOutputScaleFactor);
        }
        #endregion

        /// <summary>
        /// 図面の中にある座標かどうかを判別する
        /// </summary>
        /// <param name="coordX"></param>
        /// <param name="coordY"></param>
        /// <returns>図面内にあったらtrue、なければfalse</returns>
        private bool isViewLine(double coordX, double coordY)
        {
            for (int i = 0; i < ListViewInfo.Count; i++)
            {
                if ((coordX >= ListViewInfo[i].minX && coordX <= ListViewInfo[i].maxX) && (coordY >= ListViewInfo[i].minY && coordY <= ListViewInfo[i].maxY))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 小数点以下桁数を指定する
        /// </summary>
        private void SetNumberPosition()
        {
            // Index n selects n + 1 decimals, so index 7, the Load default, gives 8; no selection
            // (-1) leaves RoundVal as it was.
            switch (cmbNumPos.SelectedIndex)
            {
                case 0:
                    RoundVal = 1;
                    break;
                case 1:
                    RoundVal = 2;
                    break;
                case 2:
                    RoundVal = 3;
                    break;
                case 3:
                    RoundVal = 4;
                    break;
                case 4:
                    RoundVal = 5;
                    break;
                case 5:
                    RoundVal = 6;
                    break;
                case 6:
                    RoundVal = 7;
                    break;
                case 7:
                    RoundVal = 8;
                    break;
            }
        }

        /// <summary>
        /// オリジナルのDXFからEntityの情報を取得
        /// </summary>
        public void GetOrgDxfInfo()
        {
            StructOrgLineInfo oli = new StructOrgLineInfo();
            StructOrgArcInfo oai = new StructOrgArcInfo();
            StructOrgCircleInfo oci = new StructOrgCircleInfo();

            // From state 1 a LINE, ARC or CIRCLE row switches to state 2, 3 or 4; the next "  0"
            // code stores the item and returns to state 1, and ENDSEC seen in state 1 ends the
            // scan.
            int progFlg = 0; // 0:無し 1:ENTITIES 2:LINE+ENTITIES 3:ARC+ENTITIES 4:CIRCLE+ENTITIES
            for (int i = 0; i < dxfFiles.Count; i++)
            {
                #region 調査開始判定
                // ENTITIES フラグを立てる
                if (dxfFiles[i].ToString() == "ENTITIES")
                {
                    progFlg = 1;
                }
                #endregion
                // ENTITIES が出てから調査開始
                if (progFlg == 1)
                {
                    if (dxfFiles[i].ToString() == "LINE")
                    {
                        progFlg = 2;
                    }
                    else if (dxfFiles[i].ToString() == "ARC")
                    {
                        progFlg = 3;
                    }
                    else if (dxfFiles[i].ToString() == "CIRCLE")
                    {
                        progFlg = 4;
                    }
                    else if (dxfFiles[i].ToString() == "ENDSEC")
                    {
                        break;
                    }
                }

                // 作業状態によって分別し処理
                #region 線の情報調査
                if (progFlg == 2)
                {
                    // Each group code row is followed by its value, read from row i + 1 with
                    // Double.Parse, which follows the current culture.
                    if (dxfFiles[i].ToString() == " 10")
                    {
                        oli.startX = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 11")
                    {
                        oli.endX = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 20")
                    {
                        oli.startY = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 21")
                    {
                        oli.endY = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 30")
                    {
                        oli.startZ = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 31")
                    {
                        oli.endZ = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == "  0")
                    {
                        //情報保存
                        this.ListOrgLineInfo.Add(oli);
                        // Back in state 1, the row after this code names the next entity, so
                        // entities that follow one another are all picked up.
                        progFlg = 1;
                    }
                }
                #endregion
                #region 円弧の情報調査
                if (progFlg == 3)
                {
                    if (dxfFiles[i].ToString() == " 10")
                    {
                        oai.centerX = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 20")
                    {
                        oai.centerY = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 30")
                    {
                        oai.centerZ = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 40")
                    {
                        oai.radius = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 50")
                    {
                        oai.sAngle = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 51")
                    {
                        oai.eAngle = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == "  0")
                    {
                        //情報保存
                        this.ListOrgArcInfo.Add(oai);
                        // Arcs keep centre, radius and the 50/51 angles as the export wrote them,
                        // for CompareArcInfo.
                        progFlg = 1;
                    }
                }
                #endregion
                #region 円の情報調査
                if (progFlg == 4)
                {
                    if (dxfFiles[i].ToString() == " 10")
                    {
                        oci.centerX = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 20")
                    {
                        oci.centerY = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 30")
                    {
                        oci.centerZ = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == " 40")
                    {
                        oci.radius = Double.Parse(dxfFiles[i + 1].ToString());
                    }
                    else if (dxfFiles[i].ToString() == "  0")
                    {
                        //情報保存
                        this.ListOrgCircleInfo.Add(oci);
                        // Circles keep only centre and radius, the fields CompareCircleInfo uses.
                        progFlg = 1;
                    }
                }
                #endregion
            }
        }

        #region 情報比較
        /// <summary>
        /// 直線情報保持リストの要素とオリジナル要素の値を比較し、一致した値をリストから消す
        /// </summary>
        private void CompareLineInfo()
        {
            // chkList gathers indexes of collected lines already present in the export; the break
            // adds each i at most once, in ascending order.
            ArrayList chkList = new ArrayList();

            for (int i = 0; i < ListLineInfo.Count; i++)
            {
                for (int j = 0; j < ListOrgLineInfo.Count; j++)
                {
                    // Values are compared at two decimals. Example: 100.123 and 100.118 both round
                    // to 100.12 and match, while 100.124 and 100.126 give 100.12 and 100.13 and do
                    // not.
                    if (((Math.Round(ListLineInfo[i].startX, COMP_TOL) == Math.Round(ListOrgLineInfo[j].startX, COMP_TOL)) &
                        (Math.Round(ListLineInfo[i].startY, COMP_TOL) == Math.Round(ListOrgLineInfo[j].startY, COMP_TOL)) &
                        (Math.Round(ListLineInfo[i].startZ, COMP_TOL) == Math.Round(ListOrgLineInfo[j].startZ, COMP_TOL))) &

                        ((Math.Round(ListLineInfo[i].endX, COMP_TOL) == Math.Round(ListOrgLineInfo[j].endX, COMP_TOL)) &
                        (Math.Round(ListLineInfo[i].endY, COMP_TOL) == Math.Round(ListOrgLineInfo[j].endY, COMP_TOL)) &
                        (Math.Round(ListLineInfo[i].endZ, COMP_TOL) == Math.Round(ListOrgLineInfo[j].endZ, COMP_TOL))))
                    {
                        chkList.Add(i);
                        break;
                    }
                    // The second test matches the same line stored with its ends reversed.
                    if (((Math.Round(ListLineInfo[i].startX, COMP_TOL) == Math.Round(ListOrgLineInfo[j].endX, COMP_TOL)) &
                        (Math.Round(ListLineInfo[i].startY, COMP_TOL) == Math.Round(ListOrgLineInfo[j].endY, COMP_TOL)) &
                        (Math.Round(ListLineInfo[i].startZ, COMP_TOL) == Math.Round(ListOrgLineInfo[j].endZ, COMP_TOL))) &

                        ((Math.Round(ListLineInfo[i].endX, COMP_TOL) == Math.Round(ListOrgLineInfo[j].startX, COMP_TOL)) &
                        (Math.Round(ListLineInfo[i].endY, COMP_TOL) == Math.Round(ListOrgLineInfo[j].startY, COMP_TOL)) &
                        (Math.Round(ListLineInfo[i].endZ, COMP_TOL) == Math.Round(ListOrgLineInfo[j].startZ, COMP_TOL))))
                    {
                        chkList.Add(i);
                        break;
                    }
                }
            }
            // Removing from the highest index down keeps the indexes still to be removed valid.
            for (int i = chkList.Count - 1; 0 <= i; i--)
            {
                ListLineInfo.RemoveAt((int)chkList[i]);
            }
        }
        /// <summary>
        /// 円弧情報保持リストの要素とオリジナル要素の値を比較し、一致した値をリストから消す
        /// </summary>
        private void CompareArcInfo()
        {
            ArrayList chkList = new ArrayList();

            for (int i = 0; i < ListArcInfo.Count; i++)
            {
                for (int j = 0; j < ListOrgArcInfo.Count; j++)
                {
                    // Arcs must agree on centre, both angles and radius; angles are compared as
                    // stored, with no swap, since GetArcInfo already put them in counter-clockwise
                    // order.
                    if (((Math.Round(ListArcInfo[i].centerX, COMP_TOL) == Math.Round(ListOrgArcInfo[j].centerX, COMP_TOL)) &
                        (Math.Round(ListArcInfo[i].centerY, COMP_TOL) == Math.Round(ListOrgArcInfo[j].centerY, COMP_TOL)) &
                        (Math.Round(ListArcInfo[i].centerZ, COMP_TOL) == Math.Round(ListOrgArcInfo[j].centerZ, COMP_TOL))) &

                        ((Math.Round(ListArcInfo[i].sAngle, COMP_TOL) == Math.Round(ListOrgArcInfo[j].sAngle, COMP_TOL)) &
                        (Math.Round(ListArcInfo[i].eAngle, COMP_TOL) == Math.Round(ListOrgArcInfo[j].eAngle, COMP_TOL)) &

                        (Math.Round(ListArcInfo[i].radius, COMP_TOL) == Math.Round(ListOrgArcInfo[j].radius, COMP_TOL))))
                    {
                        chkList.Add(i);
                        break;
                    }
                }
            }
            for (int i = chkList.Count - 1; 0 <= i; i--)
            {
                ListArcInfo.RemoveAt((int)chkList[i]);
            }
        }

        /// <summary>
        /// 円情報保持リストの要素とオリジナル要素の値を比較し、一致した値をリストから消す
        /// </summary>
        private void CompareCircleInfo()
        {
            ArrayList chkList = new ArrayList();

            for (int i = 0; i < ListCircleInfo.Count; i++)
            {
                for (int j = 0; j < ListOrgCircleInfo.Count; j++)
                {
                    // Circles match on centre and radius at two decimals.
                    if (((Math.Round(ListCircleInfo[i].centerX, COMP_TOL) == Math.Round(ListOrgCircleInfo[j].centerX, COMP_TOL)) &
                        (Math.Round(ListCircleInfo[i].centerY, COMP_TOL) == Math.Round(ListOrgCircleInfo[j].centerY, COMP_TOL)) &
                        (Math.Round(ListCircleInfo[i].centerZ, COMP_TOL) == Math.Round(ListOrgCircleInfo[j].centerZ, COMP_TOL))) &

                        (Math.Round(ListCircleInfo[i].radius, COMP_TOL) == Math.Round(ListOrgCircleInfo[j].radius, COMP_TOL)))
                    {
                        chkList.Add(i);
                        break;
                    }
                }
            }
            for (int i = chkList.Count - 1; 0 <= i; i--)
            {
                ListCircleInfo.RemoveAt((int)chkList[i]);
            }
        }
        #endregion

        /// <summary>
        /// フォームを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which restores decimal places and closes the property page.
            Close();
        }

        #region 補助機能

        /// <summary>
        /// オブジェクトから配列を取り出して返す
        /// </summary>
        /// <param name="oVal">取り出すオブジェクトの値</param>
        /// <param name="resultVal">取り出した配列の値を取る配列</param>
        private void ConvertObjectToList<T>(Object oVal, ref T[] resultVal)
        {
            // oVal must be an Array whose elements can be stored as T, or the cast or Array.Copy
            // throws; resultVal always receives a new array of the same length.
            System.Array tempVal = (System.Array)oVal;

            resultVal = new T[tempVal.Length];
            System.Array.Copy(tempVal, resultVal, tempVal.Length);
        }
        /// <summary>
        /// double型からint32型2つに分割
        /// </summary>
        /// <param name="dValue">分割する値</param>
        /// <param name="iLower">下位4バイトをintに格納</param>
        /// <param name="iUpper">上位4バイトをintに格納</param>
        private void ExtractFields(double dValue, ref int iLower, ref int iUpper)
        {
            // BitConverter follows the machine's byte order; on little-endian systems iLower holds
            // the low 32 bits of the double and iUpper the high 32, with sign, exponent and upper
            // mantissa bits.
            byte[] aBytes = BitConverter.GetBytes(dValue);
            iLower = BitConverter.ToInt32(aBytes, 0);
            iUpper = BitConverter.ToInt32(aBytes, 4);
        }

        /// <summary>
        /// 指定された数字桁で小数点丸め
        /// </summary>
        public void AdjDecimal()
        {
            // From the ENTITIES line to the end of the list, later sections included, every
            // numeric row holding a decimal point is replaced by its value rounded to RoundVal.
            int flg = 0; // 0:無    1:ENTITIES
            double chkVal = 0.0;

            //ENTITIES以降の小数値を丸める
            for (int i = 0; i < dxfFiles.Count; i++)
            {
                if (dxfFiles[i].ToString() == "ENTITIES")
                {
                    flg = 1;
                }
                if (flg == 1)
                {
                    if (Double.TryParse(dxfFiles[i].ToString(), out chkVal)) //数字だけを抜き出す
                    {
                        // Integer rows such as group codes "  0" or " 10" parse but have no dot
                        // and stay untouched; a value like ".5", with the dot first, is also left
                        // as is.
                        if (dxfFiles[i].ToString().IndexOf('.') > 0) // 小数点を含む数字を丸める
                        {
                            // The string is replaced by a double object; "12.3456789" with
                            // RoundVal 3 becomes 12.346.
                            dxfFiles[i] = (Math.Round(Double.Parse(dxfFiles[i].ToString()), RoundVal));
                        }
                    }
                }
            }
        }

        #endregion

    }
}
