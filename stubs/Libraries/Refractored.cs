// Stands in for Refractored.Controls (CircleImageView), which the app only imports.
namespace Refractored.Controls
{
    internal static class Placeholder
    {
    }
}
