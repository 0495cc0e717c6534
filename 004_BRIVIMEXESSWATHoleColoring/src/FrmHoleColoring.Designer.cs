namespace BRIVIMEX.ES.SWAT.HoleColoring
{
    partial class FrmHoleColoring
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHoleColoring));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.gbBoreDepth = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.numBoreDepth_e = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numBoreDepth_s = new System.Windows.Forms.NumericUpDown();
            this.cbBoreDepth = new System.Windows.Forms.CheckBox();
            this.gbBoreDia = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numBoreDia_e = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numBoreDia_s = new System.Windows.Forms.NumericUpDown();
            this.cbBoreDia = new System.Windows.Forms.CheckBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.gbDia = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numDia_e = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numDia_s = new System.Windows.Forms.NumericUpDown();
            this.cbDia = new System.Windows.Forms.CheckBox();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.dgvFilter = new System.Windows.Forms.DataGridView();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeidDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diasDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diaeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.boreDiasDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.boreDiaeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.boreDepthsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.boreDeptheDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tFILTERBindingSource = new System.Windows.Forms.BindingSource();
            this.dsHole = new BRIVIMEX.ES.SWAT.HoleColoring.DsHole();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnColor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.tTYPEBindingSource = new System.Windows.Forms.BindingSource();
            this.label1 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.dlgColor2 = new System.Windows.Forms.ColorDialog();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.gbBoreDepth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreDepth_e)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreDepth_s)).BeginInit();
            this.gbBoreDia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreDia_e)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreDia_s)).BeginInit();
            this.gbDia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDia_e)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDia_s)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tFILTERBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsHole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tTYPEBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblColor2);
            this.groupBox1.Controls.Add(this.gbBoreDepth);
            this.groupBox1.Controls.Add(this.gbBoreDia);
            this.groupBox1.Controls.Add(this.lblColor);
            this.groupBox1.Controls.Add(this.gbDia);
            this.groupBox1.Controls.Add(this.btnDown);
            this.groupBox1.Controls.Add(this.btnUp);
            this.groupBox1.Controls.Add(this.dgvFilter);
            this.groupBox1.Controls.Add(this.btnDel);
            this.groupBox1.Controls.Add(this.btnUpdate);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.btnColor);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.Name = "label10";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblColor2
            // 
            resources.ApplyResources(this.lblColor2, "lblColor2");
            this.lblColor2.Name = "lblColor2";
            // 
            // gbBoreDepth
            // 
            resources.ApplyResources(this.gbBoreDepth, "gbBoreDepth");
            this.gbBoreDepth.Controls.Add(this.label8);
            this.gbBoreDepth.Controls.Add(this.numBoreDepth_e);
            this.gbBoreDepth.Controls.Add(this.label9);
            this.gbBoreDepth.Controls.Add(this.numBoreDepth_s);
            this.gbBoreDepth.Controls.Add(this.cbBoreDepth);
            this.gbBoreDepth.Name = "gbBoreDepth";
            this.gbBoreDepth.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numBoreDepth_e
            // 
            this.numBoreDepth_e.DecimalPlaces = 3;
            this.numBoreDepth_e.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numBoreDepth_e, "numBoreDepth_e");
            this.numBoreDepth_e.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            196608});
            this.numBoreDepth_e.Name = "numBoreDepth_e";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numBoreDepth_s
            // 
            this.numBoreDepth_s.DecimalPlaces = 3;
            this.numBoreDepth_s.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numBoreDepth_s, "numBoreDepth_s");
            this.numBoreDepth_s.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            196608});
            this.numBoreDepth_s.Name = "numBoreDepth_s";
            // 
            // cbBoreDepth
            // 
            resources.ApplyResources(this.cbBoreDepth, "cbBoreDepth");
            this.cbBoreDepth.Name = "cbBoreDepth";
            this.cbBoreDepth.UseVisualStyleBackColor = true;
            this.cbBoreDepth.CheckedChanged += new System.EventHandler(this.cbBoreDepth_CheckedChanged);
            // 
            // gbBoreDia
            // 
            resources.ApplyResources(this.gbBoreDia, "gbBoreDia");
            this.gbBoreDia.Controls.Add(this.label6);
            this.gbBoreDia.Controls.Add(this.numBoreDia_e);
            this.gbBoreDia.Controls.Add(this.label7);
            this.gbBoreDia.Controls.Add(this.numBoreDia_s);
            this.gbBoreDia.Controls.Add(this.cbBoreDia);
            this.gbBoreDia.Name = "gbBoreDia";
            this.gbBoreDia.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numBoreDia_e
            // 
            this.numBoreDia_e.DecimalPlaces = 3;
            this.numBoreDia_e.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numBoreDia_e, "numBoreDia_e");
            this.numBoreDia_e.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            196608});
            this.numBoreDia_e.Name = "numBoreDia_e";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numBoreDia_s
            // 
            this.numBoreDia_s.DecimalPlaces = 3;
            this.numBoreDia_s.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numBoreDia_s, "numBoreDia_s");
            this.numBoreDia_s.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            196608});
            this.numBoreDia_s.Name = "numBoreDia_s";
            // 
            // cbBoreDia
            // 
            resources.ApplyResources(this.cbBoreDia, "cbBoreDia");
            this.cbBoreDia.Name = "cbBoreDia";
            this.cbBoreDia.UseVisualStyleBackColor = true;
            this.cbBoreDia.CheckedChanged += new System.EventHandler(this.cbBoreDia_CheckedChanged);
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColor.Name = "lblColor";
            // 
            // gbDia
            // 
            resources.ApplyResources(this.gbDia, "gbDia");
            this.gbDia.Controls.Add(this.label5);
            this.gbDia.Controls.Add(this.numDia_e);
            this.gbDia.Controls.Add(this.label3);
            this.gbDia.Controls.Add(this.numDia_s);
            this.gbDia.Controls.Add(this.cbDia);
            this.gbDia.Name = "gbDia";
            this.gbDia.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numDia_e
            // 
            this.numDia_e.DecimalPlaces = 3;
            this.numDia_e.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numDia_e, "numDia_e");
            this.numDia_e.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            196608});
            this.numDia_e.Name = "numDia_e";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numDia_s
            // 
            this.numDia_s.DecimalPlaces = 3;
            this.numDia_s.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.numDia_s, "numDia_s");
            this.numDia_s.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            196608});
            this.numDia_s.Name = "numDia_s";
            // 
            // cbDia
            // 
            resources.ApplyResources(this.cbDia, "cbDia");
            this.cbDia.Name = "cbDia";
            this.cbDia.UseVisualStyleBackColor = true;
            this.cbDia.CheckedChanged += new System.EventHandler(this.cbDia_CheckedChanged);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // dgvFilter
            // 
            this.dgvFilter.AllowUserToAddRows = false;
            this.dgvFilter.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvFilter, "dgvFilter");
            this.dgvFilter.AutoGenerateColumns = false;
            this.dgvFilter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.typeidDataGridViewTextBoxColumn,
            this.typeNameDataGridViewTextBoxColumn,
            this.diasDataGridViewTextBoxColumn,
            this.diaeDataGridViewTextBoxColumn,
            this.boreDiasDataGridViewTextBoxColumn,
            this.boreDiaeDataGridViewTextBoxColumn,
            this.boreDepthsDataGridViewTextBoxColumn,
            this.boreDeptheDataGridViewTextBoxColumn,
            this.colorDataGridViewTextBoxColumn});
            this.dgvFilter.DataSource = this.tFILTERBindingSource;
            this.dgvFilter.MultiSelect = false;
            this.dgvFilter.Name = "dgvFilter";
            this.dgvFilter.ReadOnly = true;
            this.dgvFilter.RowHeadersVisible = false;
            this.dgvFilter.RowTemplate.Height = 21;
            this.dgvFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFilter.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvFilter_CellFormatting);
            this.dgvFilter.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvFilter_CellPainting);
            this.dgvFilter.SelectionChanged += new System.EventHandler(this.dgvFilter_SelectionChanged);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "id";
            resources.ApplyResources(this.idDataGridViewTextBoxColumn, "idDataGridViewTextBoxColumn");
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            this.idDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // typeidDataGridViewTextBoxColumn
            // 
            this.typeidDataGridViewTextBoxColumn.DataPropertyName = "Type_id";
            resources.ApplyResources(this.typeidDataGridViewTextBoxColumn, "typeidDataGridViewTextBoxColumn");
            this.typeidDataGridViewTextBoxColumn.Name = "typeidDataGridViewTextBoxColumn";
            this.typeidDataGridViewTextBoxColumn.ReadOnly = true;
            this.typeidDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // typeNameDataGridViewTextBoxColumn
            // 
            this.typeNameDataGridViewTextBoxColumn.DataPropertyName = "Type_Name";
            resources.ApplyResources(this.typeNameDataGridViewTextBoxColumn, "typeNameDataGridViewTextBoxColumn");
            this.typeNameDataGridViewTextBoxColumn.Name = "typeNameDataGridViewTextBoxColumn";
            this.typeNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.typeNameDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.typeNameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // diasDataGridViewTextBoxColumn
            // 
            this.diasDataGridViewTextBoxColumn.DataPropertyName = "Dia_s";
            dataGridViewCellStyle27.Format = "0.000";
            this.diasDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle27;
            resources.ApplyResources(this.diasDataGridViewTextBoxColumn, "diasDataGridViewTextBoxColumn");
            this.diasDataGridViewTextBoxColumn.Name = "diasDataGridViewTextBoxColumn";
            this.diasDataGridViewTextBoxColumn.ReadOnly = true;
            this.diasDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.diasDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // diaeDataGridViewTextBoxColumn
            // 
            this.diaeDataGridViewTextBoxColumn.DataPropertyName = "Dia_e";
            dataGridViewCellStyle28.Format = "0.000";
            this.diaeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle28;
            this.diaeDataGridViewTextBoxColumn.Name = "diaeDataGridViewTextBoxColumn";
            this.diaeDataGridViewTextBoxColumn.ReadOnly = true;
            this.diaeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.diaeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this.diaeDataGridViewTextBoxColumn, "diaeDataGridViewTextBoxColumn");
            // 
            // boreDiasDataGridViewTextBoxColumn
            // 
            this.boreDiasDataGridViewTextBoxColumn.DataPropertyName = "BoreDia_s";
            dataGridViewCellStyle29.Format = "0.000";
            this.boreDiasDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle29;
            resources.ApplyResources(this.boreDiasDataGridViewTextBoxColumn, "boreDiasDataGridViewTextBoxColumn");
            this.boreDiasDataGridViewTextBoxColumn.Name = "boreDiasDataGridViewTextBoxColumn";
            this.boreDiasDataGridViewTextBoxColumn.ReadOnly = true;
            this.boreDiasDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.boreDiasDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // boreDiaeDataGridViewTextBoxColumn
            // 
            this.boreDiaeDataGridViewTextBoxColumn.DataPropertyName = "BoreDia_e";
            dataGridViewCellStyle30.Format = "0.000";
            this.boreDiaeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle30;
            this.boreDiaeDataGridViewTextBoxColumn.Name = "boreDiaeDataGridViewTextBoxColumn";
            this.boreDiaeDataGridViewTextBoxColumn.ReadOnly = true;
            this.boreDiaeDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.boreDiaeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this.boreDiaeDataGridViewTextBoxColumn, "boreDiaeDataGridViewTextBoxColumn");
            // 
            // boreDepthsDataGridViewTextBoxColumn
            // 
            this.boreDepthsDataGridViewTextBoxColumn.DataPropertyName = "BoreDepth_s";
            dataGridViewCellStyle31.Format = "0.000";
            this.boreDepthsDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle31;
            resources.ApplyResources(this.boreDepthsDataGridViewTextBoxColumn, "boreDepthsDataGridViewTextBoxColumn");
            this.boreDepthsDataGridViewTextBoxColumn.Name = "boreDepthsDataGridViewTextBoxColumn";
            this.boreDepthsDataGridViewTextBoxColumn.ReadOnly = true;
            this.boreDepthsDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.boreDepthsDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // boreDeptheDataGridViewTextBoxColumn
            // 
            this.boreDeptheDataGridViewTextBoxColumn.DataPropertyName = "BoreDepth_e";
            dataGridViewCellStyle32.Format = "0.000";
            this.boreDeptheDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle32;
            this.boreDeptheDataGridViewTextBoxColumn.Name = "boreDeptheDataGridViewTextBoxColumn";
            this.boreDeptheDataGridViewTextBoxColumn.ReadOnly = true;
            this.boreDeptheDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.boreDeptheDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this.boreDeptheDataGridViewTextBoxColumn, "boreDeptheDataGridViewTextBoxColumn");
            // 
            // colorDataGridViewTextBoxColumn
            // 
            this.colorDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colorDataGridViewTextBoxColumn.DataPropertyName = "Color";
            resources.ApplyResources(this.colorDataGridViewTextBoxColumn, "colorDataGridViewTextBoxColumn");
            this.colorDataGridViewTextBoxColumn.Name = "colorDataGridViewTextBoxColumn";
            this.colorDataGridViewTextBoxColumn.ReadOnly = true;
            this.colorDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tFILTERBindingSource
            // 
            this.tFILTERBindingSource.DataMember = "TFILTER";
            this.tFILTERBindingSource.DataSource = this.dsHole;
            // 
            // dsHole
            // 
            this.dsHole.DataSetName = "DsHole";
            this.dsHole.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnColor
            // 
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.Name = "btnColor";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cmbType
            // 
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.DataSource = this.tTYPEBindingSource;
            this.cmbType.DisplayMember = "Name";
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Name = "cmbType";
            this.cmbType.ValueMember = "id";
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // tTYPEBindingSource
            // 
            this.tTYPEBindingSource.DataMember = "TTYPE";
            this.tTYPEBindingSource.DataSource = this.dsHole;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmHoleColoring
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHoleColoring";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmHoleColoring_FormClosed);
            this.Load += new System.EventHandler(this.FrmHoleColoring_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbBoreDepth.ResumeLayout(false);
            this.gbBoreDepth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreDepth_e)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreDepth_s)).EndInit();
            this.gbBoreDia.ResumeLayout(false);
            this.gbBoreDia.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreDia_e)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBoreDia_s)).EndInit();
            this.gbDia.ResumeLayout(false);
            this.gbDia.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDia_e)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDia_s)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tFILTERBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsHole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tTYPEBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColorDialog dlgColor2;
        private System.Windows.Forms.DataGridView dgvFilter;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.GroupBox gbDia;
        private System.Windows.Forms.NumericUpDown numDia_s;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numDia_e;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbDia;
        private DsHole dsHole;
        private System.Windows.Forms.GroupBox gbBoreDepth;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numBoreDepth_e;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numBoreDepth_s;
        private System.Windows.Forms.CheckBox cbBoreDepth;
        private System.Windows.Forms.GroupBox gbBoreDia;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numBoreDia_e;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numBoreDia_s;
        private System.Windows.Forms.CheckBox cbBoreDia;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.BindingSource tFILTERBindingSource;
        private System.Windows.Forms.BindingSource tTYPEBindingSource;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeidDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn diasDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn diaeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn boreDiasDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn boreDiaeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn boreDepthsDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn boreDeptheDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colorDataGridViewTextBoxColumn;
    }
}
