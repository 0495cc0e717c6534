namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify {
    partial class FrmSelectPart {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectPart));
            this.lbl_Msg = new System.Windows.Forms.Label();
            this.btn_Undo = new System.Windows.Forms.Button();
            this.btn_Comp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Msg
            // 
            resources.ApplyResources(this.lbl_Msg, "lbl_Msg");
            this.lbl_Msg.Name = "lbl_Msg";
            // 
            // btn_Undo
            // 
            resources.ApplyResources(this.btn_Undo, "btn_Undo");
            this.btn_Undo.Name = "btn_Undo";
            this.btn_Undo.UseVisualStyleBackColor = true;
            this.btn_Undo.Click += new System.EventHandler(this.btn_Undo_Click);
            // 
            // btn_Comp
            // 
            resources.ApplyResources(this.btn_Comp, "btn_Comp");
            this.btn_Comp.Name = "btn_Comp";
            this.btn_Comp.UseVisualStyleBackColor = true;
            this.btn_Comp.Click += new System.EventHandler(this.btn_Comp_Click);
            // 
            // FrmSelectPart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btn_Comp);
            this.Controls.Add(this.btn_Undo);
            this.Controls.Add(this.lbl_Msg);
            this.Name = "FrmSelectPart";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSelectPart_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Msg;
        private System.Windows.Forms.Button btn_Undo;
        private System.Windows.Forms.Button btn_Comp;
    }
}
