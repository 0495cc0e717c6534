/*
 * Keeps a small modeless panel that colors hole wizard features of the active part, either on
 * demand over the whole feature tree or automatically as each new feature is added. On load it
 * restores settings and starts following the active document. Whenever that document changes, the
 * add-item and destroy handlers move from the previously tracked part to the new one, so at most
 * one part is hooked at a time. Each candidate feature goes through HoleColoringByFeat, which asks
 * clsHoleTypeInfo to classify it and match it against the TFILTER rows of dsHole. Closing saves
 * settings and unhooks the handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using BRIVIMEX.ES.SWAT.Common.SolidWorks.Command;
using VisualStyleElement = System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace BRIVIMEX.ES.SWAT.HoleColoring
{
    public partial class FrmHoleMain : Form {
        readonly SldWorks swApp;
        /// <summary>
        /// The one part whose notifications are hooked; null when the active document is not a part
        /// or the tracked part was destroyed.
        /// </summary>
        PartDoc swPart_act;
        
        public FrmHoleMain(SldWorks _swApp)
        {
            InitializeComponent();
            swApp = _swApp;
        }

        /// <summary>
        /// 設定を読み込み、アクティブドキュメントの切り替えとアクティブな部品のイベントを受ける
        /// </summary>
        private void FrmHoleMain_Load(object sender, EventArgs e) {
            HoleColoring.LoadEnv(this);
            SetCtrlEnable();
            swApp.ActiveModelDocChangeNotify += swApp_ActiveModelDocChangeNotify;
            // Called once directly so that a part already active when the form opens is hooked
            // without waiting for a document switch.
            swApp_ActiveModelDocChangeNotify();
        }

        /// <summary>
        /// 設定を保存し、イベントを外す
        /// </summary>
        private void FrmHoleMain_FormClosed(object sender, FormClosedEventArgs e) {
            HoleColoring.SaveEnv(this);
            // Unhooking on close stops later application and part notifications from reaching this
            // closed form.
            swApp.ActiveModelDocChangeNotify -= swApp_ActiveModelDocChangeNotify;
            if (swPart_act != null) {
                DelEvt(swPart_act);
                swPart_act = null;
            }
        }

        private int swApp_ActiveModelDocChangeNotify() {
            // The old part is always unhooked first, even when the same part stays active, so its
            // handlers are never attached twice.
            if (swPart_act != null) {
                DelEvt(swPart_act);
                swPart_act = null;
            }
            // Drawings and assemblies leave swPart_act null, so automatic coloring pauses until a
            // part becomes active again.
            if (swApp.IActiveDoc2 != null && swApp.IActiveDoc2.GetType() == (int)swDocumentTypes_e.swDocPART) {
                swPart_act = (PartDoc)swApp.IActiveDoc2;
                AddEvt(swPart_act);
            }
            return 0;
        }

        private void SetCtrlEnable() {
            // Run, Delete and both check boxes need at least one filter row to do anything; with
            // an empty TFILTER they are disabled, while Settings and Close stay usable.
            var f = 0 < dsHole.TFILTER.Rows.Count;
            btnDel.Enabled = cbRebuild.Enabled = cbAuto.Enabled = btnRun.Enabled = f;
        }

        /// <summary>
        /// FeatureManager Design Tree に項目が追加された時のイベント
        /// </summary>
        /// <param name="entType">項目タイプ(swNotifyEntityType_e)</param>
        /// <param name="itemName">項目名</param>
        /// <returns>正常終了時は0、それ以外は0以外が返されます。</returns>
        private int swPart_AddItemNotify(int entType, string itemName) {
            // Skips unless auto mode is on and the new item is a feature; the feature is then
            // looked up by name in the active document rather than in swPart_act.
            if (!cbAuto.Checked || entType != (int)swNotifyEntityType_e.swNotifyFeature ||
                swApp.IActiveDoc2.GetType() != (int)swDocumentTypes_e.swDocPART
            ) return 0;
            var part = (PartDoc)swApp.IActiveDoc2;
            var swFeat = (Feature)part.FeatureByName(itemName);
            // A rebuild is forced only when this feature was actually colored and the rebuild box
            // is checked; otherwise nothing is redrawn here.
            if (swFeat != null && HoleColoringByFeat(swFeat, false) && cbRebuild.Checked) {
                ((ModelDoc2)part).ForceRebuild3(true);
            }
            return 0;
        }

        /// <summary>
        /// モデルを含むウィンドが閉じられた時、ドキュメントの非表示やロードの時のイベント
        /// </summary>
        /// <returns>正常終了時は0、それ以外は0以外が返されます。</returns>
        private int swPart_DestroyNotify() {
            // 閉じるのは追っている部品(アクティブなドキュメントとは限らない)
            var part = swPart_act;
            if (part != null) {
                DelEvt(part);
                swPart_act = null;
            }
            return 0;
        }

        /// <summary>
        /// 部品のイベント(フィーチャー追加、破棄)を受ける
        /// </summary>
        private void AddEvt(PartDoc part) {
            part.AddItemNotify += swPart_AddItemNotify;
            part.DestroyNotify += swPart_DestroyNotify;
        }

        /// <summary>
        /// 部品のイベントを外す
        /// </summary>
        private void DelEvt(PartDoc part) {
            part.AddItemNotify -= swPart_AddItemNotify;
            part.DestroyNotify -= swPart_DestroyNotify;
        }

        /// <summary>
        /// 穴特徴に色を付けます。
        /// </summary>
        /// <param name="swFeat">穴特徴</param>
        /// <param name="clr">色</param>
        private void SetColorToHole(Feature swFeat, Color clr) {
            // Reads this configuration's material values and overwrites nine entries: indices 0 to
            // 2 get the color scaled to 0..1 (R 255 gives 1.0, R 128 about 0.502), and the other
            // six get the same fixed values for every color before the array is written back.
            var MatPropVal = (double[]) ((IFeature) swFeat).GetMaterialPropertyValues2(
                (int) swInConfigurationOpts_e.swThisConfiguration, null);
            MatPropVal[0] = clr.R / 255.0;
            MatPropVal[1] = clr.G / 255.0;
            MatPropVal[2] = clr.B / 255.0;
            MatPropVal[3] = 1.0;
            MatPropVal[4] = 1.0;
            MatPropVal[5] = 0.5;
            MatPropVal[6] = 0.4;
            MatPropVal[7] = 0.0;
            MatPropVal[8] = 0.0;
            ((IFeature) swFeat).SetMaterialPropertyValues2(MatPropVal,
                (int) swInConfigurationOpts_e.swThisConfiguration, null);
        }

        /// <summary>
        /// 穴特徴の色を付けを削除します。
        /// </summary>
        /// <param name="swFeat">穴特徴</param>
        private void DelColorFromHole(Feature swFeat) {
            ((IFeature) swFeat).RemoveMaterialProperty();
        }

        /// <summary>
        /// 設定画面を表示します。
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e) {
            // The modal dialog edits dsHole directly, so control enabling is refreshed afterward
            // in case filter rows were added or removed.
            using (var f = new FrmHoleColoring(dsHole)) {
                f.ShowDialog();
            }
            SetCtrlEnable();
        }

        /// <summary>
        /// 設定に従って穴に色を付けるを実行します。
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            RunColor(false);
        }

        /// <summary>
        /// モデルに色を付けた穴の色付けを削除します
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            RunColor(true);
        }

        /// <summary>
        /// Walks every feature of the active part in tree order, with bDel choosing removal over
        /// coloring. A single success sets bRet, and the model is then fully rebuilt or only
        /// redrawn, depending on the rebuild box. Nothing happens for a non-part document or when
        /// no feature matched.
        /// </summary>
        private void RunColor(bool bDel) {
            var bRet = false;
            var model = swApp.IActiveDoc2;
            if (model != null && model.GetType() == (int)swDocumentTypes_e.swDocPART) {
                for (var swFeat = (Feature)((ModelDoc2)model).FirstFeature(); swFeat != null; swFeat = (Feature)((IFeature)swFeat).GetNextFeature()) {
                    bRet |= HoleColoringByFeat(swFeat, bDel);
                }

                if (bRet) {
                    if (cbRebuild.Checked) {
                        // モデル更新
                        ((ModelDoc2)model).ForceRebuild3(true);
                    }
                    else {
                        ((ModelDoc2)model).GraphicsRedraw2();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the feature is a target and a filter row of its kind matched.
        /// Rows are tried in ascending id and the first match wins, so with overlapping ranges the
        /// lower id decides the color. In delete mode the color is removed only from holes that
        /// still match some filter.
        /// </summary>
        private bool HoleColoringByFeat(Feature swFeat, bool bDel) {
            var bRun = false;
            var clsHoleInfo = new clsHoleTypeInfo(swFeat);
            if (!clsHoleInfo.IsTarget) return bRun;
            foreach (var row in dsHole.TFILTER.Select("Type_id = " + ((int)clsHoleInfo.HoleKind).ToString(), "id ASC")) {
                if (!clsHoleInfo.IsMatch((DsHole.TFILTERRow)row)) continue;
                if (bDel) {
                    DelColorFromHole(swFeat);
                }
                else {
                    SetColorToHole(swFeat, clsHoleInfo.HoleColor);
                }
                bRun = true;
                break;
            }
            return bRun;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbAuto_CheckedChanged(object sender, EventArgs e) {

        }

        #region フォームドラッグ対応
        const int GRIP_SIZE = 16;

        System.Windows.Forms.VisualStyles.VisualStyleRenderer GripRenderer =null;

        /// <summary>
        /// Draws a 16-pixel gripper in the panel's bottom-right corner; the renderer is built on
        /// first paint and reused.
        /// </summary>
        private void flowLayoutPanel1_Paint(object sender, PaintEventArgs e) {
            // コントロール描画
            var sz = flowLayoutPanel1.ClientSize;
            var rc = new Rectangle(sz.Width - GRIP_SIZE, sz.Height - GRIP_SIZE, GRIP_SIZE, GRIP_SIZE);

            // VisualStyleRenderer throws when visual styles are unavailable, and the grip is then
            // simply not drawn.
            try {
                if (GripRenderer == null) GripRenderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(VisualStyleElement.Status.Gripper.Normal);
                GripRenderer.DrawBackground(e.Graphics, rc);
            }
            catch {
            }
        }

        /// <summary>
        /// Repainting on resize makes the grip follow the new corner.
        /// </summary>
        private void flowLayoutPanel1_Resize(object sender, EventArgs e) {
            // リサイズ 再描画
            flowLayoutPanel1.Invalidate();
        }
        #endregion
    }
}
