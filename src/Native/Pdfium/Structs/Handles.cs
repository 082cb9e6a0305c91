/*
 * Opaque handle types, all built the same way: one private IntPtr, a static Null made by the
 * default constructor, and IsNull comparing the pointer with zero. Sequential layout around a
 * single pointer gives each struct the size of a pointer, so it can cross a native call in place
 * of the raw handle. Because each handle kind is its own type, the compiler rejects a page handle
 * where a document handle is declared. None of the structs has a constructor that sets the
 * pointer, so a handle is either zero or whatever a native call wrote into it.
 */
using System;
using System.Runtime.InteropServices;

namespace Pdfium.Net.Native.Pdfium.Structs
{
    // Opaque PDFium handles. Each one is a single native pointer, so it can stand in P/Invoke
    // signatures as the handle itself. Null is the zero pointer.

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfDocumentT
    {
        /// <summary>
        /// Readonly and private: managed code can read the pointer only through IsNull and cannot
        /// change it after creation.
        /// </summary>
        private readonly IntPtr _pointer;
        /// <summary>
        /// new T() leaves the pointer at zero, so Null equals default(T) and Null.IsNull is true.
        /// </summary>
        public static readonly FpdfDocumentT Null = new FpdfDocumentT();
        /// <summary>
        /// The structs define no == operator, so null checks go through IsNull.
        /// </summary>
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfPageT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfPageT Null = new FpdfPageT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    /// <summary>
    /// Holds the same field as FpdfPageT, yet as a separate type it can't be passed where a page is
    /// expected.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfTextpageT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfTextpageT Null = new FpdfTextpageT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfFormHandleT
    {
        private readonly IntPtr _pointer;
        /// <summary>
        /// Null is a static readonly field of each struct; every struct has its own Null, and they
        /// are not interchangeable.
        /// </summary>
        public static readonly FpdfFormHandleT Null = new FpdfFormHandleT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfAnnotationT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfAnnotationT Null = new FpdfAnnotationT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfPageobjectT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfPageobjectT Null = new FpdfPageobjectT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfPageobjectmarkT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfPageobjectmarkT Null = new FpdfPageobjectmarkT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfFontT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfFontT Null = new FpdfFontT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfBitmapT
    {
        private readonly IntPtr _pointer;
        /// <summary>
        /// Copying a struct copies only the pointer, so every copy refers to the same native
        /// object; NativeWrapper&lt;T&gt; stores the handle this way.
        /// </summary>
        public static readonly FpdfBitmapT Null = new FpdfBitmapT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfBookmarkT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfBookmarkT Null = new FpdfBookmarkT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfDestT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfDestT Null = new FpdfDestT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfActionT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfActionT Null = new FpdfActionT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfLinkT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfLinkT Null = new FpdfLinkT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfPagelinkT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfPagelinkT Null = new FpdfPagelinkT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfSchhandleT
    {
        private readonly IntPtr _pointer;
        /// <summary>
        /// Like the other handles, a search handle that comes back zero is told apart only through
        /// IsNull, since the value itself is not exposed.
        /// </summary>
        public static readonly FpdfSchhandleT Null = new FpdfSchhandleT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfAttachmentT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfAttachmentT Null = new FpdfAttachmentT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfAvailT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfAvailT Null = new FpdfAvailT();
        /// <summary>
        /// Sequential layout with one IntPtr makes the size 8 bytes in a 64-bit process and 4 in a
        /// 32-bit one.
        /// </summary>
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfClippathT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfClippathT Null = new FpdfClippathT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfGlyphpathT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfGlyphpathT Null = new FpdfGlyphpathT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfPathsegmentT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfPathsegmentT Null = new FpdfPathsegmentT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfJavascriptActionT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfJavascriptActionT Null = new FpdfJavascriptActionT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfPagerangeT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfPagerangeT Null = new FpdfPagerangeT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfSignatureT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfSignatureT Null = new FpdfSignatureT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfStructtreeT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfStructtreeT Null = new FpdfStructtreeT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfStructelementT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfStructelementT Null = new FpdfStructelementT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfStructelementAttrT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfStructelementAttrT Null = new FpdfStructelementAttrT();
        public bool IsNull => _pointer == IntPtr.Zero;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FpdfXobjectT
    {
        private readonly IntPtr _pointer;
        public static readonly FpdfXobjectT Null = new FpdfXobjectT();
        /// <summary>
        /// As with every handle here, IsNull is true only for a zero pointer; any nonzero value
        /// counts as a handle, whether or not it is still valid.
        /// </summary>
        public bool IsNull => _pointer == IntPtr.Zero;
    }
}
