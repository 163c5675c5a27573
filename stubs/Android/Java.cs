// Stands in for Mono.Android's Java.Lang and Java.IO types that the app uses.
using System;
using System.IO;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Object()
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public sealed class Void : Object
    {
        private Void()
        {
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = Path.GetFullPath(path);
        }

        public File(string parent, string child)
            : this(Path.Combine(parent, child))
        {
        }

        public string AbsolutePath { get; }

        public bool CreateNewFile()
        {
            if (System.IO.File.Exists(AbsolutePath))
            {
                return false;
            }
            System.IO.File.WriteAllBytes(AbsolutePath, new byte[0]);
            return true;
        }

        /// <summary>
        /// Gives the full path in this stub, while Java's toString gives the path exactly as it was
        /// passed in.
        /// </summary>
        public override string ToString()
        {
            return AbsolutePath;
        }
    }
}
