/*
 * Collects the parts the user clicks in the SOLIDWORKS window, hiding each one and keeping a list
 * that can be undone from the end. The constructor subscribes to the assembly's NewSelectionNotify
 * event, and closing the form unsubscribes it, so clicks are only captured while the form is open.
 * The confirm button closes the form, passes the list to FrmProcSetting.func_CompleteCallBack and
 * shows that form again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify {
    public partial class FrmSelectPart : Form {
        FrmProcSetting parentFrm = null;

        AssemblyDoc swAsmDoc = null;
        /// <summary>
        /// Components hidden so far, in click order; Undo works from the end.
        /// </summary>
        List<Component2> hiddenComps = null;

        /// <summary>
        /// 画面を開く(CAD画面での選択を受け取り始める)
        /// </summary>
        /// <param name="parent">内容設定画面</param>
        /// <param name="asm">対象アセンブリ</param>
        public FrmSelectPart(FrmProcSetting parent, AssemblyDoc asm) {
            InitializeComponent();
            parentFrm = parent;
            swAsmDoc = asm;
            hiddenComps = new List<Component2>();
            swAsmDoc.NewSelectionNotify += swModel_NewSelectionNotify;
        }
        // 画面を閉じた後は選択を受け取らない
        private void FrmSelectPart_FormClosed(object sender, FormClosedEventArgs e) {
            swAsmDoc.NewSelectionNotify -= swModel_NewSelectionNotify;
        }

        //----------------------------------
        //  SOLIDWORKS呼び出し処理
        //----------------------------------
        // 選択図形の非表示処理
        int swModel_NewSelectionNotify() {

            try{
                ModelDoc2 doc = (ModelDoc2) this.swAsmDoc;
                // 選択マネージャー取得
                SelectionMgr selMgr = (SelectionMgr)doc.SelectionManager;
                // 選択されたコンポーネントが1つの場合だけ
                Component2 selCmp = null;
                // Only a single selected face, edge, vertex or component counts; its owning
                // component is hidden and recorded.
                if (selMgr.GetSelectedObjectCount() == 1) {
                    int swSelType = selMgr.GetSelectedObjectType3(1, -1);
                    // 選択内容が面・エッジ・頂点・コンポーネントの場合
                    if ((swSelType == (int)swSelectType_e.swSelFACES)
                        || (swSelType == (int)swSelectType_e.swSelEDGES)
                        || (swSelType == (int)swSelectType_e.swSelVERTICES)
                        || (swSelType == (int)swSelectType_e.swSelCOMPONENTS)
                        ) {
                        selCmp = selMgr.GetSelectedObjectsComponent3(1, -1);
                        if (selCmp != null) {
                            selCmp.Visible = (int)swComponentVisibilityState_e.swComponentHidden;
                            hiddenComps.Add(selCmp);
                        }
                    }
                }
                // Clearing the selection lets the next click start a fresh single selection.
                doc.ClearSelection2(true);
            }
            catch (Exception) {

            }
            finally{
                // Undo is enabled only while the list holds something, even when an exception
                // above was swallowed.
                if (hiddenComps.Count > 0) {
                    btn_Undo.Enabled = true;
                }
                else {
                    btn_Undo.Enabled = false;
                }
            }

            return 1;
        }
        
        //----------------------------------
        //  ボタン
        //----------------------------------
        
            //決定ボタン
        private void btn_Comp_Click(object sender, EventArgs e) {
            // Closing first raises FormClosed, which stops selection capture before the parent
            // updates its tree.
            Close();
            parentFrm.func_CompleteCallBack(hiddenComps);
            parentFrm.Show();
        }
            //戻すボタン
        private void btn_Undo_Click(object sender, EventArgs e) {
            // 戻して最後のコンポーネントを表示
            hiddenComps[hiddenComps.Count - 1].Visible = (int)swComponentVisibilityState_e.swComponentVisible;
            // リストから削除
            hiddenComps.RemoveAt(hiddenComps.Count - 1);

            // 最後が削除された場合
            if (hiddenComps.Count() <= 0) {
                // Undo made the last hidden component visible again and dropped it from the list;
                // the button turns off once nothing is left.
                btn_Undo.Enabled = false;
            }
        }
    }
}
