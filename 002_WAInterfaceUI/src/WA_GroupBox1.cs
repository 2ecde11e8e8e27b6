/*
 * Draws a Panel-based container by hand, all from the Paint handler the designer wires up: a
 * border, a title bar filled with a gradient from WaBarColor to WaBackColor, an optional bar icon
 * and the WaTitle text. WaBackColor also sets the panel's BackColor, so the area below the bar
 * matches the colour the bar fades into. A WaBarHeight of 0 or less hides the bar, its icon and
 * its title together, since the three bar helpers each return early on that value. The property
 * setters only store values, and the drawing reads them on the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WA_Interface
{
    /// <summary>
    /// 定义容器类，可显示/隐藏标体、改变颜色等
    /// </summary>
    public partial class WA_GroupBox1 : Panel
    {
        #region 全局变量
        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color _WaBorderColor = Color.FromArgb(30, 144, 255);
        /// <summary>
        /// 边框大小
        /// </summary>
        private int _WaBorderSize = 1;
        /// <summary>
        /// 标题栏高度
        /// </summary>
        private int _WaBarHeight = 25;
        /// <summary>
        /// 容器标题文字
        /// </summary>
        private string _WaTitle = "新建GroupBox";
        /// <summary>
        /// 标题文本左边距
        /// </summary>
        private int _WaTitleLeft = 5;
        /// <summary>
        /// 标题栏图标
        /// </summary>
        private Image _WaBarIcon = null;
        /// <summary>
        /// 标题栏图标显示矩形
        /// </summary>
        private Rectangle _WaBarIconRectangle = new Rectangle(5, 4, 16, 16);
        /// <summary>
        /// 标题栏颜色
        /// </summary>
        private Color _WaBarColor = Color.DodgerBlue;
        /// <summary>
        /// 颜色焦点
        /// </summary>
        private float _WaBarColorFocus = 0.95f;
        /// <summary>
        /// 颜色缩放比例
        /// </summary>
        private float _WaBarColorScale = 0.8f;
        /// <summary>
        /// 渐变方向
        /// </summary>
        private LinearGradientMode _WaBarGradientMode = LinearGradientMode.Vertical;
        /// <summary>
        /// 背景颜色
        /// </summary>
        private Color _WaBackColor = Color.White;
        #endregion

        #region 初始化.构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        public WA_GroupBox1()
        {
            // Makes OnResize invalidate the whole panel on every size change.
            this.ResizeRedraw = true;
            // The WaBackColor field starts at White through its initializer, which bypasses the
            // setter that normally copies it into BackColor, so the copy is made here.
            this.BackColor = WaBackColor;
            InitializeComponent();
            // Self-painting, no separate background erase, and off-screen drawing to reduce
            // flicker; UpdateStyles applies these to the window.
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        
        #endregion

        #region 重绘/移动/改变大小
        /// <summary>
        /// 控件移动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMove(EventArgs e)
        {
            // Repaints the whole panel on every move.
            this.Invalidate();
        }

        /// <summary>
        /// 控件改变大小
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // The border and bar are laid out from the full size, so each resize repaints
            // everything.
            if (this.ResizeRedraw)
                this.Invalidate();

            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Raises the Paint event, which runs WA_GroupBox1_Paint after the panel's own
            // painting.
            base.OnPaint(pe);
        }

        #endregion

        #region WA公开属性
        /// <summary>
        /// 获取或设置指示控件边框颜色。
        /// </summary>
        [Description("获取或设置控件边框颜色。")]
        public Color WaBorderColor
        {
            get { return _WaBorderColor; }
            set { _WaBorderColor = value; }
        }
        /// <summary>
        /// 获取或设置指示控件边框大小。
        /// </summary>
        [Description("获取或设置指示控件边框大小。")]
        public int WaBorderSize
        {
            get { return _WaBorderSize; }
            set { 
                // Capped using Width at the time of the call and not re-checked on resize. With
                // Width 150, 75 is kept and 80 becomes 73.
                if (value > this.Width/2)                
                    _WaBorderSize = this.Width/2 - 2;
                else
                    _WaBorderSize = value;
            }
        }
        /// <summary>
        /// 获取或设置指示控件标题栏高度。
        /// </summary>
        [Description("获取或设置指示控件标题栏高度。")]
        public int WaBarHeight
        {
            get { return _WaBarHeight; }
            set { 
                // Capped using the current Height: on a 63-high panel, 100 becomes 61 while 63 is
                // kept.
                if (value > this.Height)
                    _WaBarHeight = this.Height - 2;
                else
                    _WaBarHeight = value;
            }
        }
        /// <summary>
        /// 获取或设置控件的标题文本。
        /// </summary>
        [Description("获取或设置控件的标题文本。")]
        public string WaTitle
        {
            get { return _WaTitle; }
            set { _WaTitle = value; }
        }
        /// <summary>
        /// 获取或设置控件标题文本左边距。
        /// </summary>
        [Description("获取或设置控件标题文本左边距。")]
        public int WaTitleLeft
        {
            get { return _WaTitleLeft; }
            set { _WaTitleLeft = value; }
        }
        /// <summary>
        /// 获取或设置标题栏图标
        /// </summary>
        [Description("获取或设置标题栏图标")]
        public Image WaBarIcon
        {
            get { return _WaBarIcon; }
            set { _WaBarIcon = value; }
        }
        /// <summary>
        /// 获取或设置标题栏图标在界面坐标
        /// </summary>
        [Description("获取或设置标题栏图标在界面坐标")]
        public Rectangle WaBarIconRectangle
        {
            get { return _WaBarIconRectangle; }
            set { _WaBarIconRectangle = value; }
        }
        /// <summary>
        /// 获取或设置标题栏颜色
        /// </summary>
        [Description("获取或设置标题栏颜色")]
        public Color WaBarColor
        {
            get { return _WaBarColor; }
            set { _WaBarColor = value; }
        }
        /// <summary>
        /// 获取或设置控件背景颜色焦点
        /// </summary>
        [Description("获取或设置控件背景颜色焦点")]
        public float WaBarColorFocus
        {
            get { return _WaBarColorFocus; }
            set {
                // Clamped to 0..1, the only range SetSigmaBellShape in G_WaBar accepts.
                if (value < 0)
                    _WaBarColorFocus = 0;
                else if (value > 1)
                    _WaBarColorFocus = 1;
                else
                    _WaBarColorFocus = value;
            }
        }
        /// <summary>
        /// 获取或设置控件背景颜色缩放比例
        /// </summary>
        [Description("获取或设置控件背景颜色缩放比例")]
        public float WaBarColorScale
        {
            get { return _WaBarColorScale; }
            set {
                // Same 0..1 clamp, for the scale argument of the same SetSigmaBellShape call.
                if (value < 0)
                    _WaBarColorScale = 0;
                else if (value > 1)
                    _WaBarColorScale = 1;
                else
                    _WaBarColorScale = value;
            }
        }
        /// <summary>
        /// 获取或设置控件背景颜色的渐变方向
        /// </summary>
        [Description("获取或设置控件背景颜色的渐变方向")]
        public LinearGradientMode WaBarGradientMode
        {
            get { return _WaBarGradientMode; }
            set { _WaBarGradientMode = value; }
        }

        /// <summary>
        /// 获取或设置容器背景颜色
        /// </summary>
        [Description("获取或设置容器背景颜色")]
        public Color WaBackColor
        {
            get { return _WaBackColor; }
            set
            {
                // Also pushes the colour into BackColor, so the area outside the bar matches the
                // gradient's end colour.
                _WaBackColor = value;
                this.BackColor = WaBackColor;
            }
        }

        #endregion

        #region 画图
        /// <summary>
        /// 画图
        /// </summary>
        private void WA_GroupBox1_Paint(object sender, PaintEventArgs e)
        {
            // The border is drawn first, then the bar inside it, then the icon and the title over
            // the bar.
            Rectangle _Rec = new Rectangle(0, 0, this.Width, this.Height);
            G_WaBorder(e, _Rec);
            G_WaBar(e, _Rec);
            G_WaBarIcon(e);
            G_WaTitle(e);
        }
        /// <summary>
        /// 绘制Border
        /// </summary>
        private void G_WaBorder(PaintEventArgs e, Rectangle _Rec)
        {
            Rectangle rect1;
            Pen mypen;

            if (WaBorderSize <= 0)
                return;
            // Inset by half the border so the centred pen stroke stays inside the panel; with
            // border 1 on a 150 by 63 panel the outline is (0, 0, 149, 62).
            rect1 = new Rectangle(WaBorderSize / 2, WaBorderSize / 2, _Rec.Width - WaBorderSize, _Rec.Height - WaBorderSize);
            mypen = new Pen(WaBorderColor, WaBorderSize);
            e.Graphics.DrawRectangle(mypen, rect1);
        }
        /// <summary>
        /// 绘制标题栏
        /// </summary>
        private void G_WaBar(PaintEventArgs e, Rectangle _Rec)
        {
            Rectangle rect1;
            LinearGradientBrush mybrush;

            // A bar height of 0 or less hides the bar; the icon and title helpers test the same
            // value.
            if (WaBarHeight <= 0)
                return;
            // The bar sits just inside the border and is two border widths narrower than the
            // panel. Its height is WaBarHeight, so the defaults on a 150-wide panel give (1, 1,
            // 148, 25).
            rect1 = new Rectangle(WaBorderSize, WaBorderSize, _Rec.Width - WaBorderSize * 2, WaBarHeight);
            // The gradient runs from WaBarColor to WaBackColor in WaBarGradientMode, so the bar
            // fades into the panel's background colour.
            mybrush = new LinearGradientBrush(rect1, WaBarColor, WaBackColor, WaBarGradientMode);
            // Puts the end colour's peak at WaBarColorFocus along the gradient, with
            // WaBarColorScale of it reached there; the defaults 0.95 and 0.8 put that peak near
            // the far edge.
            mybrush.SetSigmaBellShape(WaBarColorFocus, WaBarColorScale);
            e.Graphics.FillRectangle(mybrush, rect1);
        }
        /// <summary>
        /// 绘制控件图标
        /// </summary>
        private void G_WaBarIcon(PaintEventArgs e)
        {
            if (WaBarHeight <= 0 || WaBarIcon == null)
                return;
            
            // Drawn at WaBarIconRectangle in panel coordinates and scaled to that size; it is not
            // offset by the border or by WaTitleLeft.
            e.Graphics.DrawImage(WaBarIcon, WaBarIconRectangle);
        }
        /// <summary>
        /// 绘制控件标题文本
        /// </summary>
        private void G_WaTitle(PaintEventArgs e)
        {
            Rectangle rect1;
            Font font1;
            Brush mybrush;
            StringFormat format1;

            if (WaBarHeight <= 0)
                return;

            font1 = this.Font;
            mybrush = new SolidBrush(this.ForeColor);
            format1 = new StringFormat();
            // Text is left-aligned and vertically centred in a box as tall as the bar.
            format1.Alignment = StringAlignment.Near;
            format1.LineAlignment = StringAlignment.Center;
            // Without an icon, the box starts at WaTitleLeft rather than after the border.
            rect1 = new Rectangle(WaTitleLeft, WaBorderSize,
                this.Width - WaTitleLeft - WaBorderSize, WaBarHeight);
            if (WaBarIcon != null)
            {
                // With an icon, the box moves right by the icon's X plus its width: the defaults
                // give 5 + 5 + 16 = x 26, and the width shrinks by the same amount.
                rect1 = new Rectangle(WaTitleLeft + WaBarIconRectangle.X + WaBarIconRectangle.Width, WaBorderSize,
                                      this.Width - WaTitleLeft - WaBorderSize - WaBarIconRectangle.X - WaBarIconRectangle.Width, WaBarHeight);
            }

            
            // Draws WaTitle, not the control's Text property, in the panel's Font and ForeColor.
            e.Graphics.DrawString(WaTitle, font1, mybrush, rect1, format1);
        }

        #endregion
    }
}
