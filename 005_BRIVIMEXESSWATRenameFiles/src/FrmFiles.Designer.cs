namespace BRIVIMEX.ES.SWAT.RenameFiles
{
    partial class FrmFiles
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFiles));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.clmPartNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFilePathDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFileNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmNewFileNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ClmInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tRFListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsRFBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsRF = new DsRF();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSaveClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTargetPath = new System.Windows.Forms.Label();
            this.btnSetTarget = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tRFListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRFBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRF)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvList, "dgvList");
            this.dgvList.AutoGenerateColumns = false;
            this.dgvList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmPartNameDataGridViewTextBoxColumn,
            this.clmFilePathDataGridViewTextBoxColumn,
            this.clmFileNameDataGridViewTextBoxColumn,
            this.clmNewFileNameDataGridViewTextBoxColumn,
            this.ClmInfo});
            this.dgvList.DataSource = this.tRFListBindingSource;
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 21;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvList.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellEnter);
            this.dgvList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvList_CellFormatting);
            this.dgvList.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellLeave);
            this.dgvList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellValueChanged);
            // 
            // clmPartNameDataGridViewTextBoxColumn
            // 
            this.clmPartNameDataGridViewTextBoxColumn.DataPropertyName = "ClmPartName";
            resources.ApplyResources(this.clmPartNameDataGridViewTextBoxColumn, "clmPartNameDataGridViewTextBoxColumn");
            this.clmPartNameDataGridViewTextBoxColumn.Name = "clmPartNameDataGridViewTextBoxColumn";
            this.clmPartNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // clmFilePathDataGridViewTextBoxColumn
            // 
            this.clmFilePathDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmFilePathDataGridViewTextBoxColumn.DataPropertyName = "ClmFilePath";
            resources.ApplyResources(this.clmFilePathDataGridViewTextBoxColumn, "clmFilePathDataGridViewTextBoxColumn");
            this.clmFilePathDataGridViewTextBoxColumn.Name = "clmFilePathDataGridViewTextBoxColumn";
            this.clmFilePathDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // clmFileNameDataGridViewTextBoxColumn
            // 
            this.clmFileNameDataGridViewTextBoxColumn.DataPropertyName = "ClmFileName";
            resources.ApplyResources(this.clmFileNameDataGridViewTextBoxColumn, "clmFileNameDataGridViewTextBoxColumn");
            this.clmFileNameDataGridViewTextBoxColumn.Name = "clmFileNameDataGridViewTextBoxColumn";
            this.clmFileNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // clmNewFileNameDataGridViewTextBoxColumn
            // 
            this.clmNewFileNameDataGridViewTextBoxColumn.DataPropertyName = "ClmNewFileName";
            resources.ApplyResources(this.clmNewFileNameDataGridViewTextBoxColumn, "clmNewFileNameDataGridViewTextBoxColumn");
            this.clmNewFileNameDataGridViewTextBoxColumn.Name = "clmNewFileNameDataGridViewTextBoxColumn";
            // 編集可否はセルごとに CellFormatting で決める(Mono では列の ReadOnly をセルで解除できない)
            // 
            // ClmInfo
            // 
            this.ClmInfo.DataPropertyName = "ClmInfo";
            resources.ApplyResources(this.ClmInfo, "ClmInfo");
            this.ClmInfo.Name = "ClmInfo";
            // 
            // tRFListBindingSource
            // 
            this.tRFListBindingSource.DataMember = "TRFList";
            // Mono の BindingSource は BindingSource 経由の DataMember を解決しないため、データセットに直接つなぐ
            this.tRFListBindingSource.DataSource = this.dsRF;
            // 
            // dsRFBindingSource
            // 
            this.dsRFBindingSource.DataSource = this.dsRF;
            this.dsRFBindingSource.Position = 0;
            // 
            // dsRF
            // 
            this.dsRF.DataSetName = "DsRF";
            this.dsRF.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnRun
            // 
            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Name = "btnRun";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSaveClose
            // 
            resources.ApplyResources(this.btnSaveClose, "btnSaveClose");
            this.btnSaveClose.Name = "btnSaveClose";
            this.btnSaveClose.UseVisualStyleBackColor = true;
            this.btnSaveClose.Click += new System.EventHandler(this.btnSaveClose_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblTargetPath
            // 
            resources.ApplyResources(this.lblTargetPath, "lblTargetPath");
            this.lblTargetPath.Name = "lblTargetPath";
            // 
            // btnSetTarget
            // 
            resources.ApplyResources(this.btnSetTarget, "btnSetTarget");
            this.btnSetTarget.Name = "btnSetTarget";
            this.btnSetTarget.UseVisualStyleBackColor = true;
            this.btnSetTarget.Click += new System.EventHandler(this.btnSetTarget_Click);
            // 
            // btnCheck
            // 
            resources.ApplyResources(this.btnCheck, "btnCheck");
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // FrmFiles
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnSetTarget);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSaveClose);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.lblTargetPath);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFiles";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFiles_FormClosing);
            this.Load += new System.EventHandler(this.FrmFiles_Load);
            this.Shown += new System.EventHandler(this.FrmFiles_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tRFListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRFBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRF)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnSaveClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSetTarget;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.BindingSource tRFListBindingSource;
        private System.Windows.Forms.BindingSource dsRFBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmPartNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFilePathDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmFileNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNewFileNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClmInfo;
        internal System.Windows.Forms.Label lblTargetPath;
        internal DsRF dsRF;
        internal System.Windows.Forms.DataGridView dgvList;
    }
}
