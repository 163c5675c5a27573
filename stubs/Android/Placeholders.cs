// Stands in for Mono.Android namespaces that the app only imports: one internal type each, so the using directives resolve.

namespace Android.Animation
{
    /// <summary>
    /// Each namespace here holds only an internal placeholder, so the public Mono.Android types of
    /// these namespaces, such as Java.Util's collections, are absent.
    /// </summary>
    internal static class Placeholder
    {
    }
}

namespace Android.Database
{
    internal static class Placeholder
    {
    }
}

namespace Android.Gestures
{
    internal static class Placeholder
    {
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    internal static class Placeholder
    {
    }
}

namespace Android.Hardware
{
    internal static class Placeholder
    {
    }
}

namespace Android.Hardware.Fingerprints
{
    internal static class Placeholder
    {
    }
}

namespace Android.Icu.Text
{
    internal static class Placeholder
    {
    }
}

namespace Android.Icu.Util
{
    internal static class Placeholder
    {
    }
}

namespace Android.Media
{
    internal static class Placeholder
    {
    }
}

namespace Android.Provider
{
    internal static class Placeholder
    {
    }
}

namespace Android.Text
{
    internal static class Placeholder
    {
    }
}

namespace Android.Text.Method
{
    internal static class Placeholder
    {
    }
}

namespace Android.Text.Style
{
    internal static class Placeholder
    {
    }
}

namespace Android.Views.InputMethods
{
    internal static class Placeholder
    {
    }
}

namespace Java.Interop
{
    internal static class Placeholder
    {
    }
}

namespace Java.Nio
{
    internal static class Placeholder
    {
    }
}

namespace Java.Sql
{
    internal static class Placeholder
    {
    }
}

namespace Java.Text
{
    internal static class Placeholder
    {
    }
}

namespace Java.Util
{
    internal static class Placeholder
    {
    }
}

namespace Java.Util.Concurrent
{
    internal static class Placeholder
    {
    }
}
