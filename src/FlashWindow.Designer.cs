namespace FlashShow {
    partial class FlashWindow {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashWindow));
            this.flashObj = new FlashWrapper();
            ((System.ComponentModel.ISupportInitialize)(this.flashObj)).BeginInit();
            this.SuspendLayout();
            // 
            // flashObj
            // 
            this.flashObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flashObj.Enabled = true;
            this.flashObj.Location = new System.Drawing.Point(0, 0);
            this.flashObj.Name = "flashObj";
            this.flashObj.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("flashObj.OcxState")));
            this.flashObj.Size = new System.Drawing.Size(394, 265);
            this.flashObj.TabIndex = 0;
            // 
            // FlashWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 265);
            this.Controls.Add(this.flashObj);
            this.HideOnClose = true;
            this.Name = "FlashWindow";
            this.TabText = "FlashWindow";
            this.Text = "FlashWindow";
            ((System.ComponentModel.ISupportInitialize)(this.flashObj)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private FlashWrapper flashObj;
    }
}
