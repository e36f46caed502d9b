// A stand-in for System.Matlab.Complex, which no registry serves. Parse reads "a+bi", "a-bi", "a" or "bi".
using System.Globalization;

namespace System.Matlab
{
    public struct Complex
    {
        public double X, Y;

        public static Complex Parse(string s)
        {
            string text = s.Replace(" ", "");
            if (!text.EndsWith("i"))
            {
                return new Complex { X = Read(text) };
            }
            int split = Math.Max(0, Math.Max(text.LastIndexOf('+'), text.LastIndexOf('-')));
            return new Complex { X = split == 0 ? 0 : Read(text.Substring(0, split)), Y = Read(text.Substring(split, text.Length - split - 1)) };
        }

        private static double Read(string number)
        {
            return double.Parse(number, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
        }
    }
}
