using System.Collections.Generic;
using System.IO;

namespace Pdfium.Net.Native
{
    /// <summary>
    /// Hands streams to native callbacks by id: PDFium gets the id as its user pointer and the
    /// callback looks the stream up again.
    /// </summary>
    public static class StreamManager
    {
        private static readonly object SyncRoot = new object();
        private static readonly Dictionary<int, Stream> Streams = new Dictionary<int, Stream>();
        private static int _nextId = 1;

        /// <summary> Registers a stream and returns its id, never 0. </summary>
        public static int Register(Stream stream)
        {
            lock (SyncRoot)
            {
                var id = _nextId++;
                Streams.Add(id, stream);
                return id;
            }
        }

        /// <summary> The stream registered under id, or null. </summary>
        public static Stream Get(int id)
        {
            lock (SyncRoot)
            {
                return Streams.TryGetValue(id, out var stream) ? stream : null;
            }
        }

        public static void Unregister(int id)
        {
            lock (SyncRoot)
            {
                Streams.Remove(id);
            }
        }
    }
}
