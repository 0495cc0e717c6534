/*
 * Keeps a flat list of an assembly's unsuppressed components and drives their visibility in the
 * top document from step numbers. Each entry holds a tree level, a slash-joined path, a step
 * number and a recorded hidden state. func_GetComponents_FmtMap fills allCompList by walking
 * feature trees recursively, so each entry is followed directly by all of its descendants, and
 * func_GetChild and the renumbering methods depend on that order. The func_ProcNo methods shift,
 * delete, swap or overwrite step numbers, where -1 means no step, and after a delete or swap they
 * adjust an assembly's step from the lowest step among its descendants. func_SetComponentDisp and
 * func_InitComponentDispAll decide what to show or hide and pass both batches to
 * func_SetVisibleComponents, which works through the top document's selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.VirtualAssyVerify.Properties;
using SWNETAPI = SolidWorks.Interop.sldworks;

namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify
{
    public class Cls_AssyVerifyData
    {
        #region 展開変数

        /// <summary>
        /// Top document whose selection manager and show and hide commands
        /// func_SetVisibleComponents uses; it is assigned only by the constructor.
        /// </summary>
        private SWNETAPI.ModelDoc2 swTopModel;      // Com2GB用Swドキュメント

        // ◇コンポーネントデータクラス
        public class Cls_CompData
        {
            /// <summary>
            /// Tree depth: 1 for components found directly in the top assembly, one more per nested
            /// assembly. func_GetChild treats each following entry with a greater level as a
            /// descendant.
            /// </summary>
            public int level;                   // 階層
            /// <summary>
            /// Path made of the top file name without extension followed by each component name,
            /// joined with '/', e.g. "Top/Sub-1/Part-1"; it is compared by func_IsSameComponent and
            /// written to the saved file.
            /// </summary>
            public string name = "";            // アセンブリパス
            /// <summary>
            /// Live component matched by path, or null when nothing matched or the entry was read
            /// from a file; null entries are left out of every visibility change.
            /// </summary>
            public SWNETAPI.Component2 comp;    // コンポーネント
            /// <summary>
            /// Hidden state read when the entry is built; func_InitComponentDispAll restores
            /// components to it.
            /// </summary>
            public bool hidden;                 // 非表示フラグ
            /// <summary>
            /// Step number. With -1 the entry is ignored when looking for a lowest step and is
            /// hidden by func_SetComponentDisp.
            /// </summary>
            public int procNo = -1;             // 工程順番号

            public Cls_CompData(int lv, string na, int prNo, SWNETAPI.Component2 cmp)
            {
                this.level = lv;
                this.name = na;
                this.procNo = prNo;
                this.comp = cmp;
                // Reads the hidden state only when a component is given, so entries built without
                // one keep hidden as false.
                if (this.comp != null)
                {
                    this.hidden = this.comp.IsHidden(false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Entries in depth-first feature-tree order; rebuilt by func_GetComponents_FmtMap and
        /// renumbered in place by the func_ProcNo methods.
        /// </summary>
        public List<Cls_CompData> allCompList = new List<Cls_CompData>(); // 挿入されたコンポーネント情報

        public Cls_AssyVerifyData(SWNETAPI.ModelDoc2 topModel)
        {
            // allCompList stays empty until func_GetComponents_FmtMap runs or a caller fills it.
            this.swTopModel = topModel;
        }

        /// <summary>
        /// 工程順番追加に伴って再番号
        /// </summary>
        /// <param name="no">追加した工程順番号</param>
        public void func_ProcNo_Increment(int no)
        {
            // Makes room for a new step at no: every step equal to or above it moves up by one,
            // e.g. inserting at 3 turns 3 and 5 into 4 and 6 and leaves 2 and -1 alone.
            foreach (Cls_CompData cmp in allCompList)
            {
                if (cmp.procNo >= no)
                {
                    cmp.procNo++;
                }
            }
        }

        /// <summary>
        /// 指定アセンブリの子アセンブリを取得
        /// </summary>
        /// <param name="idx">指定のインデックス</param>
        /// <returns>子アセンブリリスト</returns>
        private List<Cls_CompData> func_GetChild(int idx)
        {
            List<Cls_CompData> retList = new List<Cls_CompData>();

            // Collects entries after idx until the first one at the same or a shallower level, so
            // the result holds all descendants, not only direct children; e.g. levels 1,2,3,2,1
            // starting at the first entry give the three middle entries.
            int lv = this.allCompList[idx].level;
            for(int i = idx + 1;i < this.allCompList.Count;i++)
            {
                if (lv >= this.allCompList[i].level)
                {
                    break;
                }
                retList.Add(this.allCompList[i]);
            }
            return retList;
        }

        /// <summary>
        /// 子アセンブリの工程順最小値を取得
        /// </summary>
        /// <param name="idx">指定のインデックス</param>
        /// <returns>最小値</returns>
        private int func_GetChildMinProcNo(int idx)
        {
            List<Cls_CompData> childLst = func_GetChild(idx);

            if (childLst.Count == 0)
            {
                return -1;
            }

            // Skips descendants with no step and those sharing the assembly's own step; e.g. an
            // assembly at 4 with descendants at -1, 4, 6 and 9 gives 6. Returns -1 when there are
            // no descendants or none remain.
            int min = int.MaxValue;
            foreach (Cls_CompData lst in childLst)
            {
                if (lst.procNo == -1)
                {
                    continue;
                }
                if (lst.procNo == this.allCompList[idx].procNo)
                {
                    continue;
                }
                if (min > lst.procNo)
                {
                    min = lst.procNo;
                }
            }
            if (min != int.MaxValue)
            {
                return min;
            }
            return -1;
        }

        /// <summary>
        /// 削除した工程順番号を再番号
        /// </summary>
        /// <param name="no">削除した工程順番号</param>
        public void func_ProcNo_Delete(int no)
        {
            for (int i = 0; i < this.allCompList.Count; i++)
            {
                if (this.allCompList[i].procNo == no)
                {
                    // The entry on the deleted step takes one less than its descendants' lowest
                    // step, or -1 when there is none. Descendants come after it, so that lowest
                    // step is read before the else branch lowers it: deleting 3 from an assembly
                    // whose descendants sit at 5 and 7 gives the assembly 4, then the descendants
                    // 4 and 6.
                    int lv = func_GetChildMinProcNo(i);
                    if (lv != -1)
                    {
                        lv--;
                    }
                    this.allCompList[i].procNo = lv;
                }
                else if (this.allCompList[i].procNo > no)
                {
                    // Steps above the deleted one close the gap by moving down one; lower steps
                    // and -1 are unchanged.
                    this.allCompList[i].procNo--;
                }
            }
        }

        /// <summary>
        /// 工程順番号の入替に伴って再番号
        /// </summary>
        /// <param name="no_A">入替A</param>
        /// <param name="no_B">入替B</param>
        public void func_ProcNo_Change(int no_A, int no_B)
        {
            // アセンブリで入替が行われたか
            List<int> asmList = new List<int>();
            List<Cls_CompData> tmpChild = null;
            // Records the index of each swapped entry that has descendants so the second loop can
            // check those assemblies; tmpChild only holds the lookup result.
            Action<int> chk = (idx) =>
            {
                tmpChild = func_GetChild(idx);
                if (tmpChild.Count != 0)
                {
                    asmList.Add(idx);
                }
            };

            // Swaps in one pass: entries on no_A move to no_B and the reverse, and the else-if
            // keeps a just-changed entry from being swapped back in the same iteration.
            for (int i = 0; i < this.allCompList.Count; i++)
            {
                if (this.allCompList[i].procNo == no_A)
                {
                    this.allCompList[i].procNo = no_B;
                    chk(i);
                }
                else if (this.allCompList[i].procNo == no_B)
                {
                    this.allCompList[i].procNo = no_A;
                    chk(i);
                }
            }
            int idx = 0;
            int chMin = -1;
            // After all swaps, an assembly whose descendants now start earlier than its own step
            // is moved to that lowest step; e.g. swapping 2 and 5 moves an assembly from 2 to 5,
            // and if one of its parts sits at 3 the assembly ends at 3.
            for (int i = 0; i < asmList.Count; i++)
            {
                idx = asmList[i];
                chMin = func_GetChildMinProcNo(idx);
                if (chMin != -1 && chMin < this.allCompList[idx].procNo)
                {
                    this.allCompList[idx].procNo = chMin;
                }
            }

        }

        /// <summary>
        /// 工程順番号を全再番号
        /// </summary>
        /// <param name="upData">更新リスト</param>
        public void func_ProcNo_UpdateAll(List<Cls_CompData> upData)
        {
            // Copies step numbers by position only, so upData must list the same entries in the
            // same order and have at least as many items; level, name and comp are not touched.
            for (int i = 0; i < this.allCompList.Count; i++)
            {
                this.allCompList[i].procNo = upData[i].procNo;
            }
        }

        /// <summary>
        /// 配列完成アセンブリが同一内容か
        /// </summary>
        /// <param name="dats">比較対象の配列完成アセンブリ</param>
        /// <returns>true=同一, false=不一致</returns>
        public bool func_IsSameComponent(List<Cls_CompData> dats)
        {
            // Compares entry count, then level and name at each position with case-sensitive
            // ordinal string equality; step numbers and live components are not compared, so a
            // list loaded from a file can be matched against the current assembly.
            if (this.allCompList.Count != dats.Count)
            {
                return false;
            }
            for (int i = 0; i < this.allCompList.Count; i++)
            {
                if (this.allCompList[i].level != dats[i].level)
                {
                    return false;
                }
                if (!this.allCompList[i].name.Equals(dats[i].name))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 指定アセンブリ以下の子アセンブリを取得（Formatマップ）
        /// </summary>
        /// <param name="asmDoc">トップアセンブリ</param>
        public void func_GetComponents_FmtMap(SWNETAPI.AssemblyDoc asmDoc)
        {
            // Rebuilds from scratch; after a failure during the walk the list ends up empty.
            this.allCompList.Clear();

            // ルートパス
            string parentPath = System.IO.Path.GetFileNameWithoutExtension( ((SWNETAPI.ModelDoc2)asmDoc).GetPathName() );
            // ルートコンポーネント取得
            object[] allComps = asmDoc.GetComponents(false) as object[];

            // Starts at level 1 with the top file name as path prefix; the same component array is
            // passed down so every depth looks up live components in it.
            this.func_GetComponents_fmt(asmDoc, allComps, 1, parentPath, ref this.allCompList);
        }

        /// <summary>
        /// 指定アセンブリ以下の子アセンブリを配列完成アセンブリから取得
        /// </summary>
        /// <param name="asmDoc">トップアセンブリドキュメント</param>
        /// <param name="allComps">検出コンポーネント</param>
        /// <param name="level">コンポーネント階層</param>
        /// <param name="parentPath">トップ～一つ手前までのコンポーネント名</param>
        /// <param name="cmpList">取得した配列完成アセンブリリスト</param>
        private void func_GetComponents_fmt(SWNETAPI.AssemblyDoc asmDoc,
            object[] allComps,
            int level,
            string parentPath,
            ref List<Cls_CompData> cmpList)
        {
            // コンポーネント取得
            Func<string, SWNETAPI.Component2> getComp = (path) =>
            {
                // Drops the root name up to the first '/' and returns the first component in
                // allComps whose Name2 equals the rest, e.g. "Top/Sub-1/Part-1" is looked up as
                // "Sub-1/Part-1"; null when nothing matches.
                int pos = path.IndexOf('/');
                string comName = path.Substring(pos + 1);
                foreach (SWNETAPI.Component2 cm in allComps)
                {
                    if (comName == cm.Name2)
                    {
                        return cm;
                    }
                }
                return null;
            };

            SWNETAPI.ModelDoc2 topModel = asmDoc as SWNETAPI.ModelDoc2;
            SWNETAPI.ModelDoc2 swRefModel = null;
            SWNETAPI.Component2 refComp = null;

            try
            {
                // With a component count of zero nothing is added; otherwise the feature tree is
                // walked in order, which gives the parent-before-descendants order the list relies
                // on.
                if (asmDoc.GetComponentCount(true) > 0)
                {
                    // アセンブリツリーを取得し参照見出しを探して配列完成アセンブリコンポーネントを取得
                    SWNETAPI.Feature swFm = (SWNETAPI.Feature)topModel.FirstFeature();
                    while (swFm != null)
                    {
                        // Only features whose type name is "Reference" are taken as components;
                        // each is cast to Component2 and its model document kept for a possible
                        // descent.
                        if (swFm.GetTypeName2() == "Reference")
                        {
                            refComp = swFm.GetSpecificFeature2() as SWNETAPI.Component2;
                            swRefModel = refComp.GetModelDoc2() as SWNETAPI.ModelDoc2;

                            // 抑制判断
                            if (!refComp.IsSuppressed())
                            {
                                // A suppressed component is skipped together with its whole
                                // subtree. The path appends this name to the parent's path.
                                string pPath = parentPath + "/" + refComp.Name2;

                                // コンポーネント情報へ保存
                                cmpList.Add(new Cls_CompData(level, pPath, -1, getComp(pPath)));

                                // 子コンポーネント有の場合
                                if (refComp.IGetChildrenCount() > 0)
                                {
                                    // アセンブリのコンフィグ切替
                                    string refConfigName = refComp.ReferencedConfiguration;
                                    // Shows the configuration this component references in its own
                                    // document before descending, so the nested walk reads that
                                    // document while that configuration is shown; the document
                                    // keeps this configuration afterwards.
                                    swRefModel.ShowConfiguration2(refConfigName);

                                    // 下層ツリーへ
                                    SWNETAPI.AssemblyDoc swRefAssembly = swRefModel as SWNETAPI.AssemblyDoc;
                                    // Recurses one level deeper with this entry's path as prefix,
                                    // so its descendants are added right after it.
                                    func_GetComponents_fmt(swRefAssembly, allComps, level + 1, pPath, ref cmpList);
                                }
                            }
                            swRefModel = null;
                            refComp = null;
                        }
                        swFm = (SWNETAPI.Feature)swFm.GetNextFeature();
                    }
                    swFm = null;
                }
            }
            catch
            {
                // Any failure at any depth empties the whole list, so callers see no components
                // rather than a partial tree. A nested level passes the failure up, so the outer
                // levels stop adding entries too.
                cmpList.Clear();
                if (level > 1)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// コンポーネント表示確認
        /// </summary>
        public void func_InitComponentDispAll()
        {
            // First pass restores every entry whose current hidden state differs from its recorded
            // one. An entry whose component was not found by name is skipped here and below.
            List<SWNETAPI.Component2> visComps = new List<SWNETAPI.Component2>();
            List<SWNETAPI.Component2> hidComps = new List<SWNETAPI.Component2>();
            foreach (Cls_CompData comp in this.allCompList)
            {
                // E.g. an entry recorded as visible that is now hidden goes to the show batch.
                if (comp.comp != null && comp.comp.IsHidden(false) != comp.hidden)
                {
                    if (!comp.hidden)
                    {
                        visComps.Add(comp.comp);
                    }
                    else
                    {
                        hidComps.Add(comp.comp);
                    }
                }
            }
            this.func_SetVisibleComponents(visComps, hidComps);
            visComps.Clear();
            hidComps.Clear();

            // アセンブリ表示チェック
            foreach (Cls_CompData comp in this.allCompList)
            {
                // Runs after the first batch is applied: re-reads the current hidden state of
                // entries whose GetChildren() result is not null and queues again any that still
                // differ from the recorded state.
                if (comp.comp != null && comp.comp.GetChildren() != null && comp.comp.IsHidden(false) != comp.hidden)
                {
                    if (!comp.hidden)
                    {
                        visComps.Add(comp.comp);
                    }
                    else
                    {
                        hidComps.Add(comp.comp);
                    }
                }
            }
            this.func_SetVisibleComponents(visComps, hidComps);
        }

        /// <summary>
        /// 工程順番号以外をを非表示
        /// </summary>
        /// <param name="swTopModel">TOPアセンブリ</param>
        /// <param name="procNo">工程順番号</param>
        public void func_SetComponentDisp(SWNETAPI.ModelDoc2 swTopModel, int procNo)
        {
            bool dispFlg = false;
            bool hidFlg = false;
            List<SWNETAPI.Component2> visComps = new List<SWNETAPI.Component2>();
            List<SWNETAPI.Component2> hidComps = new List<SWNETAPI.Component2>();
            foreach (Cls_CompData comp in this.allCompList)
            {
                // 名前で構成部品が見つからなかった項目は表示を変えない
                if (comp.comp == null)
                {
                    continue;
                }
                // 表示対象か
                if (comp.procNo != -1 && comp.procNo <= procNo)
                {
                    dispFlg = true;
                }
                else
                {
                    dispFlg = false;
                }

                // 非表示状態か
                hidFlg = comp.comp.IsHidden(false);

                // 表示状態制御が必要かを保存
                if (dispFlg == hidFlg)
                {
                    // 表示対象
                    if (dispFlg)
                    {
                        visComps.Add(comp.comp);
                    }
                    // 非表示対象
                    else
                    {
                        hidComps.Add(comp.comp);
                    }
                }
            }
            // 一括表示非表示
            this.func_SetVisibleComponents(visComps, hidComps);
        }

        /// <summary>
        /// コンポーネントの表示非表示を設定
        /// </summary>
        /// <param name="visComps">表示コンポーネント一覧</param>
        /// <param name="hidComps">非表示コンポーネント一覧</param>
        /// <returns>true=正常, false=異常</returns>
        public Boolean func_SetVisibleComponents(List<SWNETAPI.Component2> visComps, List<SWNETAPI.Component2> hidComps)
        {
            try
            {
                SWNETAPI.SelectionMgr swSelMgr = swTopModel.SelectionManager;
                SWNETAPI.SelectData swSelData = null;

                List<SWNETAPI.Component2>[] compList = new List<SWNETAPI.Component2>[2] { visComps, hidComps };

                // visComps, hidCompsそれぞれに対して一括処理
                for (int i = 0; i < 2; i++)
                {
                    // Show and hide act on the top document's current selection, so each non-empty
                    // batch clears the selection, selects its components, then issues the command;
                    // the show batch runs before the hide batch, and an empty batch issues no
                    // command.
                    if (compList[i].Count > 0)
                    {
                        // 選択解除
                        swTopModel.ClearSelection2(true);

                        swSelData = swSelMgr.CreateSelectData();
                        foreach (SWNETAPI.Component2 swCmp in compList[i])
                        {
                            // 選択リストへ
                            swSelMgr.AddSelectionListObject(swCmp, swSelData);
                        }

                        // 表示、または非表示
                        if (i == 0)
                        {
                            swTopModel.ShowComponent2();
                        }
                        else
                        {
                            swTopModel.HideComponent2();
                        }
                    }
                }

                // Leaves nothing selected afterwards.
                swTopModel.ClearSelection2(true);

            }
            catch (Exception)
            {
                // Any exception stops the remaining batches and returns false; a batch already
                // applied is not undone.
                return false;
            }

            return true;
        }

    }
}
