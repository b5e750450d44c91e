using System.Drawing;

namespace CutControl.Properties
{
    /// <summary>
    /// The two images the licence form shows, as blank placeholder images.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap warning_blue_48 => new Bitmap(48, 48);
        internal static Bitmap _1_25_标题底图_中_1像素平铺底图 => new Bitmap(1, 25);
    }
}
