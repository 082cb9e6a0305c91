using System;

namespace Pdfium.Net.Native
{
    /// <summary>
    /// Base of every wrapper: holds one native handle and disposes once.
    /// </summary>
    /// <typeparam name="T">The handle type.</typeparam>
    public abstract class NativeWrapper<T> : IDisposable where T : struct
    {
        protected NativeWrapper()
        {
        }

        protected NativeWrapper(T handle)
        {
            Handle = handle;
        }

        ~NativeWrapper()
        {
            Dispose(false);
        }

        /// <summary> The native handle. </summary>
        public T Handle { get; private set; }

        /// <summary> True once Dispose or Close ran. </summary>
        public bool IsDisposed { get; private set; }

        protected void SetHandle(T handle)
        {
            Handle = handle;
        }

        /// <summary> Same as Dispose. </summary>
        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overrides release their native handle when disposing is true and then call the base.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }
    }
}
