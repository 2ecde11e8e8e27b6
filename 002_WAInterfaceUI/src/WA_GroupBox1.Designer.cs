namespace WA_Interface
{
    partial class WA_GroupBox1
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
            // WA_GroupBox1
            // 
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.WA_GroupBox1_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
