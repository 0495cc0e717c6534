/*
 * Lets the user choose which assembly components belong to one process step, showing the assembly
 * as a check-box tree and keeping component visibility in the CAD view in step with the checks. On
 * load, the flat, level-ordered allData list is built into a tree whose rows are also kept in
 * treeData, so treeData[k] pairs with allData[k-1] and the top assembly sits at treeData[0].
 * Clicking a row shows that branch for inspection. Clicking the check column toggles the check
 * through the node's children and ancestors. A separate part-picking form can add checks through
 * func_CompleteCallBack. OK writes the checks back as procNo values, and both OK and Cancel close
 * this form and show the parent again.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify {
    public partial class FrmProcSetting : Form {
        /// <summary>
        /// Form shown again when OK or Cancel closes this one.
        /// </summary>
        FrmAssyVerify parentFrm = null;
        /// <summary>
        /// Flat component list in tree order, with a level and a procNo per entry; OK updates the
        /// procNo of these entries.
        /// </summary>
        List<Cls_AssyVerifyData.Cls_CompData> allData = null;

        /// <summary>
        /// Top-level assembly component; the rows beneath it come from allData, not from this
        /// object.
        /// </summary>
        Component2 swTopComp = null;
        ModelDoc2 swTopModel = null;

        /// <summary>
        /// Process number being edited: entries with a lower procNo are locked, and entries with a
        /// higher procNo or -1 start unchecked.
        /// </summary>
        int setProcNo = 0;
        /// <summary>
        /// Running counter stored in each new node's No cell, so a node's No value equals its
        /// position in treeData.
        /// </summary>
        int listCount = 0;
        /// <summary>
        /// No value of the row whose branch is being inspected; each click compares against it to
        /// tell whether the user moved to another row.
        /// </summary>
        int lastSelectRow = 0;
        /// <summary>
        /// Node whose branch the last row click made visible; that branch is put back to its check
        /// states before another branch is shown.
        /// </summary>
        AdvancedDataGridView.TreeGridNode prevSelNode = null;
        Cls_AssyVerifyData util = null;
        /// <summary>
        /// Every node in creation order; index 0 is the top assembly and index k (k &gt;= 1) pairs
        /// with allData[k-1].
        /// </summary>
        List<AdvancedDataGridView.TreeGridNode> treeData = new List<AdvancedDataGridView.TreeGridNode>();

        /// <summary>
        /// Column positions; they follow the order in which InitializeComponent adds the grid
        /// columns.
        /// </summary>
        const int D_IDX_NO = 0;
        const int D_IDX_DISP = 1;
        const int D_IDX_NAME = 2;
        const int D_IDX_PRNO = 3;

        /// <summary>
        /// Converts an allData index to its treeData index by skipping the top node, e.g.
        /// allData[0] is treeData[1].
        /// </summary>
        private int func_DataToTreeIdx(int idx) {
            return (idx + 1 ); 
        }
        private int func_TreeToDataIdx(int idx) {
            return (idx - 1 ); 
        }

        /// <summary>
        /// 画面を開く
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="topCmp"></param>
        /// <param name="procNo"></param>
        /// <param name="title"></param>
        /// <param name="datas"></param>
        public FrmProcSetting(FrmAssyVerify parent, Component2 topCmp, int procNo, string title, ref List<Cls_AssyVerifyData.Cls_CompData> datas) {
            InitializeComponent();
            parentFrm = parent;
            swTopComp = topCmp;
            // Model of the top component; util uses it to apply visibility changes.
            swTopModel = (ModelDoc2)swTopComp.GetModelDoc2();
            allData = datas;
            setProcNo = procNo;
            // The label reads like "3:title" when procNo is 3.
            lbl_ProcInfo.Text = procNo.ToString() + ":" + title;
            util = new Cls_AssyVerifyData(swTopModel);
        }

        //----------------------------------
        //  状態制御
        //----------------------------------
        private void FrmProcSetting_Load(object sender, EventArgs e) {
            // The tree must exist before func_setDispState, which walks treeData to show or hide
            // each component so it matches its initial check.
            func_SetTreeAllComponent(swTopComp);
            func_setDispState();
        }
        private void tgv_CompTree_CellClick(object sender, DataGridViewCellEventArgs e) {
            // ヘッダー行のクリックは対象外
            if (e.RowIndex < 0) { return; }

            // 行情報
            AdvancedDataGridView.TreeGridNode node = tgv_CompTree.GetNodeForRow(e.RowIndex);
            // The No cell equals the treeData index, so it identifies the row no matter how the
            // tree is expanded or collapsed.
            int rowNo = int.Parse(node.Cells[D_IDX_NO].Value.ToString());

            // ツリーノード変更時
            if (rowNo != lastSelectRow){
                // 前回のノードをデフォに戻す
                if (prevSelNode != null) {
                    // Puts the previously inspected branch back to what its checks say before a
                    // new branch is shown.
                    func_ReflectDispStateAllNodes(prevSelNode, true, true);
                    lastSelectRow = rowNo;
                }
                prevSelNode = node;

                // 表示ON列以外がクリックされ、取り扱い可能な場合
                // 表示切替にはしない
                if ((e.ColumnIndex != D_IDX_DISP)
                    && (node.ReadOnly == false)
                    ) {
                    // With orgFlg false and check true, the clicked node, its editable descendants
                    // and its ancestors are forced visible regardless of their checks, so the user
                    // can see that branch.
                    func_ReflectDispStateAllNodes(node, false, true);
                }
            }

            // 表示ON列がクリックされ、取り扱い可能な場合
            if ((e.ColumnIndex == D_IDX_DISP)
                && (node.ReadOnly == false)
                ) 
            {
                // Toggles the check. func_ReflectCheckAllNodes pushes the new value to editable
                // children and, when it is turned on, to ancestors; visibility is then resynced
                // from the checks.
                bool flg = (bool)node.Cells[D_IDX_DISP].Value;
                flg = (flg) ? false : true;
                func_ReflectCheckAllNodes(node, flg);
                func_ReflectDispStateAllNodes(node, true, true);
            }

        }

        //----------------------------------
        //  ボタン
        //----------------------------------
        private void btn_OK_Click(object sender, EventArgs e) {
            // The loop starts at 1 to skip the top node, since treeData[i] pairs with
            // allData[i-1].
            Cls_AssyVerifyData.Cls_CompData data = null;
            for (int i = 1; i < treeData.Count; i++) {
                data = allData[i - 1];
                // An unassigned or later-step entry is claimed for this step if checked. An entry
                // of this step is released to -1 if unchecked. Earlier-step entries are left
                // alone. For example, with setProcNo 3, a checked entry at 5 becomes 3.
                if( (data.procNo == -1) || (data.procNo > setProcNo)){
                    // 表示ONであれば登録
                    if( (bool)treeData[i].Cells[D_IDX_DISP].Value == true){
                        data.procNo = setProcNo;
                    }
                }
                else if (data.procNo == setProcNo) {
                    // 表示OFFであれば削除
                    if ((bool)treeData[i].Cells[D_IDX_DISP].Value == false) {
                        data.procNo = -1;
                    }
                }
            }
            // Cancel closes the form the same way but changes no procNo values.
            Close();
            parentFrm.Show();
        }
        private void btn_Cancel_Click(object sender, EventArgs e) {
            Close();
            parentFrm.Show();
        }
        private void btn_DispSelect_Click(object sender, EventArgs e) {
            // Ends any row inspection first, so the inversion below starts from the check states.
            tgv_CompTree.ClearSelection();
            if (prevSelNode != null) {
                func_ReflectDispStateAllNodes(prevSelNode, true, true);
                lastSelectRow = 0;
                prevSelNode = null;
            }

            // 全ノードの表示状態を反転
            func_ReverseDispStateAllNodes();

            // This form is hidden rather than closed; FrmSelectPart shows it again and calls
            // func_CompleteCallBack with the parts the user hid.
            this.Hide();
            AssemblyDoc swAsm = (AssemblyDoc)swTopComp.GetModelDoc2();
            FrmSelectPart frm = new FrmSelectPart(this, swAsm);
            frm.Show();
        }
        /// <summary>
        /// 表示制御画面からのコールバック
        /// </summary>
        public void func_CompleteCallBack(List<Component2> comps) {
            // Each picked component is matched to allData by Name2. The node of the first match is
            // checked along with its editable children and its ancestors.
            string name = "";
            foreach (Component2 comp in comps) {
                name = comp.Name2;
                for (int i = 0; i < allData.Count; i++) {
                    // treeDataとallDataは同順
                    if (allData[i].comp.Name2 == name) {
                        AdvancedDataGridView.TreeGridNode node = treeData[func_DataToTreeIdx(i)];
                        func_ReflectCheckAllNodes(node, true);
                        break;
                    }
                }
            }
            // Resyncs visibility from the checks, so the picked parts, now checked but hidden, are
            // shown again and unchecked parts are hidden.
            func_setDispState();
        }
        private void btn_selClear_Click(object sender, EventArgs e) {
            tgv_CompTree.ClearSelection();
            if (prevSelNode != null) {
                func_ReflectDispStateAllNodes(prevSelNode, true, true);
                prevSelNode = null;
                // -1 never matches a No value, so the next click on any row, including the top
                // row, counts as a change of row.
                lastSelectRow = -1;
            }
        }

        //----------------------------------
        //  処理
        //----------------------------------
        private void func_SetTreeAllComponent(Component2 swTopComp) {
            // 最上位アセンブリ
            AdvancedDataGridView.TreeGridNode topNode = func_AddTreeData(swTopComp, null, "");
            // Entries of level 1 hang directly under the top node.
            int baseLevel = 1;

            // 子階層を設定
            func_AddTreeItemChildComponet(0, baseLevel , topNode);

            topNode.Expand();
            tgv_CompTree.ClearSelection();
        }
        /// <summary>
        /// Creates a row under parent, or a root row when parent is null, stamps it with the next
        /// No value and appends it to treeData. Every row starts checked;
        /// func_AddTreeItemChildComponet then unchecks or locks it.
        /// </summary>
        private AdvancedDataGridView.TreeGridNode func_AddTreeData(Component2 comp, AdvancedDataGridView.TreeGridNode parent, string procNo) {
            AdvancedDataGridView.TreeGridNode node = null;

            // ツリーノード生成
            if (parent == null) {
                node = new AdvancedDataGridView.TreeGridNode();
                node.CreateCells(tgv_CompTree);
                tgv_CompTree.Nodes.Add(node);
                node.Cells[D_IDX_NO].Value = listCount.ToString();
                node.Cells[D_IDX_DISP].Value = true;
                node.Cells[D_IDX_NAME].Value = comp.Name2;
                node.Cells[D_IDX_PRNO].Value = procNo;
            }
            else {
                // Child rows show a shortened name from func_PathToDispName, while the root row
                // keeps its full Name2.
                string treeName = func_PathToDispName(comp.Name2);
                node = new AdvancedDataGridView.TreeGridNode();
                node.CreateCells(tgv_CompTree);
                parent.Nodes.Add(node);
                node.Cells[D_IDX_NO].Value = listCount.ToString();
                node.Cells[D_IDX_DISP].Value = true;
                node.Cells[D_IDX_NAME].Value = treeName;
                node.Cells[D_IDX_PRNO].Value = procNo;
            }
            listCount++;
            treeData.Add(node);    // 各コンポーネントインスタンスデータ、Treeとallはほぼ同順

            return node;
        }
        /// <summary>
        /// Takes the text after the last '/' and turns a trailing "-n" into "&lt;n&gt;", e.g.
        /// "SubA-1/Bolt-2" becomes "Bolt&lt;2&gt;". A name with no '-' after its first character is
        /// returned unchanged.
        /// </summary>
        private string func_PathToDispName(string path) {
            string[] splitData = path.Split('/');
            string dispName = splitData[splitData.Length - 1];         //ファイル名に"-n"が含まれているので
            int idx = dispName.LastIndexOf('-');
            if (idx > 0) {
                string level = dispName.Substring(idx + 1);
                dispName = dispName.Substring(0, idx);
                dispName = dispName + "<" + level + ">";
            }
            return dispName;
        }
        /// <summary>
        /// Walks allData from idx and adds entries of prevLevel under parentNode. A deeper entry
        /// starts a recursive call under the node added last; a shallower entry ends this call,
        /// which returns i-1 so the caller's loop increment lands back on that entry. With levels
        /// 1,2,2,1 from idx 0: entry 0 goes under the top node, a level-2 call adds entries 1 and 2
        /// under it and returns 2, then entry 3 goes under the top node.
        /// </summary>
        private int func_AddTreeItemChildComponet(int idx, int prevLevel, AdvancedDataGridView.TreeGridNode parentNode) {
            AdvancedDataGridView.TreeGridNode selfNode = parentNode;

            for (int i = idx; i < allData.Count; i++) {
                if (allData[i].level == prevLevel) {

                    // Empty text when the entry is unassigned (-1).
                    string procNo = (allData[i].procNo == -1) ? "" : allData[i].procNo.ToString();
                    selfNode = func_AddTreeData(allData[i].comp, parentNode, procNo);

                    // 未登録、または後の手順に登録済みの場合
                    if (allData[i].procNo == -1 || allData[i].procNo > setProcNo) {
                        // 非表示ノードは変更可能
                        selfNode.Cells[D_IDX_DISP].Value = false;
                    }
                    else if (allData[i].procNo < setProcNo) {
                        // 他手順登録済みは操作不能
                        selfNode.ReadOnly = true;
                        // Earlier-step rows stay checked but locked. The gray marks them, and
                        // ReadOnly makes row clicks and the check-propagation routines skip them.
                        selfNode.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                    }

                }
                else if (allData[i].level > prevLevel) {
                    // The returned index is the last entry the deeper call handled, so this loop
                    // resumes right after it.
                    i = func_AddTreeItemChildComponet(i, allData[i].level, selfNode);
                }
                else {
                    return i - 1;
                }
            }
            // End of list reached; this value also stops the loop of every calling level.
            return allData.Count;
        }

        //----------------------------------
        //  表示設定に関する処理
        //----------------------------------
        /// <summary>
        /// ツリー上の表示状態と実際の表示状態を合わせる
        /// </summary>
        private void func_setDispState() {
            // Collects the mismatched components of all rows below the top node and applies them
            // through util in a single call.
            List<Component2> visComp = new List<Component2>();
            List<Component2> hidComp = new List<Component2>();

            for (int i = 1; i < treeData.Count; i++) {
                func_setDispState(treeData[i], true, true, ref visComp, ref hidComp);
            }

            util.func_SetVisibleComponents(visComp, hidComp);
        }
        /// <summary>
        /// ノードと図形の表示状態を比較して実際の表示状態を合わせる
        /// </summary>
        private void func_setDispState(AdvancedDataGridView.TreeGridNode selfNode, bool orgFlg, bool check,
                                            ref List<Component2> visComp, ref List<Component2> hidComp) {

            // 最上位の場合送る
            int idx = int.Parse(selfNode.Cells[D_IDX_NO].Value.ToString());
            // The top row has no allData entry.
            if (idx == 0) { return; }

            // 表示状態を保持している場合は現状のノードの状態を取得する
            if (orgFlg) { check = (bool)(treeData[idx].Cells[D_IDX_DISP].Value); }

            Cls_AssyVerifyData.Cls_CompData data = allData[idx - 1];
            // IsHidden(false) is true when the component is currently hidden.
            bool dispState = data.comp.IsHidden(false);

            // ノードのチェック状態と表示状態が異なる場合
            if (check == dispState) {
                // check equal to the hidden flag means the two disagree: a checked but hidden
                // component goes to visComp, and an unchecked but visible one goes to hidComp.
                // Components that already match are left out.
                if (check) {
                    visComp.Add(data.comp);
                }
                else {
                    hidComp.Add(data.comp);
                }
            }
        }
        /// <summary>
        /// 自ノード・親ノード・子ノードのチェック状態を反映させ、実際の表示状態を合わせる
        /// </summary>
        private void func_ReflectDispStateAllNodes(AdvancedDataGridView.TreeGridNode selfNode, bool orgFlg, bool check) {

            // Gathers the changes for the node, its descendants and its ancestors, then applies
            // them in one util call.
            List<Component2> visComp = new List<Component2>();
            List<Component2> hidComp = new List<Component2>();
            func_setDispState(selfNode, orgFlg, check, ref visComp, ref hidComp);   // 自ノード

            // 子ノードがある場合
            if (selfNode.Nodes.Count > 0) {
                func_ReflectDispStateAllChild(selfNode, orgFlg, check, ref visComp, ref hidComp);
            }

            // 親ノード
            func_ReflectDispStateAllParent(selfNode, orgFlg, check, ref visComp, ref hidComp);

            util.func_SetVisibleComponents(visComp, hidComp);
        }
        /// <summary>
        /// 子ノードの状態を別ノードに反映させ、実際の表示状態を合わせる
        /// </summary>
        private void func_ReflectDispStateAllChild(AdvancedDataGridView.TreeGridNode selfNode, bool orgFlg, bool check, 
                                                    ref List<Component2> visComp, ref List<Component2> hidComp) {
            foreach (AdvancedDataGridView.TreeGridNode node in selfNode.Nodes) {
                // Locked descendants are not changed, but their own descendants are still visited.
                if (node.ReadOnly == false) {
                    func_setDispState(node, orgFlg, check, ref visComp, ref hidComp);
                }
                if (node.Nodes.Count > 0) {
                    func_ReflectDispStateAllChild(node, orgFlg, check, ref visComp, ref hidComp);
                }
            }
        }
        /// <summary>
        /// 親ノードの状態を別ノードに反映させ、実際の表示状態を合わせる
        /// </summary>
        private void func_ReflectDispStateAllParent(AdvancedDataGridView.TreeGridNode selfNode, bool orgFlg, bool check,
                                                        ref List<Component2> visComp, ref List<Component2> hidComp) {
            // ツリーの最上部でない場合
            if (selfNode.RowIndex > 0) {
                // RowIndex 0 is the top row, so the walk stops there. Locked ancestors are
                // included, while func_setDispState ignores the top node.
                AdvancedDataGridView.TreeGridNode node = selfNode.Parent;
                if (node != null) {
                    func_setDispState(node, orgFlg, check, ref visComp, ref hidComp);
                    func_ReflectDispStateAllParent(node, orgFlg, check, ref visComp, ref hidComp);
                }
            }
        }

        //----------------------------------
        //  チェック制御
        //----------------------------------
        /// <summary>
        /// ノードのチェック状態を変更する
        /// </summary>
        private void func_setDispCheck(AdvancedDataGridView.TreeGridNode selfNode, bool check) {
            selfNode.Cells[D_IDX_DISP].Value = check;
        }
        /// <summary>
        /// 自ノード・親ノード・子ノードをチェック
        /// </summary>
        private void func_ReflectCheckAllNodes(AdvancedDataGridView.TreeGridNode selfNode, bool check) {
            func_setDispCheck(selfNode, check);   // 自ノード

            // 子ノードがある場合
            if (selfNode.Nodes.Count > 0) {
                func_ReflectCheckAllChild(selfNode, check);
            }

            // 親ノード
            if( check){
                // Ancestors are only ever checked, never unchecked, so turning a part off leaves
                // its assembly checked.
                func_ReflectCheckAllParent(selfNode, check);
            }
        }
        /// <summary>
        /// 子ノードをチェック
        /// </summary>
        private void func_ReflectCheckAllChild(AdvancedDataGridView.TreeGridNode selfNode, bool check) {
            foreach (AdvancedDataGridView.TreeGridNode node in selfNode.Nodes) {
                if (node.ReadOnly == false) {
                    func_setDispCheck(node, check);
                }
                if (node.Nodes.Count > 0) {
                    func_ReflectCheckAllChild(node, check);
                }
            }
        }
        /// <summary>
        /// 親ノードをチェック
        /// </summary>
        private void func_ReflectCheckAllParent(AdvancedDataGridView.TreeGridNode selfNode, bool check) {
            // Climbs until it reaches No 0, checking each editable ancestor that differs. The top
            // row is also checked, although OK's loop never reads it.
            int idx = int.Parse(selfNode.Cells[D_IDX_NO].Value.ToString());

            // ツリーの最上部
            if (idx == 0) {
                if (check) {
                    func_setDispCheck(selfNode, check);
                }
                return;
            }

            AdvancedDataGridView.TreeGridNode node = selfNode.Parent;
            if (node != null) {
                // 変更不能状態でなく、表示状態が異なる場合
                if ((node.ReadOnly == false) && ((bool)node.Cells[D_IDX_DISP].Value != check)) {
                    func_setDispCheck(node, check);
                }
                func_ReflectCheckAllParent(node, check);
            }
        }


        //----------------------------------
        //  反転に関する処理
        //----------------------------------
        /// <summary>
        /// ノードのチェック状態を反転させる
        /// </summary>
        private void func_ReverseDispStateAllNodes() {
            // Inverts what is on screen rather than the checks: checked parts are hidden,
            // unchecked parts are shown, and assembly rows are shown so their contents can appear.
            // The check cells themselves are not changed.
            List<Component2> visComp = new List<Component2>();
            List<Component2> hidComp = new List<Component2>();
            AdvancedDataGridView.TreeGridNode node = treeData[0];
            // 子ノードがある場合
            if (node.Nodes.Count > 0) {
                func_ReverseDispStateAllChild(node, ref visComp, ref hidComp);
            }

            // 親ノード
            func_ReverseDispStateAllParent(node, ref visComp, ref hidComp);

            util.func_SetVisibleComponents(visComp, hidComp);
        }
        private void func_ReverseDispStateAllChild(AdvancedDataGridView.TreeGridNode selfNode,
                                                    ref List<Component2> visComp, ref List<Component2> hidComp) {
            bool flg = false;
            foreach (AdvancedDataGridView.TreeGridNode node in selfNode.Nodes) {
                // アセンブリ・サブアセンブリの場合は子のチェックに合わせる
                if( node.Nodes.Count >0){
                    // Assembly rows are forced visible so the parts inside them can show.
                    func_setDispState(node, false, true, ref visComp, ref hidComp);
                    func_ReverseDispStateAllChild(node, ref visComp, ref hidComp);
                }
                // パーツの場合
                else {
                    // A part is shown when unchecked and hidden when checked, including locked
                    // parts.
                    flg = ((bool)node.Cells[D_IDX_DISP].Value ) ? false : true;
                    func_setDispState(node, false, flg, ref visComp, ref hidComp);
                }
            }
        }
        private void func_ReverseDispStateAllParent(AdvancedDataGridView.TreeGridNode selfNode, ref List<Component2> visComp, ref List<Component2> hidComp) {
            // ツリーの最上部でない場合
            if (selfNode.RowIndex > 0) {
                AdvancedDataGridView.TreeGridNode node = selfNode.Parent;
                if (node != null) {
                    func_setDispState(node, false, true, ref visComp, ref hidComp);
                    func_ReverseDispStateAllParent(node, ref visComp, ref hidComp);
                }
            }
        }
    }
}
