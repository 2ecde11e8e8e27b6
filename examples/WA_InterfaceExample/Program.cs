/*
 * Opens one window showing the WA_Interface controls: two WA_Button1 buttons, a WA_GroupBox1
 * holding a TextBox, and a WA_ItemBox1, all sharing one icon drawn at runtime. Clicks print to the
 * console, and the second button toggles whether the first one is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WA_Interface;

namespace WA_InterfaceExample
{
    class ExampleForm : Form
    {
        public ExampleForm()
        {
            // Mono下Label低于字体行高时不画字：8pt使WA_ItemBox1的两行都能显示
            Font = new Font("Microsoft Sans Serif", 8F);
            Text = "WA_Interface";
            ClientSize = new Size(300, 260);

            // A 16x16 orange-red circle with a white bar, drawn once and reused as WaIcon and
            // WaBarIcon; the using block disposes the Graphics before any control gets the bitmap.
            Bitmap icon = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(icon))
            {
                g.FillEllipse(Brushes.OrangeRed, 1, 1, 14, 14);
                g.FillRectangle(Brushes.White, 6, 4, 4, 8);
            }

            var button = new WA_Button1 { Text = "确定", WaIcon = icon, Location = new Point(12, 12), Size = new Size(110, 28) };
            button.Click += (s, e) => Console.WriteLine("WA_Button1 clicked");
            var toggle = new WA_Button1 { Text = "停用/启用", Location = new Point(134, 12), Size = new Size(110, 28) };
            // The lambda captures button, so each click inverts its current Enabled value; the
            // first click disables it.
            toggle.Click += (s, e) => button.Enabled = !button.Enabled;

            var group = new WA_GroupBox1 { WaTitle = "分组", WaBarIcon = icon, Location = new Point(12, 52), Size = new Size(276, 100) };
            group.Controls.Add(new TextBox { Text = "WA_GroupBox1", Location = new Point(10, 40), Width = 150 });

            var item = new WA_ItemBox1 { WaTitle = "项目标题", WaInfo = "项目简介", WaIcon = icon, Location = new Point(12, 168), Width = 276 };
            item.WaClick += (s, e) => Console.WriteLine("WA_ItemBox1 WaClick: " + item.WaTitle);

            Controls.AddRange(new Control[] { button, toggle, group, item });
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the thread that runs the message
        /// loop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
