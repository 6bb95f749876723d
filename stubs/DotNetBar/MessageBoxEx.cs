// Stand-in for a Windows Forms UI library's message box: a modal dialog showing the message's
// markup as plain lines, the images its <img src="..."/> tags name (manifest resources of the
// loaded assemblies), and the buttons asked for, named "button" + their result ("buttonOK").
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public static class MessageBoxEx
    {
        private static readonly DialogResult[][] ButtonSets = {
            new[] { DialogResult.OK },
            new[] { DialogResult.OK, DialogResult.Cancel },
            new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Retry, DialogResult.Cancel } };

        public static DialogResult Show(string text) { return Show(text, "", MessageBoxButtons.OK); }

        public static DialogResult Show(string text, string caption) { return Show(text, caption, MessageBoxButtons.OK); }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            using (Form form = new Form { Name = "MessageBoxEx", Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false })
            {
                const int pad = 12;
                int y = pad, imageWidth = 0;
                foreach (string name in Markup.ImageNames(text))
                {
                    Image image = LoadImage(name);
                    if (image == null) continue;
                    form.Controls.Add(new PictureBox { Image = image, Bounds = new Rectangle(pad, y, image.Width, image.Height) });
                    y += image.Height + pad / 2;
                    imageWidth = Math.Max(imageWidth, image.Width + pad);
                }
                string plain = Markup.ToPlain(text);
                Label label = new Label { Text = plain, Location = new Point(pad + imageWidth, pad) };
                label.Size = TextRenderer.MeasureText(plain, label.Font, new Size(480, 0), TextFormatFlags.WordBreak) + new Size(4, 4);
                form.Controls.Add(label);

                DialogResult[] results = ButtonSets[(int)buttons];
                int width = Math.Max(label.Right + pad, pad + results.Length * 81);
                int top = Math.Max(label.Bottom, y) + pad;
                for (int i = 0; i < results.Length; i++)
                {
                    Button b = new Button { Name = "button" + results[i], Text = results[i].ToString(), DialogResult = results[i],
                        Bounds = new Rectangle(width - (results.Length - i) * 81, top, 75, 23) };
                    form.Controls.Add(b);
                    if (i == 0) form.AcceptButton = b;
                    form.CancelButton = b;
                }
                form.ClientSize = new Size(width, top + 23 + pad);
                return form.ShowDialog();
            }
        }

        private static Image LoadImage(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                Stream s = a.GetManifestResourceStream(name);
                if (s != null) return Image.FromStream(s);
            }
            return null;
        }
    }
}
