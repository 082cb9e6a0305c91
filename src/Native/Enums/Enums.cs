/*
 * Public enums whose integer values are the ones PDFium's C API takes, so EnumExtension's ToInt,
 * ToUint and ToEnum convert by plain casts with no lookup table. The [Flags] enums are bit sets to
 * be OR-ed together; the others name single choices. Some members share a value and some value
 * ranges leave gaps; the comments below trace the cases that matter.
 */
using System;

namespace Pdfium.Net.Native.Enums
{
    // The public enums. Where one stands for a PDFium constant set, its values are that header's.

    /// <summary> Render flags, with the values of fpdfview.h's FPDF_RenderPage* flags. </summary>
    [Flags]
    public enum PdfRenderFlags
    {
        /// <summary>
        /// Zero sets no bit, so a caller that passes NONE gets PDFium's default rendering.
        /// </summary>
        NONE = 0,
        Annotations = 0x01,
        LcdText = 0x02,
        NoNativeText = 0x04,
        Grayscale = 0x08,
        ReverseByteOrder = 0x10,
        ConvertFillToStroke = 0x20,
        /// <summary>
        /// Bits 0x40, 0x80 and 0x100 are skipped, so FpdfRenderFlags' debug and no-catch bits can't
        /// be asked for through this enum; the cast in ToFpdfRenderFlags keeps the bits as they
        /// are, e.g. Annotations | PRINTING = 0x801 becomes FPDF_ANNOT | FPDF_PRINTING.
        /// </summary>
        LimitImageCacheSize = 0x200,
        ForceHalftone = 0x400,
        PRINTING = 0x800,
        NoSmoothText = 0x1000,
        NoSmoothImage = 0x2000,
        NoSmoothPath = 0x4000,
    }

    /// <summary> Page rotation, clockwise, as FPDF_RenderPageBitmap's rotate. </summary>
    public enum PdfRotation
    {
        /// <summary>
        /// Each value counts clockwise quarter turns, so the angle is value times 90: Rotate270 is
        /// 3.
        /// </summary>
        Rotate0 = 0,
        Rotate90 = 1,
        Rotate180 = 2,
        Rotate270 = 3,
    }

    /// <summary> FPDFText_FindStart flags. </summary>
    [Flags]
    public enum PdfSearchFlags
    {
        None = 0,
        /// <summary>
        /// Bits combine: MatchCase | MatchWholeWord is 3, and None (0) searches with neither.
        /// </summary>
        MatchCase = 0x01,
        MatchWholeWord = 0x02,
        Consecutive = 0x04,
    }

    /// <summary> FPDF_SaveAsCopy flags. </summary>
    public enum PdfSaveFlags
    {
        /// <summary>
        /// The values are single bits 1, 2 and 4, but the enum has no [Flags], so ToString of an OR
        /// of them prints a number rather than names.
        /// </summary>
        Incremental = 1 << 0,
        No_Incremental = 1 << 1,
        Remove_Security = 1 << 2,
    }

    /// <summary> How a page is fitted to the printed sheet. </summary>
    public enum PdfPrintMode
    {
        /// <summary> The page fills the whole sheet; what falls in the printer's margins is cut. </summary>
        CutMargin,
        /// <summary> The page is shrunk to fit inside the printer's margins. </summary>
        ShrinkToMargin,
    }

    /// <summary> FPDF_TEXTRENDERMODE. </summary>
    public enum PdfTextRenderMode
    {
        /// <summary>
        /// Unknown is negative: ToUint gives unchecked((uint)-1) = 4294967295, and ToEnum on that
        /// uint casts back to -1, so the round trip returns Unknown.
        /// </summary>
        Unknown = -1,
        Fill = 0,
        Stroke = 1,
        FillStroke = 2,
        Invisible = 3,
        FillClip = 4,
        StrokeClip = 5,
        FillStrokeClip = 6,
        Clip = 7,
    }

    /// <summary> FPDF_FONT_* types for FPDFText_LoadFont. </summary>
    public enum PdfFontTypes
    {
        Type1 = 1,
        TrueType = 2,
    }

    /// <summary> FPDF_FORMFIELD_* types. </summary>
    public enum PdfFormField
    {
        /// <summary>
        /// Zero is Unknown; the XFA field types follow on from 8 to 15 after the plain types 1 to
        /// 7.
        /// </summary>
        Unknown = 0,
        PushButton = 1,
        CheckBox = 2,
        RadioButton = 3,
        ComboBox = 4,
        ListBox = 5,
        TextField = 6,
        Signature = 7,
        Xfa = 8,
        XfaCheckBox = 9,
        XfaComboBox = 10,
        XfaImageField = 11,
        XfaListBox = 12,
        XfaPushButton = 13,
        XfaSignature = 14,
        XfaTextField = 15,
    }

    /// <summary> FPDF_FORMFLAG_* field flags. </summary>
    [Flags]
    public enum PdfFormflags
    {
        None = 0,
        /// <summary>
        /// Bit positions matter: general flags use bits 0-2, text-field flags bits 12-13
        /// (TextMultiline = 4096) and choice flags bits 17, 18 and 21, so one mask can test any
        /// mix.
        /// </summary>
        ReadOnly = 1 << 0,
        Required = 1 << 1,
        NoExport = 1 << 2,
        TextMultiline = 1 << 12,
        TextPassword = 1 << 13,
        ChoiceCombo = 1 << 17,
        ChoiceEdit = 1 << 18,
        ChoiceMultiSelect = 1 << 21,
    }

    /// <summary> FPDF_ANNOT_* subtypes. </summary>
    public enum PdfAnnotSubtypes
    {
        /// <summary>
        /// UnKnown is 0 and the subtypes run without gaps from 1 to 28, so a value above 28 maps to
        /// no named member.
        /// </summary>
        UnKnown = 0,
        Text = 1,
        Link = 2,
        FreeText = 3,
        Line = 4,
        Square = 5,
        Circle = 6,
        Polygon = 7,
        Polyline = 8,
        Highlight = 9,
        Underline = 10,
        Squiggly = 11,
        Strikeout = 12,
        Stamp = 13,
        Caret = 14,
        Ink = 15,
        Popup = 16,
        FileAttachment = 17,
        Sound = 18,
        Movie = 19,
        Widget = 20,
        Screen = 21,
        PrinterMark = 22,
        TrapNet = 23,
        WaterMark = 24,
        ThreeD = 25,
        RichMedia = 26,
        XfaWidget = 27,
        Redact = 28,
    }

    /// <summary> FPDFDOC_AACTION_* document additional actions. </summary>
    public enum PdfDocAction
    {
        /// <summary>
        /// The values run without gaps from 0x10 to 0x14.
        /// </summary>
        WC = 0x10,
        WS = 0x11,
        DS = 0x12,
        WP = 0x13,
        DP = 0x14,
    }

    /// <summary> FWL_EVENTFLAG key and button modifiers. </summary>
    [Flags]
    public enum PdfFwlEventFlags
    {
        None = 0,
        /// <summary>
        /// Modifier keys take bits 0-3, KeyPad and AutoRepeat bits 4-5 and the mouse buttons bits
        /// 6-8, so ShiftKey | LeftButtonDown is 0x41.
        /// </summary>
        ShiftKey = 1 << 0,
        ControlKey = 1 << 1,
        AltKey = 1 << 2,
        MetaKey = 1 << 3,
        KeyPad = 1 << 4,
        AutoRepeat = 1 << 5,
        LeftButtonDown = 1 << 6,
        MiddleButtonDown = 1 << 7,
        RightButtonDown = 1 << 8,
    }

    /// <summary> FWL_VKEYCODE virtual key codes. </summary>
    public enum PdfFwlVkeyCodes
    {
        /// <summary>
        /// Some names share a value (Kana and Hangul 0x15, Hanja and Kanji 0x19, LWin and Command
        /// 0x5B); such pairs compare equal, and ToString may report either name.
        /// </summary>
        Back = 0x08,
        Tab = 0x09,
        NewLine = 0x0A,
        Clear = 0x0C,
        Return = 0x0D,
        Shift = 0x10,
        Control = 0x11,
        Menu = 0x12,
        Pause = 0x13,
        Capital = 0x14,
        Kana = 0x15,
        Hangul = 0x15,
        Junja = 0x17,
        Final = 0x18,
        Hanja = 0x19,
        Kanji = 0x19,
        Escape = 0x1B,
        Convert = 0x1C,
        NonConvert = 0x1D,
        Accept = 0x1E,
        ModeChange = 0x1F,
        Space = 0x20,
        Prior = 0x21,
        Next = 0x22,
        End = 0x23,
        Home = 0x24,
        Left = 0x25,
        Up = 0x26,
        Right = 0x27,
        Down = 0x28,
        Select = 0x29,
        Print = 0x2A,
        Execute = 0x2B,
        Snapshot = 0x2C,
        Insert = 0x2D,
        Delete = 0x2E,
        Help = 0x2F,
        /// <summary>
        /// Key0 to Key9 are 0x30 to 0x39 and A to Z are 0x41 to 0x5A, the ASCII codes of the digit
        /// and upper-case letter characters, so (char)code gives the key's character.
        /// </summary>
        Key0 = 0x30,
        Key1 = 0x31,
        Key2 = 0x32,
        Key3 = 0x33,
        Key4 = 0x34,
        Key5 = 0x35,
        Key6 = 0x36,
        Key7 = 0x37,
        Key8 = 0x38,
        Key9 = 0x39,
        A = 0x41,
        B = 0x42,
        C = 0x43,
        D = 0x44,
        E = 0x45,
        F = 0x46,
        G = 0x47,
        H = 0x48,
        I = 0x49,
        J = 0x4A,
        K = 0x4B,
        L = 0x4C,
        M = 0x4D,
        N = 0x4E,
        O = 0x4F,
        P = 0x50,
        Q = 0x51,
        R = 0x52,
        S = 0x53,
        T = 0x54,
        U = 0x55,
        V = 0x56,
        W = 0x57,
        X = 0x58,
        Y = 0x59,
        Z = 0x5A,
        LWin = 0x5B,
        Command = 0x5B,
        RWin = 0x5C,
        Apps = 0x5D,
        Sleep = 0x5F,
        /// <summary>
        /// NumPadN is 0x60 + N: NumPad7 is 0x67.
        /// </summary>
        NumPad0 = 0x60,
        NumPad1 = 0x61,
        NumPad2 = 0x62,
        NumPad3 = 0x63,
        NumPad4 = 0x64,
        NumPad5 = 0x65,
        NumPad6 = 0x66,
        NumPad7 = 0x67,
        NumPad8 = 0x68,
        NumPad9 = 0x69,
        Multiply = 0x6A,
        Add = 0x6B,
        Separator = 0x6C,
        Subtract = 0x6D,
        Decimal = 0x6E,
        Divide = 0x6F,
        /// <summary>
        /// Fn is 0x6F + n, so F24 is 0x6F + 24 = 0x87.
        /// </summary>
        F1 = 0x70,
        F2 = 0x71,
        F3 = 0x72,
        F4 = 0x73,
        F5 = 0x74,
        F6 = 0x75,
        F7 = 0x76,
        F8 = 0x77,
        F9 = 0x78,
        F10 = 0x79,
        F11 = 0x7A,
        F12 = 0x7B,
        F13 = 0x7C,
        F14 = 0x7D,
        F15 = 0x7E,
        F16 = 0x7F,
        F17 = 0x80,
        F18 = 0x81,
        F19 = 0x82,
        F20 = 0x83,
        F21 = 0x84,
        F22 = 0x85,
        F23 = 0x86,
        F24 = 0x87,
        NunLock = 0x90,
        Scroll = 0x91,
        LShift = 0xA0,
        RShift = 0xA1,
        LControl = 0xA2,
        RControl = 0xA3,
        LMenu = 0xA4,
        RMenu = 0xA5,
        BROWSER_Back = 0xA6,
        BROWSER_Forward = 0xA7,
        BROWSER_Refresh = 0xA8,
        BROWSER_Stop = 0xA9,
        BROWSER_Search = 0xAA,
        BROWSER_Favorites = 0xAB,
        BROWSER_Home = 0xAC,
        VOLUME_Mute = 0xAD,
        VOLUME_Down = 0xAE,
        VOLUME_Up = 0xAF,
        MEDIA_NEXT_Track = 0xB0,
        MEDIA_PREV_Track = 0xB1,
        MEDIA_Stop = 0xB2,
        MEDIA_PLAY_Pause = 0xB3,
        MEDIA_LAUNCH_Mail = 0xB4,
        MEDIA_LAUNCH_MEDIA_Select = 0xB5,
        MEDIA_LAUNCH_APP1 = 0xB6,
        MEDIA_LAUNCH_APP2 = 0xB7,
        OEM_1 = 0xBA,
        OEM_Plus = 0xBB,
        OEM_Comma = 0xBC,
        OEM_Minus = 0xBD,
        OEM_Period = 0xBE,
        OEM_2 = 0xBF,
        OEM_3 = 0xC0,
        OEM_4 = 0xDB,
        OEM_5 = 0xDC,
        OEM_6 = 0xDD,
        OEM_7 = 0xDE,
        OEM_8 = 0xDF,
        OEM_102 = 0xE2,
        ProcessKey = 0xE5,
        Packet = 0xE7,
        Attn = 0xF6,
        Crsel = 0xF7,
        Exsel = 0xF8,
        Ereof = 0xF9,
        Play = 0xFA,
        Zoom = 0xFB,
        NoName = 0xFC,
        PA1 = 0xFD,
        OEM_Clear = 0xFE,
        /// <summary>
        /// Unknown is declared last but holds 0, and no other member here has that value.
        /// </summary>
        Unknown = 0,
    }

    /// <summary> FPDF_LINECAP_*. </summary>
    public enum PdfLineCap
    {
        Butt = 0,
        Round = 1,
        ProjectingSquare = 2,
    }

    /// <summary> FPDF_LINEJOIN_*. </summary>
    public enum PdfLineJoin
    {
        Miter = 0,
        Round = 1,
        Bevel = 2,
    }

    /// <summary> FPDF_FILLMODE_*. </summary>
    public enum PdfFillMode
    {
        /// <summary>
        /// None is 0, so a default-initialised PdfFillMode field reads as None.
        /// </summary>
        None = 0,
        Alternate = 1,
        Winding = 2,
    }

    /// <summary> FPDF_PAGEOBJ_* types. </summary>
    public enum PdfPageObjType
    {
        /// <summary>
        /// Zero is Unknown; the known types run from 1 to 5.
        /// </summary>
        Unknown = 0,
        Text = 1,
        Path = 2,
        Image = 3,
        Shading = 4,
        Form = 5,
    }

    /// <summary> FPDF_FILEIDTYPE. </summary>
    public enum PdfFileidType
    {
        Permanent = 0,
        Changing = 1,
    }

    /// <summary> FPDF_DUPLEXTYPE. </summary>
    public enum PdfDuplexType
    {
        /// <summary>
        /// Only the first member has an explicit value; the rest count on from it, giving Simplex
        /// 1, DuplexFlipShortEdge 2 and DuplexFlipLongEdge 3.
        /// </summary>
        DuplexUndefined = 0,
        Simplex,
        DuplexFlipShortEdge,
        DuplexFlipLongEdge,
    }

    /// <summary> Font descriptor flags (PDF 32000-1:2008, 9.8.2), as FPDFText_GetFontInfo gives them. </summary>
    [Flags]
    public enum PdfFxfontFlags
    {
        None = 0,
        FixedPitch = 1 << 0,
        Serif = 1 << 1,
        Symbolic = 1 << 2,
        Script = 1 << 3,
        /// <summary>
        /// Bit 4 (value 16) has no member, so NonSymbolic is 32; FixedPitch | Italic is 65.
        /// </summary>
        NonSymbolic = 1 << 5,
        Italic = 1 << 6,
        /// <summary>
        /// These three take bits 16-18; a value of 0x10000 or more is made of them.
        /// </summary>
        AllCap = 1 << 16,
        SmallCap = 1 << 17,
        ForceBold = 1 << 18,
    }
}
