/*
 * Renders WA_Button1, WA_GroupBox1 and WA_ItemBox1 to bitmaps and samples pixels to check borders,
 * gradients, icons and text placement. The tests also check that the Wa properties clamp, restore
 * or pass values on. Icon builds images with known pixels, and Span finds text by colour within a
 * band of rows. Test parallelization is turned off for the assembly, so these tests run one at a
 * time.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WA_Interface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class WA_InterfaceTests
    {
        /// <summary>
        /// Renders the control at its own size into a new bitmap, which the caller disposes.
        /// </summary>
        static Bitmap Draw(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        /// <summary>
        /// Builds a 16 by 16 image whose columns 0 to 7 are left and columns 8 to 15 are right, so
        /// the two halves can be checked apart after greying.
        /// </summary>
        static Bitmap Icon(Color left, Color right)
        {
            var icon = new Bitmap(16, 16);
            for (int x = 0; x < 16; x++)
                for (int y = 0; y < 16; y++)
                    icon.SetPixel(x, y, x < 8 ? left : right);
            return icon;
        }

        /// <summary>x of the leftmost and rightmost matching pixels in rows y0 to y1 - 1</summary>
        static int[] Span(Bitmap bitmap, Func<Color, bool> match, int y0, int y1)
        {
            var xs = Enumerable.Range(0, bitmap.Width)
                .Where(x => Enumerable.Range(y0, y1 - y0).Any(y => match(bitmap.GetPixel(x, y)))).ToList();
            // If no pixel in the band matches, Min throws InvalidOperationException and the test
            // fails.
            return new[] { xs.Min(), xs.Max() };
        }

        /// <summary>
        /// These thresholds pick out the red ForeColor text and reject the white, black, blue and
        /// lime pixels around it.
        /// </summary>
        static bool Reddish(Color c) { return c.R > 150 && c.G < 90 && c.B < 90; }

        [Fact]
        public void Button_PaintsBorderGradientIconAndText()
        {
            using (var button = new WA_Button1 { Size = new Size(120, 30), Text = "OK", ForeColor = Color.Red,
                WaBorderColor = Color.Blue, WaBackColorStart = Color.White, WaBackColorEnd = Color.Black })
            {
                using (Bitmap bitmap = Draw(button))
                {
                    Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(0, 15).ToArgb());
                    Color top = bitmap.GetPixel(4, 1), middle = bitmap.GetPixel(4, 15);
                    // The fill runs from WaBackColorStart toward WaBackColorEnd down the button,
                    // so red drops from near white at row 1 toward black by row 15.
                    Assert.True(top.R > 230 && middle.R < 160, top + " " + middle);
                    int[] text = Span(bitmap, Reddish, 2, 28);
                    // With no icon, the text is centred: the midpoint of its red pixels must lie
                    // within 5 of 60, which is half the 120 pixel width.
                    Assert.InRange((text[0] + text[1]) / 2, 55, 65);
                }

                button.WaIcon = Icon(Color.Lime, Color.Lime);
                using (Bitmap bitmap = Draw(button))
                {
                    // The point (12,12) falls inside the icon, and the text then starts at x 27 to
                    // 40, to the right of the icon rather than centred.
                    Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(12, 12).ToArgb());
                    int[] text = Span(bitmap, Reddish, 2, 28);
                    Assert.InRange(text[0], 27, 40);
                }

                button.WaBorderSize = 100;
                // Asking for a border of 100 on a 120 by 30 button is cut back to 58.
                Assert.Equal(58, button.WaBorderSize);
            }
        }

        [Fact]
        public void Button_DisabledIsGreyedAndEnabledAgainGetsItsLookBack()
        {
            Bitmap icon = Icon(Color.FromArgb(200, 40, 40), Color.FromArgb(20, 0, 0));
            using (var button = new WA_Button1 { Size = new Size(120, 30), ForeColor = Color.Red, WaBorderColor = Color.Blue, WaIcon = icon })
            {
                Color start = button.WaBackColorStart, end = button.WaBackColorEnd;

                button.Enabled = false;
                Assert.Equal(Color.FromArgb(201, 199, 186), button.WaBorderColor);
                Assert.Equal(Color.FromArgb(245, 244, 234), button.WaBackColorStart);
                Assert.Equal(Color.FromArgb(245, 244, 234), button.WaBackColorEnd);
                Assert.Equal(Color.FromArgb(172, 168, 153), button.ForeColor);
                var grey = (Bitmap)button.WaIcon;
                // The left half (200, 40, 40) averages (200+40+40)/3 = 93.33, kept as 93 in every
                // channel; the right half averages 20/3, about 6.67.
                Assert.Equal(Color.FromArgb(93, 93, 93).ToArgb(), grey.GetPixel(2, 2).ToArgb());
                // 平均亮度不大于10的像素保持原样
                Assert.Equal(Color.FromArgb(20, 0, 0).ToArgb(), grey.GetPixel(12, 2).ToArgb());
                using (Bitmap bitmap = Draw(button))
                    Assert.Equal(Color.FromArgb(201, 199, 186).ToArgb(), bitmap.GetPixel(0, 15).ToArgb());

                // Re-enabling restores each earlier colour and the very same icon instance, not a
                // rebuilt copy.
                button.Enabled = true;
                Assert.Equal(Color.Blue, button.WaBorderColor);
                Assert.Equal(start, button.WaBackColorStart);
                Assert.Equal(end, button.WaBackColorEnd);
                Assert.Equal(Color.Red, button.ForeColor);
                Assert.Same(icon, button.WaIcon);
            }
        }

        [Fact]
        public void GroupBox_PaintsBorderBarIconAndTitleAroundItsChildren()
        {
            using (var box = new WA_GroupBox1 { Size = new Size(200, 100), WaTitle = "标题", WaBarHeight = 30,
                WaBarColor = Color.Blue, WaBorderColor = Color.Red, WaBarIcon = Icon(Color.Lime, Color.Lime),
                ForeColor = Color.Black, WaBackColor = Color.Yellow })
            {
                var child = new Button { Location = new Point(10, 40), Size = new Size(50, 20) };
                // A child is parented to the box itself, and WaBackColor is also reported as the
                // ordinary BackColor.
                box.Controls.Add(child);
                Assert.Same(box, child.Parent);
                Assert.Equal(Color.Yellow, box.BackColor);

                using (Bitmap bitmap = Draw(box))
                {
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 60).ToArgb());
                    Color barTop = bitmap.GetPixel(150, 2);
                    Assert.True(barTop.B > 200 && barTop.R < 60, barTop.ToString());
                    Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(150, 80).ToArgb());
                    Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(12, 12).ToArgb());
                    // Dark title pixels are searched only in rows 2 to 29, inside the 30 pixel
                    // bar, and must begin to the right of the icon.
                    int[] title = Span(bitmap, c => c.R < 40 && c.G < 40 && c.B < 40, 2, 30);
                    Assert.InRange(title[0], 26, 40);
                }
            }
        }

        [Fact]
        public void GroupBox_CutsBarAndBorderBackToItsSizeAndDrawsNoBarAtZero()
        {
            using (var box = new WA_GroupBox1 { Size = new Size(200, 100), WaBackColor = Color.Yellow, WaBarColor = Color.Blue })
            {
                // On a 200 by 100 box, both a bar height of 500 and a border size of 150 are cut
                // back to 98.
                box.WaBarHeight = 500;
                Assert.Equal(98, box.WaBarHeight);
                box.WaBorderSize = 150;
                Assert.Equal(98, box.WaBorderSize);

                box.WaBorderSize = 1;
                // With a bar height of 0, no bar is drawn, so row 5 shows the yellow background.
                box.WaBarHeight = 0;
                using (Bitmap bitmap = Draw(box))
                    Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(150, 5).ToArgb());
            }
        }

        [Fact]
        public void ItemBox_ShowsTitleAndInfoAndHandsItsLookToTheInnerGroupBox()
        {
            using (var form = new Form { Font = new Font("Microsoft Sans Serif", 8F) })
            {
                Bitmap icon = Icon(Color.Lime, Color.Lime);
                var item = new WA_ItemBox1 { WaTitle = "标题", WaInfo = "内容", WaIcon = icon, WaBorderColor = Color.Red,
                    WaBackColorStart = Color.Blue, WaBackColorEnd = Color.Yellow, WaBarColorScale = 0.5f };
                form.Controls.Add(item);
                form.Show();
                // The item's first child is a WA_GroupBox1 that takes on its look: the start
                // colour becomes the bar colour and the end colour becomes the background.
                var group = (WA_GroupBox1)item.Controls[0];
                // The bar follows the item's height less the border: Height - 2 at first, and
                // Height - 4 once WaBorderSize is 2.
                Assert.Equal(item.Height - 2, group.WaBarHeight);
                item.WaBorderSize = 2;

                Label title = group.Controls.OfType<Label>().Single(l => l.Text == "标题");
                Assert.Single(group.Controls.OfType<Label>(), l => l.Text == "内容");
                Assert.Equal(Color.Red, group.WaBorderColor);
                Assert.Equal(Color.Blue, group.WaBarColor);
                Assert.Equal(Color.Yellow, group.WaBackColor);
                Assert.Equal(0.5f, group.WaBarColorScale);
                Assert.Same(icon, group.WaBarIcon);
                Assert.Equal(item.Height - 4, group.WaBarHeight);

                int clicks = 0;
                item.WaClick += (sender, e) => { Assert.Same(item, sender); clicks++; };
                // OnClick is protected, so it is called through reflection; a click on the inner
                // title label must raise WaClick once, with the item as the sender.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(title, new object[] { EventArgs.Empty });
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void ItemBox_BarColorFocusIsTheInnerGroupBoxes()
        {
            using (var item = new WA_ItemBox1())
            {
                var group = (WA_GroupBox1)item.Controls[0];
                Assert.Equal(group.WaBarColorFocus, item.WaBarColorFocus);
                item.WaBarColorFocus = 0.6f;
                Assert.Equal(0.6f, group.WaBarColorFocus);
                item.WaBarColorFocus = 2f;
                // A value of 2 is clamped to 1.
                Assert.Equal(1f, group.WaBarColorFocus);
            }
        }
    }
}
