namespace WA_Interface
{
    partial class WA_ItemBox1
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
            this.wA_GroupBox11 = new WA_Interface.WA_GroupBox1();
            this.label_title = new System.Windows.Forms.Label();
            this.label_info = new System.Windows.Forms.Label();
            this.wA_GroupBox11.SuspendLayout();
            this.SuspendLayout();
            // 
            // wA_GroupBox11
            // 
            this.wA_GroupBox11.BackColor = System.Drawing.Color.White;
            this.wA_GroupBox11.Controls.Add(this.label_title);
            this.wA_GroupBox11.Controls.Add(this.label_info);
            this.wA_GroupBox11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wA_GroupBox11.Location = new System.Drawing.Point(0, 0);
            this.wA_GroupBox11.Name = "wA_GroupBox11";
            this.wA_GroupBox11.Size = new System.Drawing.Size(150, 63);
            this.wA_GroupBox11.TabIndex = 0;
            this.wA_GroupBox11.WaBackColor = System.Drawing.Color.White;
            this.wA_GroupBox11.WaBarColor = System.Drawing.Color.FromArgb(246, 250, 253);
            this.wA_GroupBox11.WaBarColorFocus = 0.3F;
            this.wA_GroupBox11.WaBarColorScale = 0.7F;
            this.wA_GroupBox11.WaBarGradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.wA_GroupBox11.WaBarHeight = 25;
            this.wA_GroupBox11.WaBarIcon = null;
            this.wA_GroupBox11.WaBarIconRectangle = new System.Drawing.Rectangle(20, 15, 20, 32);
            this.wA_GroupBox11.WaBorderColor = System.Drawing.Color.FromArgb(179, 209, 235);
            this.wA_GroupBox11.WaBorderSize = 1;
            this.wA_GroupBox11.WaTitle = "";
            this.wA_GroupBox11.WaTitleLeft = 5;
            this.wA_GroupBox11.SizeChanged += new System.EventHandler(this.wA_GroupBox11_SizeChanged);
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.BackColor = System.Drawing.Color.Transparent;
            this.label_title.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_title.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_title.Location = new System.Drawing.Point(60, 16);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(44, 12);
            this.label_title.TabIndex = 11;
            this.label_title.Text = "自定义";
            this.label_title.Click += new System.EventHandler(this.label_title_Click);
            // 
            // label_info
            // 
            this.label_info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_info.BackColor = System.Drawing.Color.Transparent;
            this.label_info.Location = new System.Drawing.Point(60, 33);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(74, 20);
            this.label_info.TabIndex = 12;
            this.label_info.Text = "自定义内容";
            // 
            // WA_ItemBox1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wA_GroupBox11);
            this.MaximumSize = new System.Drawing.Size(10000, 63);
            this.MinimumSize = new System.Drawing.Size(150, 63);
            this.Name = "WA_ItemBox1";
            this.Size = new System.Drawing.Size(150, 63);
            this.Load += new System.EventHandler(this.WA_ItemBox1_Load);
            this.wA_GroupBox11.ResumeLayout(false);
            this.wA_GroupBox11.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WA_GroupBox1 wA_GroupBox11;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Label label_info;
    }
}
