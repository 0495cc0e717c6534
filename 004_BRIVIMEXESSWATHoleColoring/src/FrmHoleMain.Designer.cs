namespace BRIVIMEX.ES.SWAT.HoleColoring
{
    partial class FrmHoleMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHoleMain));
            btnDel = new System.Windows.Forms.Button();
            btnRun = new System.Windows.Forms.Button();
            btnSetting = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            dsHole = new DsHole();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            cbAuto = new System.Windows.Forms.CheckBox();
            cbRebuild = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)dsHole).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // btnDel
            // 
            resources.ApplyResources(btnDel, "btnDel");
            btnDel.Name = "btnDel";
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += new System.EventHandler(btnDel_Click);
            // 
            // btnRun
            // 
            resources.ApplyResources(btnRun, "btnRun");
            btnRun.Name = "btnRun";
            btnRun.UseVisualStyleBackColor = true;
            btnRun.Click += new System.EventHandler(btnRun_Click);
            // 
            // btnSetting
            // 
            resources.ApplyResources(btnSetting, "btnSetting");
            btnSetting.Name = "btnSetting";
            btnSetting.UseVisualStyleBackColor = true;
            btnSetting.Click += new System.EventHandler(btnSetting_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // dsHole
            // 
            dsHole.DataSetName = "DsHole";
            dsHole.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(cbAuto);
            flowLayoutPanel1.Controls.Add(cbRebuild);
            flowLayoutPanel1.Controls.Add(btnRun);
            flowLayoutPanel1.Controls.Add(btnDel);
            flowLayoutPanel1.Controls.Add(btnSetting);
            flowLayoutPanel1.Controls.Add(btnClose);
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(flowLayoutPanel1_Paint);
            flowLayoutPanel1.Resize += new System.EventHandler(flowLayoutPanel1_Resize);
            // 
            // cbAuto
            // 
            resources.ApplyResources(cbAuto, "cbAuto");
            cbAuto.Checked = true;
            cbAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            cbAuto.Name = "cbAuto";
            cbAuto.UseVisualStyleBackColor = true;
            cbAuto.CheckedChanged += new System.EventHandler(cbAuto_CheckedChanged);
            // 
            // cbRebuild
            // 
            resources.ApplyResources(cbRebuild, "cbRebuild");
            cbRebuild.Name = "cbRebuild";
            cbRebuild.UseVisualStyleBackColor = true;
            // 
            // FrmHoleMain
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmHoleMain";
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmHoleMain_FormClosed);
            Load += new System.EventHandler(FrmHoleMain_Load);
            ((System.ComponentModel.ISupportInitialize)dsHole).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal DsHole dsHole;
        internal System.Windows.Forms.CheckBox cbAuto;
        internal System.Windows.Forms.CheckBox cbRebuild;
    }
}
