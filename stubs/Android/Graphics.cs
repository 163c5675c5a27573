// Stands in for Mono.Android's Android.Graphics and Android.Graphics.Drawables namespaces: colours and drawing objects that keep their state and draw nothing.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color White
        {
            get { return new Color(unchecked((int)0xFFFFFFFF)); }
        }

        public static Color Transparent
        {
            get { return new Color(0); }
        }

        public static Color Red
        {
            get { return new Color(unchecked((int)0xFFFF0000)); }
        }

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color((alpha & 255) << 24 | (red & 255) << 16 | (green & 255) << 8 | (blue & 255));
        }

        public static Color Rgb(int red, int green, int blue)
        {
            return Argb(255, red, green, blue);
        }

        public static Color ParseColor(string colorString)
        {
            // Only #RRGGBB and #AARRGGBB pass here, so a name such as red throws, whereas Android
            // also accepts a fixed set of colour names.
            if (colorString == null || colorString.Length < 7 || colorString[0] != '#'
                || !uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value)
                || (colorString.Length != 7 && colorString.Length != 9))
            {
                throw new ArgumentException("Unknown color");
            }
            return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
        }

        public bool Equals(Color other)
        {
            return argb == other.argb;
        }

        public override bool Equals(object obj)
        {
            return obj is Color other && Equals(other);
        }

        public override int GetHashCode()
        {
            return argb;
        }

        public override string ToString()
        {
            return "#" + ((uint)argb).ToString("X8", CultureInfo.InvariantCulture);
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(dstWidth, dstHeight);
        }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// Any resource id yields a 1x1 bitmap here, whereas Android decodes the image and gives
        /// its real size, or null when it cannot be decoded.
        /// </summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            return new Bitmap(1, 1);
        }
    }

    public class Canvas : Java.Lang.Object
    {
        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
        }

        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1
    }

    public class PathEffect : Java.Lang.Object
    {
    }

    public class DashPathEffect : PathEffect
    {
        public DashPathEffect(float[] intervals, float phase)
        {
        }
    }

    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
        }

        public Color Color { get; set; }
        public float StrokeWidth { get; set; }
        public Align TextAlign { get; set; }
        public float TextSize { get; set; }

        /// <summary>
        /// Ascent and Descent are fixed fractions of TextSize here, not font metrics as in Android:
        /// TextSize 20 gives -16 and 4.
        /// </summary>
        public float Ascent()
        {
            return -TextSize * 0.8f;
        }

        public float Descent()
        {
            return TextSize * 0.2f;
        }

        public void SetARGB(int a, int r, int g, int b)
        {
            Color = Color.Argb(a, r, g, b);
        }

        /// <summary>
        /// The effect is returned but not kept here; Android stores it on the paint for later
        /// drawing.
        /// </summary>
        public PathEffect SetPathEffect(PathEffect effect)
        {
            return effect;
        }

        public void SetStyle(Style style)
        {
        }

        public sealed class Align : Java.Lang.Object
        {
            public static readonly Align Center = new Align();
        }

        public sealed class Style : Java.Lang.Object
        {
            public static readonly Style Fill = new Style();
            public static readonly Style Stroke = new Style();
        }
    }

    public class Path : Java.Lang.Object
    {
        public void LineTo(float x, float y)
        {
        }

        public void MoveTo(float x, float y)
        {
        }

        public void Reset()
        {
        }
    }

    public class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom)
        {
        }
    }

    public class RectF : Java.Lang.Object
    {
        public RectF()
        {
        }

        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }

    public enum TypefaceStyle
    {
        Bold = 1
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface()
        {
        }

        public static Typeface DefaultBold { get; } = new Typeface();

        public static Typeface DefaultFromStyle(TypefaceStyle style)
        {
            return new Typeface();
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
        }
    }

    public class ShapeDrawable : Drawable
    {
    }
}
