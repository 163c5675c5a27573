// Stands in for Felipecsl.GifImageViewLibrary (Xamarin binding of GifImageView): the GIF view, kept as state.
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

        /// <summary>
        /// The GIF data last given to SetBytes.
        /// </summary>
        public byte[] Bytes { get; private set; }

        /// <summary>
        /// True after StartAnimation.
        /// </summary>
        public bool IsAnimating { get; private set; }

        public void SetBytes(byte[] bytes)
        {
            Bytes = bytes;
        }

        public void StartAnimation()
        {
            IsAnimating = true;
        }
    }
}
