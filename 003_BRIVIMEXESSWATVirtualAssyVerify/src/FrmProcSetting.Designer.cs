namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify {
    partial class FrmProcSetting {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProcSetting));
            this.lbl_ProcInfo = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_DispSelect = new System.Windows.Forms.Button();
            this.btn_selClear = new System.Windows.Forms.Button();
            this.tgv_CompTree = new AdvancedDataGridView.TreeGridView();
            this.Col_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Disp = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Col_CmpTree = new AdvancedDataGridView.TreeGridColumn();
            this.Col_ProcNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tgv_CompTree)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_ProcInfo
            // 
            resources.ApplyResources(this.lbl_ProcInfo, "lbl_ProcInfo");
            this.lbl_ProcInfo.Name = "lbl_ProcInfo";
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_DispSelect
            // 
            resources.ApplyResources(this.btn_DispSelect, "btn_DispSelect");
            this.btn_DispSelect.Name = "btn_DispSelect";
            this.btn_DispSelect.UseVisualStyleBackColor = true;
            this.btn_DispSelect.Click += new System.EventHandler(this.btn_DispSelect_Click);
            // 
            // btn_selClear
            // 
            resources.ApplyResources(this.btn_selClear, "btn_selClear");
            this.btn_selClear.Name = "btn_selClear";
            this.btn_selClear.UseVisualStyleBackColor = true;
            this.btn_selClear.Click += new System.EventHandler(this.btn_selClear_Click);
            // 
            // tgv_CompTree
            // 
            resources.ApplyResources(this.tgv_CompTree, "tgv_CompTree");
            this.tgv_CompTree.AllowUserToAddRows = false;
            this.tgv_CompTree.AllowUserToDeleteRows = false;
            this.tgv_CompTree.AllowUserToResizeRows = false;
            this.tgv_CompTree.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_No,
            this.Col_Disp,
            this.Col_CmpTree,
            this.Col_ProcNo});
            this.tgv_CompTree.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.tgv_CompTree.ImageList = null;
            this.tgv_CompTree.MultiSelect = false;
            this.tgv_CompTree.Name = "tgv_CompTree";
            this.tgv_CompTree.RowHeadersVisible = false;
            this.tgv_CompTree.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tgv_CompTree.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tgv_CompTree_CellClick);
            // 
            // Col_No
            // 
            resources.ApplyResources(this.Col_No, "Col_No");
            this.Col_No.Name = "Col_No";
            this.Col_No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_Disp
            // 
            this.Col_Disp.FillWeight = 60;
            resources.ApplyResources(this.Col_Disp, "Col_Disp");
            this.Col_Disp.Name = "Col_Disp";
            this.Col_Disp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Col_CmpTree
            // 
            this.Col_CmpTree.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Col_CmpTree.DefaultNodeImage = null;
            resources.ApplyResources(this.Col_CmpTree, "Col_CmpTree");
            this.Col_CmpTree.Name = "Col_CmpTree";
            this.Col_CmpTree.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_ProcNo
            // 
            this.Col_ProcNo.FillWeight = 70;
            resources.ApplyResources(this.Col_ProcNo, "Col_ProcNo");
            this.Col_ProcNo.Name = "Col_ProcNo";
            this.Col_ProcNo.ReadOnly = true;
            this.Col_ProcNo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_ProcNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // FrmProcSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btn_selClear);
            this.Controls.Add(this.btn_DispSelect);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.lbl_ProcInfo);
            this.Controls.Add(this.tgv_CompTree);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProcSetting";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmProcSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tgv_CompTree)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AdvancedDataGridView.TreeGridView tgv_CompTree;
        private System.Windows.Forms.Label lbl_ProcInfo;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_DispSelect;

        private System.Windows.Forms.DataGridViewTextBoxColumn Col_No;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Col_Disp;
        private AdvancedDataGridView.TreeGridColumn Col_CmpTree;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ProcNo;
        private System.Windows.Forms.Button btn_selClear;
    }
}
