// Stand-in for the product's skin library SkinLibrary.dll: every skin image is a blank one-colour
// placeholder at the size its layout uses.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SkinLibrary
{
    /// <summary>
    /// Hands out a single-colour bitmap for each image name; all instances share the static cache,
    /// so the first request for a name fixes its image for the whole process.
    /// </summary>
    public class Form_Image
    {
        public int Кол_цветовых_схем = 3;
        public int Кол_обложек_для_Газеты = 2;

        // Callers ask for the same images on every timer tick and never dispose them, so each
        // name is drawn once.
        private static readonly Dictionary<string, Image> Images = new Dictionary<string, Image>();

        /// <summary>
        /// Sizes for the names the layouts use; a name missing here gets its size and colour from
        /// the prefix rules in Blank.
        /// </summary>
        private static readonly Dictionary<string, Size> Sizes = new Dictionary<string, Size>
        {
            { "TV.gif", new Size(466, 306) }, { "Right.gif", new Size(22, 306) },
            { "Bottom.gif", new Size(466, 47) }, { "Panel.gif", new Size(466, 20) },
            { "NoActive_Close.gif", new Size(42, 17) }, { "Active_close.gif", new Size(42, 17) },
            { "Step-Left.gif", new Size(22, 101) }, { "Step-Right.gif", new Size(22, 101) },
            { "Day_0.png", new Size(32, 32) }, { "Presently_0.png", new Size(32, 32) },
            { "search.png", new Size(16, 16) }, { "search_click.png", new Size(16, 16) },
            { "Hint.gif", new Size(300, 120) }, { "Close.gif", new Size(16, 16) },
            { "Select_search.gif", new Size(40, 22) }, { "Deselect_search.gif", new Size(40, 22) },
            { "update_base.gif", new Size(32, 32) }, { "Reminders.gif", new Size(560, 300) },
        };

        /// <summary>
        /// Returns the cached object itself, so drawing on or disposing the result changes it for
        /// every later caller; a null name throws from TryGetValue, because Dictionary rejects null
        /// keys.
        /// </summary>
        public Image Image(string name)
        {
            lock (Images)
            {
                Image image;
                if (!Images.TryGetValue(name, out image))
                {
                    // Blank runs inside the lock, so two threads asking for the same new name
                    // still draw it only once.
                    image = Blank(name);
                    Images[name] = image;
                }
                return image;
            }
        }

        private Image Blank(string name)
        {
            Size size;
            Color color = Color.LightSteelBlue;
            if (!Sizes.TryGetValue(name, out size))
            {
                // Names that match none of the rules below stay 16x16 and LightSteelBlue.
                size = new Size(16, 16);
                // The prefix tests run in this order, so a name such as "Keyboard.x_1.gif" gets
                // the Keyboard size and colour, not the _1 rule.
                if (name.StartsWith("ColorScheme."))
                {
                    size = name.EndsWith("_BfS.gif") ? new Size(420, 160) : new Size(800, 600);
                    // The number is read right after the 12-character "ColorScheme." prefix:
                    // "ColorScheme.2.gif" gives 2, so red is 210 and blue is 225; the cap of 5 in
                    // Number keeps red at most 255 and blue at least 180.
                    color = Color.FromArgb(255, 180 + 15 * Number(name, 12), 230, 255 - 15 * Number(name, 12));
                }
                else if (name.StartsWith("Newspaper."))
                {
                    size = new Size(256, 256);
                    // The number is read after the 10-character "Newspaper." prefix; 3 gives green
                    // 220, and green never drops below 200.
                    color = Color.FromArgb(255, 255, 250 - 10 * Number(name, 10), 235);
                }
                else if (name.StartsWith("Keyboard."))
                {
                    size = new Size(24, 24);
                    color = Color.Silver;
                }
                else if (name.EndsWith("_0.gif") || name.EndsWith("_1.gif"))
                {
                    size = new Size(16, 16);
                    // Names ending in "_1.gif" get orange and names ending in "_0.gif" get light
                    // gray.
                    color = name.EndsWith("_1.gif") ? Color.Orange : Color.LightGray;
                }
            }
            else if (name == "TV.gif" || name == "Right.gif" || name == "Bottom.gif")
                color = Color.MidnightBlue;
            else if (name == "Panel.gif")
                color = Color.DimGray;
            else if (name == "Hint.gif" || name == "Reminders.gif")
                color = Color.LightYellow;

            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        // The number after the family prefix, as in "ColorScheme.2.gif"; 0 when there is none.
        private static int Number(string name, int start)
        {
            int n = 0;
            // Reads digits from start until a non-digit, the end of the name, or n reaching 10,
            // which keeps long digit runs from overflowing; "ColorScheme.12.gif" reads 12 and is
            // clamped to 5, and a start past the end gives 0.
            for (int i = start; i < name.Length && char.IsDigit(name[i]) && n < 10; i++)
                n = n * 10 + (name[i] - '0');
            return Math.Min(n, 5);
        }
    }
}
