// Stand-in for the product's logo library Preview.dll: logos 1..Count are blank one-colour
// placeholders, 81x55 as the callers cut them, with 16x16 minis for the channel tree.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Preview
{
    public class Preview
    {
        public int Count = 20;

        private static readonly Dictionary<string, Image> Images = new Dictionary<string, Image>();

        // "default", "N" or "N (logomini)"; a number with no logo gives the default one.
        public Image Image(string name)
        {
            bool mini = name.EndsWith(" (logomini)");
            int number;
            if (!int.TryParse(mini ? name.Remove(name.Length - 11) : name, out number) || number < 1 || number > Count)
            {
                number = 0;
                mini = false;
            }
            string key = number + (mini ? " (logomini)" : "");
            lock (Images)
            {
                Image image;
                if (!Images.TryGetValue(key, out image))
                {
                    image = mini ? new Bitmap(16, 16) : new Bitmap(81, 55);
                    using (Graphics g = Graphics.FromImage(image))
                        g.Clear(number == 0 ? Color.Gainsboro : Color.FromArgb(255, (number * 67) % 200 + 40, (number * 131) % 200 + 40, (number * 29) % 200 + 40));
                    Images[key] = image;
                }
                return image;
            }
        }
    }
}
