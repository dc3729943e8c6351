using System.Globalization;
using UnityEngine;

namespace Qualetro
{
    /// <summary>
    /// Separators and parsers shared by the string codes of vectors, rotations and colours.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Between the coordinates of one value, e.g. "1,2,3".
        /// </summary>
        public const char COOR_SPIT = ',';

        /// <summary>
        /// Between the values of a list, e.g. "0.5|1|2".
        /// </summary>
        public const char VALUE_SPIT = '|';

        /// <summary>
        /// "rgb(255, 128, 0)" to a Color with alpha 1. Channels run from 0 to 255.
        /// </summary>
        public static Color GetColorFromString(string rgbText)
        {
            int open = rgbText.IndexOf('(');
            string[] values = rgbText.Substring(open + 1, rgbText.IndexOf(')') - open - 1).Split(COOR_SPIT);
            float r = float.Parse(values[0], CultureInfo.InvariantCulture);
            float g = float.Parse(values[1], CultureInfo.InvariantCulture);
            float b = float.Parse(values[2], CultureInfo.InvariantCulture);
            return new Color(r / 255f, g / 255f, b / 255f, 1f);
        }
    }
}
