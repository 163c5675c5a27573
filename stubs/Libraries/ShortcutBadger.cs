// Stands in for XamarinShortcutBadger (launcher icon badge counts): the count is accepted; there is no launcher to show it.
using System;
using Android.Content;

namespace XamarinShortcutBadger
{
    public class ShortcutBadgeException : Exception
    {
    }

    public static class ShortcutBadger
    {
        public static bool ApplyCount(Context context, int badgeCount)
        {
            return true;
        }
    }
}
