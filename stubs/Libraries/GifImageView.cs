// Stands in for Felipecsl.GifImageViewLibrary (Xamarin binding of GifImageView): the GIF view; it draws nothing.
using Android.Content;
using Android.Widget;

namespace Felipecsl.GifImageViewLibrary
{
    public class GifImageView : ImageView
    {
        public GifImageView(Context context)
            : base(context)
        {
        }

        public void SetBytes(byte[] bytes)
        {
        }

        public void StartAnimation()
        {
        }
    }
}
