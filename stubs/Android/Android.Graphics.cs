// Stand-in for Android (Mono.Android): Android.Graphics, Android.Graphics.Drawables and Android.Text.
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Graphics
{
    /// <summary>
    /// The colour, typeface and drawable types hold no drawing state, and Html only strips markup.
    /// </summary>
    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static Color Rgb(int red, int green, int blue) => new Color(unchecked((int)0xFF000000) | red << 16 | green << 8 | blue);

        /// <summary>
        /// Named colours such as "red" throw FormatException here, while Android accepts them.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            int value = System.Convert.ToInt32(colorString.TrimStart('#'), 16);
            return new Color(colorString.Length == 7 ? unchecked((int)0xFF000000) | value : value);
        }

        public int ToArgb() => argb;
    }

    public enum TypefaceStyle
    {
        Bold = 1
    }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface DefaultBold { get; } = new Typeface();
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }
}

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public static class Html
    {
        // the styles are not kept: the tags go, the entities are decoded and white space collapses, as on screen
        public static ISpanned FromHtml(string source) =>
            new Spanned(Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(source, "<[^>]*>", "")), @"\s+", " ").Trim());

        private class Spanned : Java.Lang.Object, ISpanned
        {
            private readonly string text;

            public Spanned(string text)
            {
                this.text = text;
            }

            public override string ToString() => text;
        }
    }
}
