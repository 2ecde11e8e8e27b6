/*
 * Draws a WinForms button entirely by hand: a border, a vertical two-colour gradient background,
 * an optional icon and the text, all from the Paint handler that the designer wires up. The mouse
 * handlers only change the gradient's focus and scale values, and the next repaint picks them up
 * to give hover and press looks. EnabledChanged swaps the whole look. On disable it copies the
 * current colours, gradient values, fore colour and icon into the double-underscore cache fields,
 * then applies a grey palette and a greyscale icon. On enable it copies the cached values back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WA_Interface
{
    /// <summary>
    /// 定义按钮，可改变边框颜色、背景颜色
    /// </summary>
    [DefaultEvent("Click")]//设置C#默认事件为Click事件
    public partial class WA_Button1 : Button
    {
        #region 全局变量
        /// <summary>
        /// 默认边框颜色
        /// </summary>
        private Color _WaBorderColor = Color.FromArgb(30, 144, 255);
        /// <summary>
        /// 默认边框大小
        /// </summary>
        private int _WaBorderSize = 1;
        /// <summary>
        /// 默认背景开始颜色
        /// </summary>
        private Color _WaBackColorStart = Color.FromArgb(241, 249, 255);
        /// <summary>
        /// 默认背景结束颜色
        /// </summary>
        private Color _WaBackColorEnd = Color.FromArgb(196, 228, 255);
        /// <summary>
        /// 默认背景颜色焦点
        /// </summary>
        private float _WaBackColorFocus = 0.5f;
        /// <summary>
        /// 默认背景颜色缩放比例
        /// </summary>
        private float _WaBackColorScale = 0.6f;
        /// <summary>
        /// 默认图标
        /// </summary>
        private Image _WaIcon = null;
        /// <summary>
        /// 默认图标显示区域
        /// </summary>
        private Rectangle _WaIconRectangle = new Rectangle(5, 4, 16, 16);
        /// <summary>
        /// 缓存
        /// </summary>
        private Color __WaBorderColor, __WaBackColorEnd, __WaBackColorStart, __ForeColor;
        /// <summary>
        /// 缓存
        /// </summary>
        private float __WaBackColorScale, __WaBackColorFocus;
        /// <summary>
        /// 缓存
        /// </summary>
        private Image __WaIcon = null;
        #endregion

        #region 初始化.构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        public WA_Button1()
        {
            // Set first so that OnResize, below, invalidates the whole control on every size
            // change, because the border and gradient are laid out from the full width and height.
            this.ResizeRedraw = true;
            InitializeComponent();
            // UserPaint makes the control paint itself, AllPaintingInWmPaint skips the separate
            // background erase and DoubleBuffer draws off-screen first; together they reduce
            // flicker, and UpdateStyles applies them to the existing window.
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        #endregion

        #region 重绘 改变大小
        /// <summary>
        /// 控件移动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMove(EventArgs e)
        {
            // Asks for a full repaint every time the control is moved.
            this.Invalidate();
        }
        /// <summary>
        /// 改变控件大小
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // ResizeRedraw is set true in the constructor, so each resize invalidates the whole
            // surface.
            if (this.ResizeRedraw)
                this.Invalidate();

            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base call raises the Paint event, which the designer wired to WA_Button1_Paint,
            // so the custom drawing runs after the base button painting and is drawn over it.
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
            set
            {
                // The cap uses Width at the moment of assignment and is not re-applied on later
                // resizes. Example with Width 75: 75 / 2 is 37 in integer division, so 40 is
                // stored as 35, while 37 passes unchanged.
                if (value > this.Width / 2)
                    _WaBorderSize = this.Width / 2 - 2;
                else
                    _WaBorderSize = value;
            }
        }
        /// <summary>
        /// 获取或设置控件背景颜色的起始颜色
        /// </summary>
        [Description("获取或设置控件背景颜色的起始颜色")]
        public Color WaBackColorStart
        {
            get { return _WaBackColorStart; }
            set { _WaBackColorStart = value; }
        }
        /// <summary>
        /// 获取或设置控件背景颜色的结束颜色
        /// </summary>
        [Description("获取或设置控件背景颜色的结束颜色")]
        public Color WaBackColorEnd
        {
            get { return _WaBackColorEnd; }
            set { _WaBackColorEnd = value; }
        }
        /// <summary>
        /// 获取或设置控件背景颜色焦点
        /// </summary>
        [Description("获取或设置控件背景颜色焦点")]
        private float WaBackColorFocus
        {
            get { return _WaBackColorFocus; }
            set
            {
                // Clamped to 0..1 because SetSigmaBellShape in G_WaBack accepts only that range;
                // the mouse handlers and the enable restore all write through this setter.
                if (value < 0)
                    _WaBackColorFocus = 0;
                else if (value > 1)
                    _WaBackColorFocus = 1;
                else
                    _WaBackColorFocus = value;
            }
        }
        /// <summary>
        /// 获取或设置控件背景颜色缩放比例
        /// </summary>
        [Description("获取或设置控件背景颜色缩放比例")]
        private float WaBackColorScale
        {
            get { return _WaBackColorScale; }
            set
            {
                // Same 0..1 clamp as the focus, for the same SetSigmaBellShape call; the disable
                // branch writes 0 and the hover and press handlers write 1.
                if (value < 0)
                    _WaBackColorScale = 0;
                else if (value > 1)
                    _WaBackColorScale = 1;
                else
                    _WaBackColorScale = value;
            }
        }
        /// <summary>
        /// 获取或设置控件上显示的图标。
        /// </summary>
        [Description("获取或设置控件上显示的图标。")]
        public Image WaIcon
        {
            get { return _WaIcon; }
            set { _WaIcon = value; }
        }
        /// <summary>
        /// 获取或设置控标题栏图标所占矩形
        /// </summary>
        [Description("获取或设置控件标题栏图标所占矩形")]
        public Rectangle WaIconRectangle
        {
            get { return _WaIconRectangle; }
            set { _WaIconRectangle = value; }
        }
        #endregion

        #region 绘图
        /// <summary>
        /// 画图
        /// </summary>
        private void WA_Button1_Paint(object sender, PaintEventArgs e)
        {
            // Full client rectangle; each helper derives its own inset from it or from the control
            // size.
            Rectangle _Rec = new Rectangle(0, 0, this.Width, this.Height);
            // Order matters: the border goes first, then the background fill inside it, then the
            // icon and text on top of the fill.
            G_WaBorder(e, _Rec);
            G_WaBack(e, _Rec);

            G_WaBarIcon(e);
            G_WaTitle(e);

        }
        /// <summary>
        /// 绘制控件Border
        /// </summary>
        private void G_WaBorder(PaintEventArgs e, Rectangle _Rec)
        {
            Rectangle rect1;
            Pen mypen;

            if (WaBorderSize <= 0)
                return;

            // GDI+ centres a pen's stroke on the outline, so the rectangle is inset by half the
            // border width and shrunk by the full width to keep the stroke within the control.
            // With border 1 and width 100, the outline runs from x 0 to x 99.
            rect1 = new Rectangle(WaBorderSize / 2, WaBorderSize / 2, _Rec.Width - WaBorderSize, _Rec.Height - WaBorderSize);
            mypen = new Pen(WaBorderColor, WaBorderSize);
            e.Graphics.DrawRectangle(mypen, rect1);
        }
        /// <summary>
        /// 绘制控件背景
        /// </summary>
        private void G_WaBack(PaintEventArgs e, Rectangle _Rec)
        {
            Rectangle rect1;
            LinearGradientBrush mybrush;

            // The fill starts one full border width in and is two border widths narrower and
            // shorter, so it lies inside the stroke. With border 1 on a 100 by 30 control it
            // covers (1, 1, 98, 28).
            rect1 = new Rectangle(WaBorderSize, WaBorderSize,
                _Rec.Width - WaBorderSize * 2, _Rec.Height - WaBorderSize * 2);
            // Vertical mode runs from the start colour at the top to the end colour at the bottom,
            // before the bell shape reshapes the blend.
            mybrush = new LinearGradientBrush(rect1, _WaBackColorStart, _WaBackColorEnd, LinearGradientMode.Vertical);
            // The bell shape puts the end colour's peak at WaBackColorFocus along the height and
            // blends back toward the start colour on both sides; WaBackColorScale is the share of
            // end colour reached at that peak. The defaults 0.5 and 0.6 centre the peak. Hover
            // moves it to 0.7 and a press to 0.9, nearer the bottom.
            mybrush.SetSigmaBellShape(WaBackColorFocus, _WaBackColorScale);
            e.Graphics.FillRectangle(mybrush, rect1);

        }
        /// <summary>
        /// 绘制控件标题栏图标
        /// </summary>
        private void G_WaBarIcon(PaintEventArgs e)
        {
            // With no icon nothing is drawn here, and G_WaTitle keeps the text centred.
            if (WaIcon == null)
                return;
            // Drawn at WaIconRectangle in control coordinates, not offset by the border, and
            // scaled to that rectangle's size.
            e.Graphics.DrawImage(WaIcon, WaIconRectangle);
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

            font1 = this.Font;
            mybrush = new SolidBrush(this.ForeColor);
            format1 = new StringFormat();
            format1.Alignment = StringAlignment.Center;
            format1.LineAlignment = StringAlignment.Center;
            // Without an icon, the text is centred both ways in the area that starts inside the
            // border.
            rect1 = new Rectangle(WaBorderSize, WaBorderSize,
                this.Width - WaBorderSize, this.Height - WaBorderSize);
            // With an icon, the text is left-aligned and starts 5 pixels right of the icon. With
            // border 1 and the default icon rectangle (5, 4, 16, 16), it starts at x 1 + 5 + 16 +
            // 5 = 27 and is Width - 27 wide.
            if (WaIcon != null)
            {
                format1.Alignment = StringAlignment.Near;
                rect1 = new Rectangle(WaBorderSize + WaIconRectangle.X + WaIconRectangle.Width + 5, WaBorderSize,
                                      this.Width - WaBorderSize - WaIconRectangle.X - WaIconRectangle.Width - 5,
                                      this.Height - WaBorderSize);
            }

            // Draws the control's own Text in its Font and ForeColor, so the grey ForeColor set on
            // disable shows here.
            e.Graphics.DrawString(this.Text, font1, mybrush, rect1, format1);
        }

        #region 鼠标事件
        /// <summary>
        /// 鼠标进入
        /// </summary>
        private void WA_Button1_MouseEnter(object sender, EventArgs e)
        {
            // Hover raises the end colour to full strength and moves its peak below centre; the
            // values take effect on the next repaint.
            WaBackColorScale = 1f;
            WaBackColorFocus = 0.7f;
        }
        /// <summary>
        /// 鼠标离开
        /// </summary>
        private void WA_Button1_MouseLeave(object sender, EventArgs e)
        {
            // Returns to the same focus and scale that the fields start with.
            WaBackColorScale = 0.6f;
            WaBackColorFocus = 0.5f;
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void WA_Button1_MouseDown(object sender, MouseEventArgs e)
        {
            // A press pushes the peak nearer the bottom edge.
            WaBackColorScale = 1f;
            WaBackColorFocus = 0.9f;
        }
        /// <summary>
        /// 鼠标抬起
        /// </summary>
        private void WA_Button1_MouseUp(object sender, MouseEventArgs e)
        {
            // Release returns to the hover look, since the pointer is still over the control.
            WaBackColorScale = 1;
            WaBackColorFocus = 0.7f;
        }

        #endregion

        #region 改变属性
        /// <summary>
        /// 释放可用属性
        /// </summary>
        private void WA_Button1_EnabledChanged(object sender, EventArgs e)
        {
            // Enabled again: copies back the values that the else branch saved when the control
            // was last disabled, through the same setters, including the clamping ones.
            if (this.Enabled)
            {
                WaBorderColor = __WaBorderColor;
                WaBackColorEnd = __WaBackColorEnd;
                WaBackColorStart = __WaBackColorStart;
                WaBackColorScale = __WaBackColorScale;
                WaBackColorFocus = __WaBackColorFocus;
                this.ForeColor = __ForeColor;
                WaIcon = __WaIcon;
            }
            else
            {
                // The current look is saved before the grey palette overwrites it, and that
                // includes the original icon, so the greyscale copy made below never replaces the
                // saved one.
                __WaBorderColor = WaBorderColor;
                __WaBackColorEnd = WaBackColorEnd;
                __WaBackColorStart = WaBackColorStart;
                __WaBackColorScale = WaBackColorScale;
                __WaBackColorFocus = WaBackColorFocus;
                __ForeColor = this.ForeColor;
                __WaIcon = WaIcon;
                WaBorderColor = Color.FromArgb(201, 199, 186);
                WaBackColorEnd = Color.FromArgb(245, 244, 234);
                WaBackColorStart = Color.FromArgb(245, 244, 234);
                // Start and end colours are equal here and scale 0 keeps the peak at pure start
                // colour, so the background becomes a flat fill.
                WaBackColorScale = 0f;
                WaBackColorFocus = 0.5f;
                this.ForeColor = Color.FromArgb(172, 168, 153);
                // WhiteAndBlack returns a new bitmap and leaves the icon saved in __WaIcon as it
                // was; a null icon stays null.
                WaIcon = WhiteAndBlack(WaIcon);
                
            }
        }
        /// <summary>
        /// 黑白转换
        /// </summary>
        /// <param name="_image"></param>
        /// <returns></returns>
        public Image WhiteAndBlack(Image _image)
        {
            // Null in gives null out, which the disable path relies on when no icon is set.
            if (_image == null)
                return null;
            // Works on a copy, so the caller's image is not modified.
            var theBitMap = new Bitmap(_image);
            int w = theBitMap.Width;
            int h = theBitMap.Height;
            //针对像素进行操作
            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    Color c = theBitMap.GetPixel(i, j);
                    // Integer mean of the three channels; for example, (200, 100, 30) gives 330 /
                    // 3 = 110.
                    int rgb = (c.R + c.G + c.B) / 3;
                    // Pixels whose mean is 10 or less keep their original colour and alpha. All
                    // others become opaque grey, because the three-argument FromArgb sets alpha to
                    // 255.
                    if (rgb > 10)
                        theBitMap.SetPixel(i, j, Color.FromArgb(rgb, rgb, rgb));
                }
            }
            return theBitMap;
        }
        #endregion

        #endregion
    }
}
