using System.Drawing;

namespace Pridevex.Framework.UI.Properties
{
    /// <summary>
    /// Strings and toolbar images of the log views. The images are 16x16 placeholders: an empty
    /// frame on Magenta, the colour the views make transparent.
    /// </summary>
    internal static class Resources
    {
        internal static string msgLogViewTooManyItems
        {
            get { return "More than 10000 items are selected. Copying them may take a while. Continue?"; }
        }

        internal static string msgLogViewClear
        {
            get { return "Clear all log items?"; }
        }

        internal static string msgLogViewRemoveSelected
        {
            get { return "Remove the selected log items?"; }
        }

        internal static string captionLogView
        {
            get { return "Log"; }
        }

        internal static string menuLogView
        {
            get { return "Log"; }
        }

        internal static Bitmap Input { get { return Placeholder(); } }
        internal static Bitmap Output { get { return Placeholder(); } }
        internal static Bitmap Help { get { return Placeholder(); } }
        internal static Bitmap Information { get { return Placeholder(); } }
        internal static Bitmap Copy { get { return Placeholder(); } }
        internal static Bitmap Clear { get { return Placeholder(); } }
        internal static Bitmap delete { get { return Placeholder(); } }
        internal static Bitmap BuilderDialog_delete { get { return Placeholder(); } }
        internal static Bitmap Sort { get { return Placeholder(); } }
        internal static Bitmap Filter2 { get { return Placeholder(); } }

        /// <summary>
        /// A new bitmap on every get, as a resource manager hands out, so a control may dispose it.
        /// </summary>
        private static Bitmap Placeholder()
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Magenta);
                g.DrawRectangle(Pens.Gray, 2, 2, 11, 11);
            }
            return bmp;
        }
    }
}
