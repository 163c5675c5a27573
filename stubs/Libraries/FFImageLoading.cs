// Stands in for FFImageLoading (Xamarin.FFImageLoading, .Transformations): loading a URL into an image view, fetched with HttpClient and kept as bytes.
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public interface IImageService
    {
        TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null);
    }

    public class ImageService : IImageService
    {
        public static IImageService Instance { get; } = new ImageService();

        public TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null)
        {
            return new TaskParameter(url);
        }
    }

    public static class TaskParameterExtensions
    {
        /// <summary>
        /// Shows an image loaded before from the same URL at once; otherwise shows the loading placeholder, fetches
        /// the URL on a background task (retrying as asked) and then, on the main queue, shows the fetched image or
        /// the error placeholder. A later load into the same view wins over an earlier one still running.
        /// </summary>
        public static IScheduledWork Into(this TaskParameter parameters, ImageViewAsync imageView)
        {
            ImageWork work = new ImageWork();
            imageView.Work = work;
            if (ImageWork.Memory.TryGetValue(parameters.Path, out byte[] cached))
            {
                imageView.ImagePath = parameters.Path;
                imageView.ImageBytes = cached;
                return work;
            }
            if (parameters.LoadingPlaceholderPath != null)
            {
                imageView.ImagePath = parameters.LoadingPlaceholderPath;
                imageView.ImageBytes = null;
            }
            Task.Run(async () =>
            {
                byte[] bytes = null;
                for (int attempt = 0; attempt <= parameters.RetryCount && bytes == null; attempt++)
                {
                    if (attempt > 0)
                    {
                        await Task.Delay(parameters.RetryDelay);
                    }
                    try
                    {
                        bytes = await ImageWork.Client.GetByteArrayAsync(parameters.Path);
                        ImageWork.Memory[parameters.Path] = bytes;
                    }
                    catch (Exception)
                    {
                        bytes = null;
                    }
                }
                Android.App.Device.Post(() =>
                {
                    if (imageView.Work != work)
                    {
                        return;
                    }
                    imageView.ImagePath = bytes != null ? parameters.Path : parameters.ErrorPlaceholderPath;
                    imageView.ImageBytes = bytes;
                });
            });
            return work;
        }
    }

    internal class ImageWork : IScheduledWork
    {
        internal static readonly HttpClient Client = new HttpClient();

        /// <summary>Images loaded before, by URL: a later load of the same URL shows them at once.</summary>
        internal static readonly ConcurrentDictionary<string, byte[]> Memory = new ConcurrentDictionary<string, byte[]>();
    }
}

namespace FFImageLoading.Work
{
    public interface IScheduledWork
    {
    }

    public interface ITransformation
    {
    }

    public enum ImageSource
    {
        ApplicationBundle
    }

    public class TaskParameter
    {
        internal TaskParameter(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public int RetryCount { get; private set; }

        public int RetryDelay { get; private set; }

        public string LoadingPlaceholderPath { get; private set; }

        public string ErrorPlaceholderPath { get; private set; }

        public TaskParameter Retry(int retryCount = 0, int millisecondDelay = 0)
        {
            RetryCount = retryCount;
            RetryDelay = millisecondDelay;
            return this;
        }

        public TaskParameter Transform(ITransformation transformation)
        {
            return this;
        }

        public TaskParameter DownSample(int width = 0, int height = 0, bool allowUpscale = false)
        {
            return this;
        }

        public TaskParameter LoadingPlaceholder(string path, ImageSource source)
        {
            LoadingPlaceholderPath = path;
            return this;
        }

        public TaskParameter ErrorPlaceholder(string path, ImageSource source)
        {
            ErrorPlaceholderPath = path;
            return this;
        }
    }
}

namespace FFImageLoading.Views
{
    public class ImageViewAsync : ImageView
    {
        public ImageViewAsync(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// What the view shows: the loading placeholder, the loaded URL or the error placeholder.
        /// </summary>
        public string ImagePath { get; internal set; }

        /// <summary>
        /// The bytes fetched from ImagePath once a load has succeeded; null otherwise.
        /// </summary>
        public byte[] ImageBytes { get; internal set; }

        internal object Work { get; set; }
    }
}

namespace FFImageLoading.Transformations
{
    public enum CornerTransformType
    {
        AllRounded
    }

    public class CornersTransformation : ITransformation
    {
        public CornersTransformation(double cornersSize, CornerTransformType cornersTransformType)
        {
        }
    }
}

namespace FFImageLoading.Config
{
    internal static class Placeholder
    {
    }
}
