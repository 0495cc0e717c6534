namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify
{
	partial class FrmAssyVerify
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAssyVerify));
			this.btn_ExecClear = new System.Windows.Forms.Button();
			this.grp_AssemProc = new System.Windows.Forms.GroupBox();
			this.btn_Delete = new System.Windows.Forms.Button();
			this.btn_Insert = new System.Windows.Forms.Button();
			this.btn_Add = new System.Windows.Forms.Button();
			this.dgv_ProcList = new System.Windows.Forms.DataGridView();
			this.Col_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Col_exec = new System.Windows.Forms.DataGridViewButtonColumn();
			this.Col_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Col_Setting = new System.Windows.Forms.DataGridViewButtonColumn();
			this.btn_Open = new System.Windows.Forms.Button();
			this.btn_Save = new System.Windows.Forms.Button();
			this.btn_Up = new System.Windows.Forms.Button();
			this.btn_Down = new System.Windows.Forms.Button();
			this.grp_PictOut = new System.Windows.Forms.GroupBox();
			this.cmb_Format = new System.Windows.Forms.ComboBox();
			this.lbl_Format = new System.Windows.Forms.Label();
			this.txt_OutPass = new System.Windows.Forms.TextBox();
			this.lbl_OutPass = new System.Windows.Forms.Label();
			this.btn_OutOne = new System.Windows.Forms.Button();
			this.btn_Reference = new System.Windows.Forms.Button();
			this.btn_OutAuto = new System.Windows.Forms.Button();
			this.btn_End = new System.Windows.Forms.Button();
			this.grp_AssemProc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_ProcList)).BeginInit();
			this.grp_PictOut.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_ExecClear
			// 
			resources.ApplyResources(this.btn_ExecClear, "btn_ExecClear");
			this.btn_ExecClear.Name = "btn_ExecClear";
			this.btn_ExecClear.UseVisualStyleBackColor = true;
			this.btn_ExecClear.Click += new System.EventHandler(this.btn_ExecClear_Click);
			// 
			// grp_AssemProc
			// 
			resources.ApplyResources(this.grp_AssemProc, "grp_AssemProc");
			this.grp_AssemProc.Controls.Add(this.btn_Delete);
			this.grp_AssemProc.Controls.Add(this.btn_Insert);
			this.grp_AssemProc.Controls.Add(this.btn_Add);
			this.grp_AssemProc.Name = "grp_AssemProc";
			this.grp_AssemProc.TabStop = false;
			// 
			// btn_Delete
			// 
			resources.ApplyResources(this.btn_Delete, "btn_Delete");
			this.btn_Delete.Name = "btn_Delete";
			this.btn_Delete.UseVisualStyleBackColor = true;
			this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
			// 
			// btn_Insert
			// 
			resources.ApplyResources(this.btn_Insert, "btn_Insert");
			this.btn_Insert.Name = "btn_Insert";
			this.btn_Insert.UseVisualStyleBackColor = true;
			this.btn_Insert.Click += new System.EventHandler(this.btn_Insert_Click);
			// 
			// btn_Add
			// 
			resources.ApplyResources(this.btn_Add, "btn_Add");
			this.btn_Add.Name = "btn_Add";
			this.btn_Add.UseVisualStyleBackColor = true;
			this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
			// 
			// dgv_ProcList
			// 
			resources.ApplyResources(this.dgv_ProcList, "dgv_ProcList");
			this.dgv_ProcList.AllowUserToAddRows = false;
			this.dgv_ProcList.AllowUserToDeleteRows = false;
			this.dgv_ProcList.AllowUserToResizeRows = false;
			this.dgv_ProcList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_ProcList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_No,
            this.Col_exec,
            this.Col_Name,
            this.Col_Setting});
			this.dgv_ProcList.MultiSelect = false;
			this.dgv_ProcList.Name = "dgv_ProcList";
			this.dgv_ProcList.RowHeadersVisible = false;
			this.dgv_ProcList.RowTemplate.Height = 21;
			this.dgv_ProcList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv_ProcList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ProcList_CellContentClick);
			// 
			// Col_No
			// 
			this.Col_No.FillWeight = 20F;
			resources.ApplyResources(this.Col_No, "Col_No");
			this.Col_No.Name = "Col_No";
			this.Col_No.ReadOnly = true;
			this.Col_No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Col_exec
			// 
			this.Col_exec.FillWeight = 90F;
			resources.ApplyResources(this.Col_exec, "Col_exec");
			this.Col_exec.Name = "Col_exec";
			this.Col_exec.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Col_exec.Text = "実行";
			// 
			// Col_Name
			// 
			this.Col_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.Col_Name, "Col_Name");
			this.Col_Name.Name = "Col_Name";
			this.Col_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Col_Setting
			// 
			this.Col_Setting.FillWeight = 90F;
			resources.ApplyResources(this.Col_Setting, "Col_Setting");
			this.Col_Setting.Name = "Col_Setting";
			this.Col_Setting.Text = "内容設定";
			// 
			// btn_Open
			// 
			resources.ApplyResources(this.btn_Open, "btn_Open");
			this.btn_Open.Name = "btn_Open";
			this.btn_Open.UseVisualStyleBackColor = true;
			this.btn_Open.Click += new System.EventHandler(this.btn_Open_Click);
			// 
			// btn_Save
			// 
			resources.ApplyResources(this.btn_Save, "btn_Save");
			this.btn_Save.Name = "btn_Save";
			this.btn_Save.UseVisualStyleBackColor = true;
			this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
			// 
			// btn_Up
			// 
			resources.ApplyResources(this.btn_Up, "btn_Up");
			this.btn_Up.Name = "btn_Up";
			this.btn_Up.UseVisualStyleBackColor = true;
			this.btn_Up.Click += new System.EventHandler(this.btn_Up_Click);
			// 
			// btn_Down
			// 
			resources.ApplyResources(this.btn_Down, "btn_Down");
			this.btn_Down.Name = "btn_Down";
			this.btn_Down.UseVisualStyleBackColor = true;
			this.btn_Down.Click += new System.EventHandler(this.btn_Down_Click);
			// 
			// grp_PictOut
			// 
			resources.ApplyResources(this.grp_PictOut, "grp_PictOut");
			this.grp_PictOut.Controls.Add(this.cmb_Format);
			this.grp_PictOut.Controls.Add(this.lbl_Format);
			this.grp_PictOut.Controls.Add(this.txt_OutPass);
			this.grp_PictOut.Controls.Add(this.lbl_OutPass);
			this.grp_PictOut.Controls.Add(this.btn_OutOne);
			this.grp_PictOut.Controls.Add(this.btn_Reference);
			this.grp_PictOut.Controls.Add(this.btn_OutAuto);
			this.grp_PictOut.Name = "grp_PictOut";
			this.grp_PictOut.TabStop = false;
			// 
			// cmb_Format
			// 
			resources.ApplyResources(this.cmb_Format, "cmb_Format");
			this.cmb_Format.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_Format.FormattingEnabled = true;
			this.cmb_Format.Name = "cmb_Format";
			// 
			// lbl_Format
			// 
			resources.ApplyResources(this.lbl_Format, "lbl_Format");
			this.lbl_Format.Name = "lbl_Format";
			// 
			// txt_OutPass
			// 
			resources.ApplyResources(this.txt_OutPass, "txt_OutPass");
			this.txt_OutPass.Name = "txt_OutPass";
			// 
			// lbl_OutPass
			// 
			resources.ApplyResources(this.lbl_OutPass, "lbl_OutPass");
			this.lbl_OutPass.Name = "lbl_OutPass";
			// 
			// btn_OutOne
			// 
			resources.ApplyResources(this.btn_OutOne, "btn_OutOne");
			this.btn_OutOne.Name = "btn_OutOne";
			this.btn_OutOne.UseVisualStyleBackColor = true;
			this.btn_OutOne.Click += new System.EventHandler(this.btn_OutOne_Click);
			// 
			// btn_Reference
			// 
			resources.ApplyResources(this.btn_Reference, "btn_Reference");
			this.btn_Reference.Name = "btn_Reference";
			this.btn_Reference.UseVisualStyleBackColor = true;
			this.btn_Reference.Click += new System.EventHandler(this.btn_Reference_Click);
			// 
			// btn_OutAuto
			// 
			resources.ApplyResources(this.btn_OutAuto, "btn_OutAuto");
			this.btn_OutAuto.Name = "btn_OutAuto";
			this.btn_OutAuto.UseVisualStyleBackColor = true;
			this.btn_OutAuto.Click += new System.EventHandler(this.btn_OutAuto_Click);
			// 
			// btn_End
			// 
			resources.ApplyResources(this.btn_End, "btn_End");
			this.btn_End.Name = "btn_End";
			this.btn_End.UseVisualStyleBackColor = true;
			this.btn_End.Click += new System.EventHandler(this.btn_End_Click);
			// 
			// FrmAssyVerify
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btn_End);
			this.Controls.Add(this.grp_PictOut);
			this.Controls.Add(this.btn_Down);
			this.Controls.Add(this.btn_Up);
			this.Controls.Add(this.btn_Save);
			this.Controls.Add(this.btn_Open);
			this.Controls.Add(this.dgv_ProcList);
			this.Controls.Add(this.grp_AssemProc);
			this.Controls.Add(this.btn_ExecClear);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAssyVerify";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAssyVerify_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAssyVerify_FormClosed);
			this.Load += new System.EventHandler(this.FrmAssyVerify_Load);
			this.Shown += new System.EventHandler(this.FrmAssyVerify_Shown);
			this.grp_AssemProc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgv_ProcList)).EndInit();
			this.grp_PictOut.ResumeLayout(false);
			this.grp_PictOut.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.Button btn_ExecClear;
		private System.Windows.Forms.GroupBox grp_AssemProc;
		private System.Windows.Forms.Button btn_Delete;
		private System.Windows.Forms.Button btn_Insert;
		private System.Windows.Forms.Button btn_Add;
		private System.Windows.Forms.DataGridView dgv_ProcList;
		private System.Windows.Forms.Button btn_Open;
		private System.Windows.Forms.Button btn_Save;
		private System.Windows.Forms.Button btn_Up;
		private System.Windows.Forms.Button btn_Down;
		private System.Windows.Forms.GroupBox grp_PictOut;
		private System.Windows.Forms.ComboBox cmb_Format;
		private System.Windows.Forms.Label lbl_Format;
		private System.Windows.Forms.TextBox txt_OutPass;
		private System.Windows.Forms.Label lbl_OutPass;
		private System.Windows.Forms.Button btn_OutOne;
		private System.Windows.Forms.Button btn_Reference;
		private System.Windows.Forms.Button btn_OutAuto;
		private System.Windows.Forms.Button btn_End;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_No;
		private System.Windows.Forms.DataGridViewButtonColumn Col_exec;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_Name;
		private System.Windows.Forms.DataGridViewButtonColumn Col_Setting;

	}
}
