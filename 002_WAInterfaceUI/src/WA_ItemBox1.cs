/*
 * Wraps a WA_GroupBox1 that the designer docks to fill this control, with a bold title label and
 * an info label placed on it. Most appearance properties pass straight through to that inner box.
 * The bar height is kept equal to the control height minus both borders, so the gradient bar
 * covers the whole item. That height is recomputed on Load, when the inner box resizes and when
 * the border size changes. Clicking the title label raises WaClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WA_Interface
{
    public partial class WA_ItemBox1 : UserControl
    {
        #region 成员变量
        /// <summary>
        /// These hold the same text that the designer puts in the labels; the WaTitle and WaInfo
        /// setters keep each field and its label in step.
        /// </summary>
        private string _WaTitle = "自定义";
        private string _WaInfo = "自定义内容";
        #endregion

        #region 初始化.构造函数

        public WA_ItemBox1()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        #endregion

        /// <summary>
        /// 点击事件声明
        /// </summary>
        public event System.EventHandler WaClick;
        /// <summary>
        /// Raises WaClick with this control as sender; with no subscribers nothing happens.
        /// </summary>
        protected virtual void OnClickButton(EventArgs e)
        {
            if (WaClick != null)
            {
                WaClick(this, e);
            }
        }

        #region WA公开属性
        /// <summary>
        /// 获取或设置指示控件边框颜色。
        /// </summary>
        [Description("获取或设置控件边框颜色。")]
        public Color WaBorderColor
        {
            get { return wA_GroupBox11.WaBorderColor; }
            set { wA_GroupBox11.WaBorderColor = value; }
        }
        /// <summary>
        /// 获取或设置指示控件边框大小。
        /// </summary>
        [Description("获取或设置指示控件边框大小。")]
        public int WaBorderSize
        {
            get { return wA_GroupBox11.WaBorderSize; }
            set {
                wA_GroupBox11.WaBorderSize = value;
                // The bar height is recomputed from the inner box's stored border, which may have
                // been capped; with height 63 and border 3 the bar becomes 63 - 6 = 57.
                wA_GroupBox11.WaBarHeight = this.Height - wA_GroupBox11.WaBorderSize * 2;
            }
        }
        /// <summary>
        /// 获取或设置控件背景颜色的起始颜色
        /// </summary>
        [Description("获取或设置控件背景颜色的起始颜色")]
        public Color WaBackColorStart
        {
            // The start colour maps to the inner bar colour, and the end colour, below, maps to
            // the inner WaBackColor, which is also that box's background.
            get { return wA_GroupBox11.WaBarColor; }
            set { wA_GroupBox11.WaBarColor = value; }
        }
        /// <summary>
        /// 获取或设置控件背景颜色的结束颜色
        /// </summary>
        [Description("获取或设置控件背景颜色的结束颜色")]
        public Color WaBackColorEnd
        {
            get { return wA_GroupBox11.WaBackColor; }
            set { wA_GroupBox11.WaBackColor = value; }
        }
        /// <summary>
        /// 获取或设置标题栏图标
        /// </summary>
        [Description("获取或设置标题栏图标")]
        public Image WaIcon
        {
            get { return wA_GroupBox11.WaBarIcon; }
            set { wA_GroupBox11.WaBarIcon = value;}
        }
        /// <summary>
        /// 获取或设置控件背景颜色焦点
        /// </summary>
        [Description("获取或设置控件背景颜色焦点")]
        public float WaBarColorFocus
        {
            get { return wA_GroupBox11.WaBarColorFocus; }
            set { wA_GroupBox11.WaBarColorFocus = value; }
        }
        /// <summary>
        /// 获取或设置控件背景颜色缩放比例
        /// </summary>
        [Description("获取或设置控件背景颜色缩放比例")]
        public float WaBarColorScale
        {
            get { return wA_GroupBox11.WaBarColorScale; }
            set { wA_GroupBox11.WaBarColorScale = value;}
        }
        /// <summary>
        /// 获取或设置控件背景颜色的渐变方向
        /// </summary>
        [Description("获取或设置控件背景颜色的渐变方向")]
        public LinearGradientMode WaBarGradientMode
        {
            get { return wA_GroupBox11.WaBarGradientMode; }
            set { wA_GroupBox11.WaBarGradientMode = value;}
        }
        /// <summary>
        /// 获取或设置标题栏图标在界面矩形
        /// </summary>
        [Description("获取或设置标题栏图标在界面矩形")]
        public Rectangle WaBarIconRectangle
        {
            get { return wA_GroupBox11.WaBarIconRectangle; }
            set { wA_GroupBox11.WaBarIconRectangle = value;}
        }
        /// <summary>
        /// 获取或设置项目标题
        /// </summary>
        [Description("获取或设置项目标题")]
        public string WaTitle
        {
            get { return _WaTitle; }
            set
            {
                _WaTitle = value;
                // Updates the label too; the getter returns the field, not the label's text.
                label_title.Text = WaTitle;
            }
        }
        /// <summary>
        /// 获取或设置项目简介
        /// </summary>
        [Description("获取或设置项目简介")]
        public string WaInfo
        {
            get { return _WaInfo; }
            set
            {
                _WaInfo = value;
                // Same pattern as WaTitle: the field is stored and then shown in label_info.
                label_info.Text = WaInfo;
            }
        }

        
        #endregion

        private void WA_ItemBox1_Load(object sender, EventArgs e)
        {
            // MinimumSize and MaximumSize both fix the height at 63, so with border 1 the bar is
            // 63 - 2 = 61 high.
            wA_GroupBox11.WaBarHeight = this.Height - wA_GroupBox11.WaBorderSize * 2;
            
        }

        private void wA_GroupBox11_SizeChanged(object sender, EventArgs e)
        {
            // The inner box fills this control, so its size changes track this control's size; the
            // bar is refitted from this control's Height.
            wA_GroupBox11.WaBarHeight = this.Height - wA_GroupBox11.WaBorderSize * 2;
        }

        private void label_title_Click(object sender, EventArgs e)
        {
            // Only the title label is wired to raise WaClick.
            OnClickButton(e);
        }
    }
}
