using System;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Native.Pdfium.Enums;

namespace Pdfium.Net.Extension
{
    /// <summary>
    /// Converts the public enums to and from the integers that PDFium takes.
    /// </summary>
    public static class EnumExtension
    {
        public static int ToInt(this Enum value)
        {
            return Convert.ToInt32(value);
        }

        public static uint ToUint(this Enum value)
        {
            return unchecked((uint)Convert.ToInt64(value));
        }

        public static T ToEnum<T>(this int value) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), value);
        }

        public static T ToEnum<T>(this uint value) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), unchecked((int)value));
        }

        /// <summary> PdfRenderFlags has the values of PDFium's render flags. </summary>
        public static FpdfRenderFlags ToFpdfRenderFlags(this PdfRenderFlags flags)
        {
            return (FpdfRenderFlags)(int)flags;
        }
    }
}
