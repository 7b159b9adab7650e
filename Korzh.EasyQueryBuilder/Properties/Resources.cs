// Placeholder for the About box's missing background art: a blank image of the box's size.
using System.Drawing;

namespace Korzh.EasyQueryBuilder.Properties
{
    internal static class Resources
    {
        internal static Bitmap about_bg
        {
            get { return new Bitmap(420, 238); }
        }
    }
}
