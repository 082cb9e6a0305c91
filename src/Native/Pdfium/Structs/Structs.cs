using System;
using System.Runtime.InteropServices;

namespace Pdfium.Net.Native.Pdfium.Structs
{
    // Data types with the layout of PDFium's public headers. They are classes, so a native call
    // receives them by pointer; every field is blittable, so the native side writes straight into
    // the managed instance.

    /// <summary> FS_MATRIX: the transformation matrix (a b 0; c d 0; e f 1). </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FSMatrix
    {
        public float A, B, C, D, E, F;

        public FSMatrix(float a, float b, float c, float d, float e, float f)
        {
            A = a; B = b; C = c; D = d; E = e; F = f;
        }
    }

    /// <summary> FS_POINTF. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FSPointF
    {
        public float X, Y;

        public FSPointF(float x, float y)
        {
            X = x; Y = y;
        }
    }

    /// <summary> FS_RECTF. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FSRectF
    {
        public float Left, Top, Right, Bottom;

        public FSRectF() { }

        public FSRectF(float left, float top, float right, float bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }
    }

    /// <summary> FS_QUADPOINTSF. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FSQuadPointsF
    {
        public float X1, Y1, X2, Y2, X3, Y3, X4, Y4;
    }

    /// <summary> FS_SIZEF. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FSSizeF
    {
        public float Width, Height;

        public FSSizeF() { }

        public FSSizeF(float width, float height)
        {
            Width = width; Height = height;
        }
    }

    /// <summary> FPDF_IMAGEOBJ_METADATA. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FpdfImageObjMetaData
    {
        public uint Width;
        public uint Height;
        public float HorizontalDpi;
        public float VerticalDpi;
        public uint BitsPerPixel;
        public int Colorspace;
        public int MarkedContentId;
    }

    /// <summary>
    /// FPDF_FORMFILLINFO, version 1 and 2. PDFium keeps its address for the life of the form
    /// environment, so the instance is pinned by its owner. A zero callback is one that the host
    /// does not provide.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FpdfFormFillInfo
    {
        public int Version;
        public IntPtr Release;
        public IntPtr FFI_Invalidate;
        public IntPtr FFI_OutputSelectedRect;
        public IntPtr FFI_SetCursor;
        public IntPtr FFI_SetTimer;
        public IntPtr FFI_KillTimer;
        public IntPtr FFI_GetLocalTime;
        public IntPtr FFI_OnChange;
        public IntPtr FFI_GetPage;
        public IntPtr FFI_GetCurrentPage;
        public IntPtr FFI_GetRotation;
        public IntPtr FFI_ExecuteNamedAction;
        public IntPtr FFI_SetTextFieldFocus;
        public IntPtr FFI_DoURIAction;
        public IntPtr FFI_DoGoToAction;
        public IntPtr m_pJsPlatform;
        public int xfa_disabled;
        public IntPtr FFI_DisplayCaret;
        public IntPtr FFI_GetCurrentPageIndex;
        public IntPtr FFI_SetCurrentPage;
        public IntPtr FFI_GotoURL;
        public IntPtr FFI_GetPageViewRect;
        public IntPtr FFI_PageEvent;
        public IntPtr FFI_PopupMenu;
        public IntPtr FFI_OpenFile;
        public IntPtr FFI_EmailTo;
        public IntPtr FFI_UploadTo;
        public IntPtr FFI_GetPlatform;
        public IntPtr FFI_GetLanguage;
        public IntPtr FFI_DownloadFromURL;
        public IntPtr FFI_PostRequestURL;
        public IntPtr FFI_PutRequestURL;
        public IntPtr FFI_OnFocusChange;
        public IntPtr FFI_DoURIActionWithKeyboardModifier;
    }

    /// <summary> FPDF_LIBRARY_CONFIG. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FpdfLibraryConfig
    {
        public int Version;
        public IntPtr m_pUserFontPaths;
        public IntPtr m_pIsolate;
        public uint m_v8EmbedderSlot;
        public IntPtr m_pPlatform;
        public int m_RendererType;
        public int m_FontLibraryType;
        public int m_BrotliEnabled;
        public int m_IsolatePerDocument;
    }

    /// <summary> FPDF_COLORSCHEME. FPDF_DWORD is a C unsigned long, 64 bits on 64-bit Linux. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FpdfColorScheme
    {
        public ulong PathFillColor;
        public ulong PathStrokeColor;
        public ulong TextFillColor;
        public ulong TextStrokeColor;
    }

    /// <summary> IFSDK_PAUSE. NeedToPauseNow is a function pointer. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class IFSdkPause
    {
        public int Version;
        public IntPtr NeedToPauseNow;
        public IntPtr User;
    }

    /// <summary> FX_FILEAVAIL. IsDataAvail is a function pointer. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FXFileAvail
    {
        public int Version;
        public IntPtr IsDataAvail;
    }

    /// <summary> FX_DOWNLOADHINTS. AddSegment is a function pointer. </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FXDownLoadHints
    {
        public int Version;
        public IntPtr AddSegment;
    }
}
