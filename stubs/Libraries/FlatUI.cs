// Stands in for FlatUI (Xamarin.Android flat widgets): the themed toggle button and its theme, kept as state.
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace FlatUI
{
    public class FlatTheme
    {
        public Color BackgroundColor { get; set; }

        public Color DarkAccentColor { get; set; }

        public Color LightAccentColor { get; set; }

        public Color VeryLightAccentColor { get; set; }
    }

    public class FlatToggleButton : ToggleButton
    {
        public FlatToggleButton(Context context)
            : base(context)
        {
        }

        public FlatTheme Theme { get; set; }
    }

    /// <summary>
    /// Every id field here stays 0 and Styleable.FlatUI stays null in this stub, whereas the
    /// library's generated resource class holds the resource ids assigned to the app.
    /// </summary>
    public class Resource
    {
        public class Attribute
        {
            public static int backgroundColor;
            public static int cornerRadius;
            public static int customBackgroundColor;
            public static int fieldStyle;
            public static int fontFamily;
            public static int fontWeight;
            public static int isFullFlat;
            public static int size;
            public static int textAppearance;
            public static int textColor;
            public static int textPadding;
            public static int theme;
        }

        public class Id
        {
            public static int Comfortaa;
            public static int DroidSans;
            public static int OpenSans;
            public static int Roboto;
            public static int bold;
            public static int box;
            public static int dark;
            public static int darker;
            public static int extrabold;
            public static int extralight;
            public static int flat;
            public static int light;
            public static int main;
            public static int none;
            public static int regular;
            public static int transparent;
        }

        public class String
        {
            public static int library_name;
        }

        public class Styleable
        {
            public static int[] FlatUI;
            public static int FlatUI_backgroundColor;
            public static int FlatUI_cornerRadius;
            public static int FlatUI_customBackgroundColor;
            public static int FlatUI_fieldStyle;
            public static int FlatUI_fontFamily;
            public static int FlatUI_fontWeight;
            public static int FlatUI_isFullFlat;
            public static int FlatUI_size;
            public static int FlatUI_textAppearance;
            public static int FlatUI_textColor;
            public static int FlatUI_textPadding;
            public static int FlatUI_theme;
        }
    }
}
