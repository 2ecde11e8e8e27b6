namespace WA_Interface
{
    partial class WA_Button1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WA_Button1
            // 
            this.MouseLeave += new System.EventHandler(this.WA_Button1_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WA_Button1_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WA_Button1_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WA_Button1_MouseUp);
            this.EnabledChanged += new System.EventHandler(this.WA_Button1_EnabledChanged);
            this.MouseEnter += new System.EventHandler(this.WA_Button1_MouseEnter);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
