// Stands in for XamarinShortcutBadger (launcher icon badge counts): the count is kept.
using System;
using Android.Content;

namespace XamarinShortcutBadger
{
    public class ShortcutBadgeException : Exception
    {
    }

    public static class ShortcutBadger
    {
        /// <summary>
        /// The badge count last applied.
        /// </summary>
        public static int Count { get; private set; }

        public static bool ApplyCount(Context context, int badgeCount)
        {
            Count = badgeCount;
            return true;
        }
    }
}
