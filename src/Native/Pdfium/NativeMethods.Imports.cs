/*
 * Declares the managed entry points into the native pdfium library as static extern methods on a
 * nested struct, each bound by EntryPoint to the exported C name and, for all but two, called with
 * the Cdecl convention. Nothing here keeps managed state: every call passes typed handles that
 * earlier calls returned, so the natural chain runs from library init to a document, then to a
 * page, then to text pages, annotations, page objects or form handles, and finally closes them
 * again in reverse. Strings cross as narrow LPStr or UTF-16 LPWStr, and bulk data comes back
 * through a ref or out byte, or through an array, together with an explicit length. Most getters
 * follow a size-then-fill pattern in which one call reports the needed length and a second call
 * writes into a buffer of that size.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Pdfium.Net.Native.Pdfium.Enums;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Native.Pdfium
{
    public partial class NativeMethods
    {
        /// <summary>
        /// Declares no instance fields, only static externs, so it acts purely as a container for
        /// the bindings. The internal modifier keeps these raw signatures, with their unchecked
        /// handles and caller-sized buffers, inside the assembly.
        /// </summary>
        internal struct Internal
        {
            /// <summary>
            /// Reports whether the engine can create annotations of this subtype code. Check it
            /// before FPDFPageCreateAnnot, which returns an empty handle for a subtype it cannot
            /// create.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_IsSupportedSubtype", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotIsSupportedSubtype(int subtype);

            /// <summary>
            /// Adds the annotation to the page and returns an open handle. Release that handle with
            /// FPDFPageCloseAnnot when done; the annotation itself stays in the page.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_CreateAnnot", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfAnnotationT FPDFPageCreateAnnot(FpdfPageT page, int subtype);

            /// <summary>
            /// Valid indices for FPDFPageGetAnnot and FPDFPageRemoveAnnot run from 0 to count - 1,
            /// so a page with 3 annotations accepts 0, 1 and 2.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetAnnotCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageGetAnnotCount(FpdfPageT page);

            /// <summary>
            /// Returns an annotation handle for the index. The caller must close it with
            /// FPDFPageCloseAnnot. An index outside 0 to count - 1 yields an empty handle.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetAnnot", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfAnnotationT FPDFPageGetAnnot(FpdfPageT page, int index);

            /// <summary>
            /// Reverse of FPDFPageGetAnnot: gives the position of an open handle within the page,
            /// or -1 when the handle does not belong to it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetAnnotIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageGetAnnotIndex(FpdfPageT page, FpdfAnnotationT annot);

            /// <summary>
            /// Releases only the handle; the annotation remains part of the page. Using the handle
            /// after this call reaches freed native memory.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_CloseAnnot", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageCloseAnnot(FpdfAnnotationT annot);

            /// <summary>
            /// Removes by position rather than by handle. A caller holding a handle gets the
            /// position from FPDFPageGetAnnotIndex first. Returns false for an index out of range.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_RemoveAnnot", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageRemoveAnnot(FpdfPageT page, int index);

            /// <summary>
            /// Returns the subtype as the engine's integer code. This is the same code space that
            /// FPDFAnnotIsSupportedSubtype and FPDFPageCreateAnnot take.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetSubtype", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetSubtype(FpdfAnnotationT annot);

            /// <summary>
            /// Identifies the subtypes whose appearance can be edited as page objects. The append,
            /// update, get and remove object calls below apply to annotations that pass this check.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_IsObjectSupportedSubtype", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotIsObjectSupportedSubtype(int subtype);

            /// <summary>
            /// After changing an object that already belongs to the annotation, such as its color
            /// or matrix, call this so the change reaches the annotation's appearance. A nonzero
            /// result means success.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_UpdateObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotUpdateObject(FpdfAnnotationT annot, FpdfPageobjectT obj);

            /// <summary>
            /// Adds one stroke built from point_count points and returns the new stroke's index, or
            /// -1 on failure. A stroke of 3 points occupies 3 consecutive FSPointF values.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_AddInkStroke", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotAddInkStroke(FpdfAnnotationT annot, FSPointF points, ulong point_count);

            /// <summary>
            /// Deletes all ink strokes of the annotation at once. This block has no call that
            /// removes a single stroke.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_RemoveInkList", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotRemoveInkList(FpdfAnnotationT annot);

            /// <summary>
            /// Moves the page object into the annotation, which then owns it. The caller must not
            /// also insert it into a page or free it with FPDFPageObjDestroy.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_AppendObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotAppendObject(FpdfAnnotationT annot, FpdfPageobjectT obj);

            /// <summary>
            /// Upper bound, exclusive, for the indices taken by FPDFAnnotGetObject and
            /// FPDFAnnotRemoveObject.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetObjectCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetObjectCount(FpdfAnnotationT annot);

            /// <summary>
            /// The returned object is still owned by the annotation. The caller may read or modify
            /// it, then call FPDFAnnotUpdateObject, but must not destroy it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectT FPDFAnnotGetObject(FpdfAnnotationT annot, int index);

            /// <summary>
            /// Removes the object at the index and frees it. Any handle obtained earlier for that
            /// object becomes unusable.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_RemoveObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotRemoveObject(FpdfAnnotationT annot, int index);

            /// <summary>
            /// type selects the slot to write: 0 for the main color, 1 for the interior color.
            /// Components are 0–255, and A is opacity, so 255 is opaque and 128 is about half
            /// transparent.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_SetColor", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotSetColor(FpdfAnnotationT annot, uint type, int R, int G, int B, int A);

            /// <summary>
            /// Reads the same slots as FPDFAnnotSetColor. When it returns false, the four out
            /// values carry no meaning.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetColor", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotGetColor(FpdfAnnotationT annot, uint type, out int R, out int G, out int B, out int A);

            /// <summary>
            /// True for subtypes that carry quad-point attachment points, such as highlight or
            /// underline. The four attachment-point calls below expect this to be true.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_HasAttachmentPoints", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotHasAttachmentPoints(FpdfAnnotationT annot);

            /// <summary>
            /// Overwrites the quad at quad_index; use FPDFAnnotAppendAttachmentPoints to add one. A
            /// quad is four corner points, eight floats in all.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_SetAttachmentPoints", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotSetAttachmentPoints(FpdfAnnotationT annot, ulong quad_index, FSQuadPointsF quad_points);

            /// <summary>
            /// Adds a quad after the existing ones, so it takes index count - 1 once it has been
            /// appended.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_AppendAttachmentPoints", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotAppendAttachmentPoints(FpdfAnnotationT annot, FSQuadPointsF quad_points);

            /// <summary>
            /// Valid quad_index values for the get and set calls are 0 through this count - 1.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_CountAttachmentPoints", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ulong FPDFAnnotCountAttachmentPoints(FpdfAnnotationT annot);

            /// <summary>
            /// The engine writes the four corners of the chosen quad into quad_points.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetAttachmentPoints", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotGetAttachmentPoints(FpdfAnnotationT annot, ulong quad_index, FSQuadPointsF quad_points);

            /// <summary>
            /// Sets the annotation rectangle in page coordinates measured in points.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_SetRect", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotSetRect(FpdfAnnotationT annot, FSRectF rect);

            /// <summary>
            /// The engine writes into rect. false means the annotation has no usable rectangle.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetRect", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotGetRect(FpdfAnnotationT annot, FSRectF rect);

            /// <summary>
            /// Returns the vertex count of a polygon or polyline annotation. length is the buffer
            /// capacity in points, so calling with length 0 first gives the size to allocate.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetVertices", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetVertices(FpdfAnnotationT annot, FSPointF buffer, uint length);

            /// <summary>
            /// Number of strokes in an ink annotation. It bounds path_index for
            /// FPDFAnnotGetInkListPath.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetInkListCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetInkListCount(FpdfAnnotationT annot);

            /// <summary>
            /// Returns the number of points in stroke path_index and writes up to length of them. A
            /// first call with length 0 gives the size.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetInkListPath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetInkListPath(FpdfAnnotationT annot, uint path_index, FSPointF buffer, uint length);

            /// <summary>
            /// Writes the two end points of a line annotation into start and end.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetLine", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotGetLine(FpdfAnnotationT annot, FSPointF start, FSPointF end);

            /// <summary>
            /// The two radii set corner rounding and border_width sets the line width, all in
            /// points.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_SetBorder", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotSetBorder(FpdfAnnotationT annot, float horizontal_radius, float vertical_radius, float border_width);

            /// <summary>
            /// Reads the three values written by FPDFAnnotSetBorder; they are meaningful only when
            /// the call returns true.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetBorder", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotGetBorder(FpdfAnnotationT annot, out float horizontal_radius, out float vertical_radius, out float border_width);

            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormAdditionalActionJavaScript", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetFormAdditionalActionJavaScript(FpdfFormHandleT hHandle, FpdfAnnotationT annot, int @event, ref byte buffer, uint buflen);

            /// <summary>
            /// key is a dictionary key of the annotation, such as Contents, marshaled as a narrow
            /// string.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_HasKey", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotHasKey(FpdfAnnotationT annot, [MarshalAs(UnmanagedType.LPStr)] string key);

            /// <summary>
            /// Returns the engine's object-type code for the value under key, which tells the
            /// caller whether FPDFAnnotGetStringValue or FPDFAnnotGetNumberValue applies.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetValueType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetValueType(FpdfAnnotationT annot, [MarshalAs(UnmanagedType.LPStr)] string key);

            /// <summary>
            /// The key is marshaled as a narrow string, and the value as UTF-16 with a terminator,
            /// matching the engine's byte-string keys and wide-string values.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_SetStringValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotSetStringValue(FpdfAnnotationT annot, [MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPWStr)] string value);

            /// <summary>
            /// Writes the value as UTF-16LE starting at buffer and returns the needed byte count
            /// including the terminator, so Hi needs 6 bytes. Passing ref on the first element of a
            /// byte array lets the engine fill the array; buflen must not exceed its length.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetStringValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetStringValue(FpdfAnnotationT annot, [MarshalAs(UnmanagedType.LPStr)] string key, ref byte buffer, uint buflen);

            /// <summary>
            /// Returns false when the key is missing or its value is not a number. In that case
            /// value carries no meaning.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetNumberValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotGetNumberValue(FpdfAnnotationT annot, [MarshalAs(UnmanagedType.LPStr)] string key, out float value);

            /// <summary>
            /// appearanceMode chooses the normal, rollover or down appearance (0, 1 or 2), and
            /// value is the content stream text as UTF-16.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_SetAP", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotSetAP(FpdfAnnotationT annot, int appearanceMode, [MarshalAs(UnmanagedType.LPWStr)] string value);

            /// <summary>
            /// Same size-then-fill pattern as FPDFAnnotGetStringValue. The result is UTF-16LE
            /// bytes, and the return value counts bytes, terminator included.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetAP", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetAP(FpdfAnnotationT annot, int appearanceMode, ref byte buffer, uint buflen);

            /// <summary>
            /// Follows a key that refers to another annotation, such as Popup. The result is a new
            /// handle that needs FPDFPageCloseAnnot like any other.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetLinkedAnnot", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfAnnotationT FPDFAnnotGetLinkedAnnot(FpdfAnnotationT annot, [MarshalAs(UnmanagedType.LPStr)] string key);

            /// <summary>
            /// Returns the annotation flag bits. Hidden is 2 and Print is 4, so an annotation with
            /// both reads 6.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFlags", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetFlags(FpdfAnnotationT annot);

            /// <summary>
            /// Replaces all bits at once. To add Print to flags that read 2, pass 2 | 4 = 6, not 4.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_SetFlags", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotSetFlags(FpdfAnnotationT annot, int flags);

            /// <summary>
            /// Reads the flags of the form field behind the widget, not the annotation flags;
            /// ReadOnly is 1 and Required is 2. Needs the handle from
            /// FPDFDOC_InitFormFillEnvironment.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormFieldFlags", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetFormFieldFlags(FpdfFormHandleT handle, FpdfAnnotationT annot);

            /// <summary>
            /// Hit-tests a page-coordinate point against form fields. Returns an annotation handle
            /// to close with FPDFPageCloseAnnot, or an empty handle when no field is there.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormFieldAtPoint", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfAnnotationT FPDFAnnotGetFormFieldAtPoint(FpdfFormHandleT hHandle, FpdfPageT page, FSPointF point);

            /// <summary>
            /// Fully qualified field name as UTF-16LE. The result is the byte count including the
            /// terminator.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormFieldName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetFormFieldName(FpdfFormHandleT hHandle, FpdfAnnotationT annot, ref byte buffer, uint buflen);

            /// <summary>
            /// Alternate (tooltip) name of the field, using the same UTF-16LE byte-count pattern.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormFieldAlternateName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetFormFieldAlternateName(FpdfFormHandleT hHandle, FpdfAnnotationT annot, ref byte buffer, uint buflen);

            /// <summary>
            /// Returns the form field type code, or -1 when the annotation is not a form widget.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormFieldType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetFormFieldType(FpdfFormHandleT hHandle, FpdfAnnotationT annot);

            /// <summary>
            /// Current field value as UTF-16LE bytes. A first call with buflen 0 gives the size.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormFieldValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetFormFieldValue(FpdfFormHandleT hHandle, FpdfAnnotationT annot, ref byte buffer, uint buflen);

            /// <summary>
            /// Option count of a list or combo box, or -1 for fields without options. It bounds
            /// index for the two option calls below.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetOptionCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetOptionCount(FpdfFormHandleT hHandle, FpdfAnnotationT annot);

            /// <summary>
            /// Label of the option at index as UTF-16LE bytes, with the byte count returned.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetOptionLabel", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetOptionLabel(FpdfFormHandleT hHandle, FpdfAnnotationT annot, int index, ref byte buffer, uint buflen);

            /// <summary>
            /// True when the option at index is currently selected in the field.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_IsOptionSelected", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotIsOptionSelected(FpdfFormHandleT handle, FpdfAnnotationT annot, int index);

            /// <summary>
            /// Writes the font size of the field's text into value; it has no meaning when the call
            /// returns false.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFontSize", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotGetFontSize(FpdfFormHandleT hHandle, FpdfAnnotationT annot, out float value);

            /// <summary>
            /// True for a checked checkbox or a selected radio button. The result is meaningful
            /// only for those field types.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_IsChecked", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotIsChecked(FpdfFormHandleT hHandle, FpdfAnnotationT annot);

            /// <summary>
            /// Replaces the set of subtypes that can take keyboard focus. The engine reads count
            /// ints from subtypes, so count must not exceed the array length.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_SetFocusableSubtypes", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotSetFocusableSubtypes(FpdfFormHandleT hHandle, int[] subtypes, ulong count);

            /// <summary>
            /// Gives the length to allocate before FPDFAnnotGetFocusableSubtypes; a result of 2
            /// calls for an int[2].
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFocusableSubtypesCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetFocusableSubtypesCount(FpdfFormHandleT hHandle);

            /// <summary>
            /// Fills subtypes. count must be at least the value from
            /// FPDFAnnotGetFocusableSubtypesCount.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFocusableSubtypes", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotGetFocusableSubtypes(FpdfFormHandleT hHandle, int[] subtypes, ulong count);

            /// <summary>
            /// Returns the link handle behind a link annotation, for use with the FPDFLink calls;
            /// other subtypes give an empty handle.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetLink", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfLinkT FPDFAnnotGetLink(FpdfAnnotationT annot);

            /// <summary>
            /// Number of widgets that share this annotation's field, as in a radio button group.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormControlCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetFormControlCount(FpdfFormHandleT hHandle, FpdfAnnotationT annot);

            /// <summary>
            /// Position of this widget among its field's controls, or -1 on failure. For a group of
            /// three radio buttons, the positions are 0, 1 and 2.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormControlIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAnnotGetFormControlIndex(FpdfFormHandleT hHandle, FpdfAnnotationT annot);

            /// <summary>
            /// Value the widget exports when it is on, for checkboxes and radio buttons, as
            /// UTF-16LE bytes with the byte count returned.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_GetFormFieldExportValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAnnotGetFormFieldExportValue(FpdfFormHandleT hHandle, FpdfAnnotationT annot, ref byte buffer, uint buflen);

            /// <summary>
            /// Sets the URI action of a link annotation. uri is marshaled as a narrow string.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAnnot_SetURI", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAnnotSetURI(FpdfAnnotationT annot, [MarshalAs(UnmanagedType.LPStr)] string uri);

            /// <summary>
            /// Indices for FPDFDocGetAttachment and FPDFDocDeleteAttachment run from 0 to this
            /// count - 1.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDoc_GetAttachmentCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFDocGetAttachmentCount(FpdfDocumentT document);

            /// <summary>
            /// Adds an attachment entry under a UTF-16 name and returns its handle. The file bytes
            /// are supplied afterwards with FPDFAttachmentSetFile.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDoc_AddAttachment", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfAttachmentT FPDFDocAddAttachment(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPWStr)] string name);

            /// <summary>
            /// Returns a handle for the attachment at index, or an empty handle when the index is
            /// out of range.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDoc_GetAttachment", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfAttachmentT FPDFDocGetAttachment(FpdfDocumentT document, int index);

            /// <summary>
            /// Deleting by index moves later attachments up one position, so a loop that deletes
            /// several should run from the highest index down.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDoc_DeleteAttachment", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFDocDeleteAttachment(FpdfDocumentT document, int index);

            /// <summary>
            /// Writes the name as UTF-16LE and returns the byte count including the terminator.
            /// buflen is in bytes and is declared as ulong here.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAttachment_GetName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ulong FPDFAttachmentGetName(FpdfAttachmentT attachment, ref byte buffer, ulong buflen);

            /// <summary>
            /// key is looked up in the attachment's parameters, marshaled as a narrow string.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAttachment_HasKey", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAttachmentHasKey(FpdfAttachmentT attachment, [MarshalAs(UnmanagedType.LPStr)] string key);

            /// <summary>
            /// Object-type code of the value under key, used to choose a getter.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAttachment_GetValueType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAttachmentGetValueType(FpdfAttachmentT attachment, [MarshalAs(UnmanagedType.LPStr)] string key);

            /// <summary>
            /// The key is marshaled as a narrow string and the value as UTF-16, the same split as
            /// FPDFAnnotSetStringValue.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAttachment_SetStringValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAttachmentSetStringValue(FpdfAttachmentT attachment, [MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPWStr)] string value);

            /// <summary>
            /// UTF-16LE value with the byte count returned. A first call with buflen 0 gives the
            /// size.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAttachment_GetStringValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFAttachmentGetStringValue(FpdfAttachmentT attachment, [MarshalAs(UnmanagedType.LPStr)] string key, ref byte buffer, uint buflen);

            /// <summary>
            /// The engine copies len bytes from contents during the call.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAttachment_SetFile", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAttachmentSetFile(FpdfAttachmentT attachment, FpdfDocumentT document, byte[] contents, ulong len);

            /// <summary>
            /// Call first with a null buffer and buflen 0 so out_buflen reports the file size, then
            /// call again with an array of that size. For a 1024-byte file, the second call passes
            /// new byte[1024] and 1024.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAttachment_GetFile", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFAttachmentGetFile(FpdfAttachmentT attachment, byte[] buffer, ulong buflen, out ulong out_buflen);

            /// <summary>
            /// Returns nonzero when the document catalog marks the document as tagged.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFCatalog_IsTagged", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFCatalogIsTagged(FpdfDocumentT document);

            /// <summary>
            /// Starts availability tracking for progressive loading. file_avail answers whether
            /// byte ranges are present, and file reads them. Release the handle with
            /// FPDFAvailDestroy.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAvail_Create", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfAvailT FPDFAvailCreate(FXFileAvail file_avail, FPDF_FILEACCESS file);

            /// <summary>
            /// Frees the availability handle created by FPDFAvailCreate.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAvail_Destroy", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFAvailDestroy(FpdfAvailT avail);

            /// <summary>
            /// Returns 1 when the data is present, 0 when more is needed, and -1 on error. While it
            /// returns 0, hints receives the ranges to fetch; loop on it before
            /// FPDFAvailGetDocument.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAvail_IsDocAvail", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAvailIsDocAvail(FpdfAvailT avail, FXDownLoadHints hints);

            /// <summary>
            /// Call once FPDFAvailIsDocAvail reports 1. The result is an ordinary document handle,
            /// closed with FPDF_CloseDocument.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAvail_GetDocument", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDocumentT FPDFAvailGetDocument(FpdfAvailT avail, [MarshalAs(UnmanagedType.LPStr)] string password);

            /// <summary>
            /// Index of the page a linearized file delivers first, 0 for other files.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAvail_GetFirstPageNum", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAvailGetFirstPageNum(FpdfDocumentT doc);

            /// <summary>
            /// Same status values as FPDFAvailIsDocAvail, for one zero-based page.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAvail_IsPageAvail", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAvailIsPageAvail(FpdfAvailT avail, int page_index, FXDownLoadHints hints);

            /// <summary>
            /// Same status values, for the form data. Check it before setting up the form
            /// environment on a progressively loaded file.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAvail_IsFormAvail", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAvailIsFormAvail(FpdfAvailT avail, FXDownLoadHints hints);

            /// <summary>
            /// Returns 1 for a linearized file, 0 for a non-linearized file, and -1 when too little
            /// data has arrived to tell.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAvail_IsLinearized", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFAvailIsLinearized(FpdfAvailT avail);

            /// <summary>
            /// Passing an empty bookmark handle returns the first top-level entry. Following
            /// siblings from any entry covers one level.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBookmark_GetFirstChild", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfBookmarkT FPDFBookmarkGetFirstChild(FpdfDocumentT document, FpdfBookmarkT bookmark);

            /// <summary>
            /// Returns an empty handle after the last sibling, which is what ends a traversal loop.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBookmark_GetNextSibling", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfBookmarkT FPDFBookmarkGetNextSibling(FpdfDocumentT document, FpdfBookmarkT bookmark);

            /// <summary>
            /// Title as UTF-16LE bytes with the byte count returned. The out parameter is the first
            /// byte of the caller's array.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBookmark_GetTitle", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFBookmarkGetTitle(FpdfBookmarkT bookmark, out byte buffer, uint buflen);

            /// <summary>
            /// The sign tells whether the entry is open (positive) or closed (negative), so -3
            /// means three children that are currently hidden.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBookmark_GetCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFBookmarkGetCount(FpdfBookmarkT bookmark);

            /// <summary>
            /// Matches the exact UTF-16 title and returns the first match, or an empty handle.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBookmark_Find", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfBookmarkT FPDFBookmarkFind(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPWStr)] string title);

            /// <summary>
            /// Gives the destination when the bookmark has one; otherwise look at
            /// FPDFBookmarkGetAction.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBookmark_GetDest", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDestT FPDFBookmarkGetDest(FpdfDocumentT document, FpdfBookmarkT bookmark);

            /// <summary>
            /// Action of the bookmark, for entries that do not use a plain destination.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBookmark_GetAction", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfActionT FPDFBookmarkGetAction(FpdfBookmarkT bookmark);

            /// <summary>
            /// Returns the action kind: 1 go-to, 2 remote go-to, 3 URI, 4 launch, 0 unsupported. It
            /// decides which of the following getters applies.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAction_GetType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFActionGetType(FpdfActionT action);

            /// <summary>
            /// Destination of a go-to action. The document is needed to resolve it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAction_GetDest", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDestT FPDFActionGetDest(FpdfDocumentT document, FpdfActionT action);

            /// <summary>
            /// Path of a launch or remote go-to action as UTF-8 bytes. The result counts the
            /// terminator.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAction_GetFilePath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFActionGetFilePath(FpdfActionT action, out byte buffer, uint buflen);

            /// <summary>
            /// URI of a URI action as 7-bit bytes with the terminator counted. Unlike the file
            /// path, it also needs the document.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFAction_GetURIPath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFActionGetURIPath(FpdfDocumentT document, FpdfActionT action, out byte buffer, uint buflen);

            /// <summary>
            /// Zero-based page index the destination points to, or -1 when it cannot be resolved.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDest_GetDestPageIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFDestGetDestPageIndex(FpdfDocumentT document, FpdfDestT dest);

            /// <summary>
            /// Callers get a compiler warning from the Obsolete attribute. Binding happens on the
            /// first call, so a library without this export throws EntryPointNotFoundException at
            /// that point, not when the library loads.
            /// </summary>
            [Obsolete("Pdfium API removed FPDFDest_GetPageIndex")]
            [DllImport("pdfium", EntryPoint = "FPDFDest_GetPageIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFDest_GetPageIndex(FpdfDocumentT document, FpdfDestT dest);

            /// <summary>
            /// The engine writes up to four floats into the params array, which must hold four.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDest_GetView", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ulong FPDFDestGetView(FpdfDestT dest, out ulong pNumParams, [Out] float[] pParams);

            /// <summary>
            /// Each has-flag is nonzero when the matching x, y or zoom value is present; read x
            /// only when hasXVal is nonzero.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDest_GetLocationInPage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFDestGetLocationInPage(FpdfDestT dest, out int hasXVal, out int hasYVal, out int hasZoomVal, out float x, out float y, out float zoom);

            /// <summary>
            /// x and y are page coordinates, not device pixels. Convert a mouse position with
            /// FPDF_DeviceToPage first.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetLinkAtPoint", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfLinkT FPDFLinkGetLinkAtPoint(FpdfPageT page, double x, double y);

            /// <summary>
            /// Z-order of the topmost link at the point, or -1 when there is none.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetLinkZOrderAtPoint", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFLinkGetLinkZOrderAtPoint(FpdfPageT page, double x, double y);

            /// <summary>
            /// Destination of a link. The document is needed to resolve named destinations.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetDest", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDestT FPDFLinkGetDest(FpdfDocumentT document, FpdfLinkT link);

            /// <summary>
            /// Action of a link that has no direct destination.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetAction", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfActionT FPDFLinkGetAction(FpdfLinkT link);

            /// <summary>
            /// start_pos is a cursor the engine advances. Start at 0 and call repeatedly, taking
            /// one link per call, until it returns false.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_Enumerate", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFLinkEnumerate(FpdfPageT page, ref int start_pos, out FpdfLinkT link_annot);

            /// <summary>
            /// Turns a link handle into an annotation handle on the same page. That handle is
            /// closed with FPDFPageCloseAnnot.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetAnnot", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfAnnotationT FPDFLinkGetAnnot(FpdfPageT page, FpdfLinkT link_annot);

            /// <summary>
            /// The engine writes the link annotation's rectangle into rect.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetAnnotRect", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFLinkGetAnnotRect(FpdfLinkT link_annot, FSRectF rect);

            /// <summary>
            /// Number of quads on the link. It bounds quad_index for FPDFLinkGetQuadPoints.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_CountQuadPoints", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFLinkCountQuadPoints(FpdfLinkT link_annot);

            /// <summary>
            /// Writes the quad at quad_index into quad_points. Returns false for an index out of
            /// range.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetQuadPoints", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFLinkGetQuadPoints(FpdfLinkT link_annot, int quad_index, FSQuadPointsF quad_points);

            /// <summary>
            /// aa_type selects the page trigger: 0 for page open, 1 for page close.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageAAction", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfActionT FPDF_GetPageAAction(FpdfPageT page, uint aa_type);

            /// <summary>
            /// id_type 0 asks for the permanent identifier and 1 for the changing one. The bytes
            /// are binary, not text, and a trailing NUL is counted in the result.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetFileIdentifier", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_GetFileIdentifier(FpdfDocumentT document, uint id_type, out byte buffer, uint buflen);

            /// <summary>
            /// tag is an Info dictionary key such as Title or Author. The value comes back as
            /// UTF-16LE bytes with the byte count.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetMetaText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_GetMetaText(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPStr)] string tag, out byte buffer, uint buflen);

            /// <summary>
            /// Label for a zero-based page index, such as iv for a fourth page numbered in roman
            /// numerals. Returned as UTF-16LE bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageLabel", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_GetPageLabel(FpdfDocumentT document, int page_index, out byte buffer, uint buflen);

            /// <summary>
            /// The new document has no pages. Add pages with FPDFPageNew and release the document
            /// with FPDF_CloseDocument.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_CreateNewDocument", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDocumentT FPDF_CreateNewDocument();

            /// <summary>
            /// Inserts a page at page_index. width and height are in points (1/72 inch), so US
            /// Letter is 8.5 × 72 = 612 by 11 × 72 = 792. Close the returned page with
            /// FPDF_ClosePage.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_New", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageT FPDFPageNew(FpdfDocumentT document, int page_index, double width, double height);

            /// <summary>
            /// Removes the page at the index. Pages after it move up one index.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_Delete", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageDelete(FpdfDocumentT document, int page_index);

            /// <summary>
            /// Moves the listed pages so they start at dest_page_index. page_indices_len is how
            /// many ints the engine reads and should equal the array length.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_MovePages", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_MovePages(FpdfDocumentT document, int[] page_indices, uint page_indices_len, int dest_page_index);

            /// <summary>
            /// Rotation encoded as 0–3 for 0, 90, 180 and 270 degrees clockwise.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetRotation", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFPageGetRotation(FpdfPageT page);

            /// <summary>
            /// Uses the same 0–3 encoding, so 1 rotates by 90 degrees. The value is not a count of
            /// degrees.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_SetRotation", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageSetRotation(FpdfPageT page, uint rotate);

            /// <summary>
            /// The page takes ownership of the object. The change reaches the saved content only
            /// after FPDFPageGenerateContent.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_InsertObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageInsertObject(FpdfPageT page, FpdfPageobjectT page_obj);

            /// <summary>
            /// Detaches the object and gives ownership back to the caller, who then destroys it or
            /// inserts it elsewhere.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_RemoveObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageRemoveObject(FpdfPageT page, FpdfPageobjectT page_obj);

            /// <summary>
            /// Upper bound, exclusive, for FPDFPageGetObject.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_CountObjects", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageCountObjects(FpdfPageT page);

            /// <summary>
            /// The object stays owned by the page; do not pass it to FPDFPageObjDestroy.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectT FPDFPageGetObject(FpdfPageT page, int index);

            /// <summary>
            /// True when any content on the page uses transparency. That matters when choosing a
            /// bitmap with alpha.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_HasTransparency", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageHasTransparency(FpdfPageT page);

            /// <summary>
            /// Rebuilds the page content stream from the current objects. Inserts, removals and
            /// setter changes show up in a saved file only after this call.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GenerateContent", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageGenerateContent(FpdfPageT page);

            /// <summary>
            /// Frees an object the caller owns: one that was never inserted, or one removed again.
            /// Destroying an object that a page or annotation owns frees memory still in use.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_Destroy", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageObjDestroy(FpdfPageobjectT page_obj);

            /// <summary>
            /// True when this single object uses transparency, alpha or a blend mode.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_HasTransparency", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjHasTransparency(FpdfPageobjectT page_object);

            /// <summary>
            /// Object kind: 1 text, 2 path, 3 image, 4 shading, 5 form, 0 unknown.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFPageObjGetType(FpdfPageobjectT page_object);

            /// <summary>
            /// Multiplies the object's matrix by (a b c d e f), which maps x' = a·x + c·y + e and
            /// y' = b·x + d·y + f. A move of 10 right and 20 up is 1, 0, 0, 1, 10, 20.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_Transform", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageObjTransform(FpdfPageobjectT page_object, double a, double b, double c, double d, double e, double f);

            /// <summary>
            /// The engine writes the object's current matrix into matrix.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetMatrix", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjGetMatrix(FpdfPageobjectT page_object, FSMatrix matrix);

            /// <summary>
            /// Replaces the matrix outright, whereas FPDFPageObjTransform multiplies into it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_SetMatrix", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjSetMatrix(FpdfPageobjectT page_object, FSMatrix matrix);

            /// <summary>
            /// Applies the same six-value matrix to the page's annotations, so they follow a
            /// transform applied to the page content.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_TransformAnnots", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageTransformAnnots(FpdfPageT page, double a, double b, double c, double d, double e, double f);

            /// <summary>
            /// Returns an empty image object. Give it pixels with a JPEG load or
            /// FPDFImageObjSetBitmap, and a size through its matrix, before inserting it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_NewImageObj", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectT FPDFPageObjNewImageObj(FpdfDocumentT document);

            /// <summary>
            /// Number of content marks on the object. It bounds the index for FPDFPageObjGetMark.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_CountMarks", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageObjCountMarks(FpdfPageobjectT page_object);

            /// <summary>
            /// Returns the mark at index. The mark belongs to the object.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetMark", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectmarkT FPDFPageObjGetMark(FpdfPageobjectT page_object, ulong index);

            /// <summary>
            /// Adds a mark with the given narrow-string name and returns it for setting parameters.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_AddMark", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectmarkT FPDFPageObjAddMark(FpdfPageobjectT page_object, [MarshalAs(UnmanagedType.LPStr)] string name);

            /// <summary>
            /// Removes the given mark from the object. The mark handle is unusable afterwards.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_RemoveMark", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjRemoveMark(FpdfPageobjectT page_object, FpdfPageobjectmarkT mark);

            /// <summary>
            /// This and the other mark getters that take a byte buffer report the needed size
            /// through out_buflen. Because the engine writes UTF-16LE bytes, buflen counts bytes
            /// and not characters.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_GetName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjMarkGetName(FpdfPageobjectmarkT mark, ref byte buffer, ulong buflen, out ulong out_buflen);

            /// <summary>
            /// Upper bound, exclusive, for FPDFPageObjMarkGetParamKey.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_CountParams", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageObjMarkCountParams(FpdfPageobjectmarkT mark);

            /// <summary>
            /// Writes the key of the parameter at index. The key is then passed to the value
            /// getters below.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_GetParamKey", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjMarkGetParamKey(FpdfPageobjectmarkT mark, ulong index, ref byte buffer, ulong buflen, out ulong out_buflen);

            /// <summary>
            /// Type code of the parameter under key, which decides between the int, string and blob
            /// getters.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_GetParamValueType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageObjMarkGetParamValueType(FpdfPageobjectmarkT mark, [MarshalAs(UnmanagedType.LPStr)] string key);

            /// <summary>
            /// Returns false when the key is missing or not an integer.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_GetParamIntValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjMarkGetParamIntValue(FpdfPageobjectmarkT mark, [MarshalAs(UnmanagedType.LPStr)] string key, out int out_value);

            /// <summary>
            /// Reads a string parameter. Check FPDFPageObjMarkGetParamValueType first.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_GetParamStringValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjMarkGetParamStringValue(FpdfPageobjectmarkT mark, [MarshalAs(UnmanagedType.LPStr)] string key, ref byte buffer, ulong buflen, out ulong out_buflen);

            /// <summary>
            /// Blob values are raw bytes, so out_buflen is the data length with no terminator.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_GetParamBlobValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjMarkGetParamBlobValue(FpdfPageobjectmarkT mark, [MarshalAs(UnmanagedType.LPStr)] string key, ref byte buffer, ulong buflen, out ulong out_buflen);

            /// <summary>
            /// Sets an integer parameter and replaces any value already stored under key. The
            /// document and the owning object are passed along with the mark.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_SetIntParam", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjMarkSetIntParam(FpdfDocumentT document, FpdfPageobjectT page_object, FpdfPageobjectmarkT mark, [MarshalAs(UnmanagedType.LPStr)] string key, int value);

            /// <summary>
            /// Here value is marshaled as a narrow string, unlike annotation and attachment values,
            /// which use UTF-16.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_SetStringParam", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjMarkSetStringParam(FpdfDocumentT document, FpdfPageobjectT page_object, FpdfPageobjectmarkT mark, [MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPStr)] string value);

            /// <summary>
            /// value is an unmanaged pointer, so the caller allocates or pins the bytes and keeps
            /// them alive for the call. value_len counts bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_SetBlobParam", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjMarkSetBlobParam(FpdfDocumentT document, FpdfPageobjectT page_object, FpdfPageobjectmarkT mark, [MarshalAs(UnmanagedType.LPStr)] string key, IntPtr value, ulong value_len);

            /// <summary>
            /// Deletes the parameter named key from the mark.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObjMark_RemoveParam", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjMarkRemoveParam(FpdfPageobjectT page_object, FpdfPageobjectmarkT mark, [MarshalAs(UnmanagedType.LPStr)] string key);

            /// <summary>
            /// pages and count name the pages whose cached copy of the image is refreshed; count
            /// must not exceed the array length. The JPEG is read through file_access after the
            /// call returns, so that access has to stay valid.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_LoadJpegFile", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFImageObjLoadJpegFile(FpdfPageT[] pages, int count, FpdfPageobjectT image_object, FPDF_FILEACCESS file_access);

            /// <summary>
            /// Reads the whole JPEG into the object during the call, so file_access need not
            /// outlive it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_LoadJpegFileInline", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFImageObjLoadJpegFileInline(FpdfPageT[] pages, int count, FpdfPageobjectT image_object, FPDF_FILEACCESS file_access);

            /// <summary>
            /// An image fills the unit square, so a 200 by 100 point image placed at (50, 50) uses
            /// 200, 0, 0, 100, 50, 50.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_SetMatrix", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFImageObjSetMatrix(FpdfPageobjectT image_object, double a, double b, double c, double d, double e, double f);

            /// <summary>
            /// Uses the bitmap's pixels as the image. pages and count play the same role as in the
            /// JPEG loads.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_SetBitmap", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFImageObjSetBitmap(FpdfPageT pages, int count, FpdfPageobjectT image_object, FpdfBitmapT bitmap);

            /// <summary>
            /// Returns a new bitmap of the stored pixels without mask or matrix. The caller frees
            /// it with FPDFBitmapDestroy.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_GetBitmap", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfBitmapT FPDFImageObjGetBitmap(FpdfPageobjectT image_object);

            /// <summary>
            /// Renders the image with its mask and matrix applied into a new bitmap, which the
            /// caller frees.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_GetRenderedBitmap", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfBitmapT FPDFImageObjGetRenderedBitmap(FpdfDocumentT document, FpdfPageT page, FpdfPageobjectT image_object);

            /// <summary>
            /// Returns the byte size after all filters are decoded. Call with buflen 0 to size the
            /// array, then again to fill it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_GetImageDataDecoded", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ulong FPDFImageObjGetImageDataDecoded(FpdfPageobjectT image_object, out byte buffer, ulong buflen);

            /// <summary>
            /// Same pattern as the decoded variant, but the bytes stay encoded as stored in the
            /// file.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_GetImageDataRaw", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ulong FPDFImageObjGetImageDataRaw(FpdfPageobjectT image_object, out byte buffer, ulong buflen);

            /// <summary>
            /// Number of filters on the image. It bounds index for FPDFImageObjGetImageFilter.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_GetImageFilterCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFImageObjGetImageFilterCount(FpdfPageobjectT image_object);

            /// <summary>
            /// Filter name at index as a byte string with the terminator counted, such as DCTDecode
            /// for JPEG data.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_GetImageFilter", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ulong FPDFImageObjGetImageFilter(FpdfPageobjectT image_object, int index, out byte buffer, ulong buflen);

            /// <summary>
            /// Fills metadata for the image; both the object and its page are required.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_GetImageMetadata", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFImageObjGetImageMetadata(FpdfPageobjectT image_object, FpdfPageT page, FpdfImageObjMetaData metadata);

            /// <summary>
            /// Pixel dimensions of the stored image, which are independent of its size on the page.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFImageObj_GetImagePixelSize", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFImageObjGetImagePixelSize(FpdfPageobjectT image_object, out uint width, out uint height);

            /// <summary>
            /// The path starts at (x, y). Extend it with FPDFPathLineTo, FPDFPathBezierTo and
            /// FPDFPathClose.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_CreateNewPath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectT FPDFPageObjCreateNewPath(float x, float y);

            /// <summary>
            /// Lower-left corner at (x, y) with size w by h, so 0, 0, 100, 50 reaches (100, 50).
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_CreateNewRect", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectT FPDFPageObjCreateNewRect(float x, float y, float w, float h);

            /// <summary>
            /// Bounds after the matrix is applied, in the order left, bottom, right, top.
            /// FPDFTextGetCharBox uses the order left, right, bottom, top.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetBounds", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjGetBounds(FpdfPageobjectT page_object, out float left, out float bottom, out float right, out float top);

            /// <summary>
            /// Returns the four corners of the rotated box rather than an axis-aligned rectangle.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetRotatedBounds", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjGetRotatedBounds(FpdfPageobjectT page_object, FSQuadPointsF quad_points);

            /// <summary>
            /// blend_mode is a blend mode name such as Normal or Multiply, marshaled as a narrow
            /// string.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_SetBlendMode", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageObjSetBlendMode(FpdfPageobjectT page_object, [MarshalAs(UnmanagedType.LPStr)] string blend_mode);

            /// <summary>
            /// Components are 0–255, and A is opacity.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_SetStrokeColor", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjSetStrokeColor(FpdfPageobjectT page_object, int R, int G, int B, int A);

            /// <summary>
            /// Reads the stroke color; the outs have no meaning when it returns false.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetStrokeColor", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjGetStrokeColor(FpdfPageobjectT page_object, out int R, out int G, out int B, out int A);

            /// <summary>
            /// Stroke width in points. Negative widths are refused.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_SetStrokeWidth", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjSetStrokeWidth(FpdfPageobjectT page_object, float width);

            /// <summary>
            /// Reads the stroke width into width.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetStrokeWidth", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjGetStrokeWidth(FpdfPageobjectT page_object, out float width);

            /// <summary>
            /// Line join code: 0 miter, 1 round, 2 bevel.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetLineJoin", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFPageObjGetLineJoin(FpdfPageobjectT page_object);

            /// <summary>
            /// Takes the same 0–2 join codes. A nonzero result means success.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_SetLineJoin", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageObjSetLineJoin(FpdfPageobjectT page_object, uint line_join);

            /// <summary>
            /// Line cap code: 0 butt, 1 round, 2 projecting square.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetLineCap", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFPageObjGetLineCap(FpdfPageobjectT page_object);

            /// <summary>
            /// Takes the same 0–2 cap codes. A nonzero result means success.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_SetLineCap", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageObjSetLineCap(FpdfPageobjectT page_object, uint line_cap);

            /// <summary>
            /// Fill color components 0–255, with A as opacity.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_SetFillColor", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjSetFillColor(FpdfPageobjectT page_object, int R, int G, int B, int A);

            /// <summary>
            /// Reads the fill color set by FPDFPageObjSetFillColor or stored in the content.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetFillColor", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjGetFillColor(FpdfPageobjectT page_object, out int R, out int G, out int B, out int A);

            /// <summary>
            /// Offset into the dash pattern at which the line starts.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetDashPhase", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjGetDashPhase(FpdfPageobjectT page_object, out float phase);

            /// <summary>
            /// Shifts where the dash pattern starts without changing the pattern.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_SetDashPhase", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjSetDashPhase(FpdfPageobjectT page_object, float phase);

            /// <summary>
            /// Number of floats to allocate before FPDFPageObjGetDashArray; 0 for a solid line.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetDashCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageObjGetDashCount(FpdfPageobjectT page_object);

            /// <summary>
            /// The engine writes dash_count floats at dash_array, so the array must hold at least
            /// dash_count floats.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetDashArray", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjGetDashArray(FpdfPageobjectT page_object, [Out] float[] dash_array, ulong dash_count);

            /// <summary>
            /// dash_count floats are read from dash_array. With [3, 2] and count 2, the line draws
            /// 3 units, skips 2, and repeats; phase sets where the pattern starts.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_SetDashArray", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageObjSetDashArray(FpdfPageobjectT page_object, float[] dash_array, ulong dash_count, float phase);

            /// <summary>
            /// Segment count of a path object. It bounds index for FPDFPathGetPathSegment.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPath_CountSegments", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPathCountSegments(FpdfPageobjectT path);

            /// <summary>
            /// Returns the segment at index for use with the FPDFPathSegment getters.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPath_GetPathSegment", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPathsegmentT FPDFPathGetPathSegment(FpdfPageobjectT path, int index);

            /// <summary>
            /// Writes the segment's end point into x and y.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPathSegment_GetPoint", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPathSegmentGetPoint(FpdfPathsegmentT segment, out float x, out float y);

            /// <summary>
            /// Segment kind, such as line, Bézier or move, or -1 when unknown.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPathSegment_GetType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPathSegmentGetType(FpdfPathsegmentT segment);

            /// <summary>
            /// Nonzero when this segment closes its subpath.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPathSegment_GetClose", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPathSegmentGetClose(FpdfPathsegmentT segment);

            /// <summary>
            /// Starts a new subpath at (x, y) within the same path object.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPath_MoveTo", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPathMoveTo(FpdfPageobjectT path, float x, float y);

            /// <summary>
            /// Adds a straight line from the current point to (x, y).
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPath_LineTo", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPathLineTo(FpdfPageobjectT path, float x, float y);

            /// <summary>
            /// x1,y1 and x2,y2 are the two control points, and x3,y3 is the end point of the cubic
            /// curve.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPath_BezierTo", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPathBezierTo(FpdfPageobjectT path, float x1, float y1, float x2, float y2, float x3, float y3);

            /// <summary>
            /// Closes the current subpath back to its start.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPath_Close", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPathClose(FpdfPageobjectT path);

            /// <summary>
            /// fillmode is 0 for none, 1 for alternate (even-odd) and 2 for nonzero winding. A
            /// nonzero stroke also draws the outline.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPath_SetDrawMode", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPathSetDrawMode(FpdfPageobjectT path, uint fillmode, int stroke);

            /// <summary>
            /// Reads back the two values set by FPDFPathSetDrawMode.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPath_GetDrawMode", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPathGetDrawMode(FpdfPageobjectT path, out uint fillmode, out int stroke);

            /// <summary>
            /// font is a standard font name. For font bytes, use FPDFTextLoadFont with
            /// FPDFPageObjCreateTextObj instead.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_NewTextObj", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectT FPDFPageObjNewTextObj(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPStr)] string font, float font_size);

            /// <summary>
            /// Marshaled as UTF-16 with a terminator. It replaces any earlier text of the object.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_SetText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextSetText(FpdfPageobjectT text_object, [MarshalAs(UnmanagedType.LPWStr)] string text);

            /// <summary>
            /// count is the number of char codes the engine reads from charcodes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_SetCharcodes", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextSetCharcodes(FpdfPageobjectT text_object, [MarshalAs(UnmanagedType.LPArray)] uint[] charcodes, ulong count);

            /// <summary>
            /// font_type 1 is Type1 and 2 is TrueType, and cid requests a CID font for large
            /// character sets. Release the returned font with FPDFFontClose.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_LoadFont", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfFontT FPDFTextLoadFont(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPArray)] byte[] data, uint size, uint font_type, bool cid);

            /// <summary>
            /// Loads one of the standard fonts by name, for example Helvetica. Release the result
            /// with FPDFFontClose.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_LoadStandardFont", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfFontT FPDFTextLoadStandardFont(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPStr)] string font);

            /// <summary>
            /// Font size of a text object before its matrix is applied.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFTextObj_GetFontSize", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextObjGetFontSize(FpdfPageobjectT text, out float size);

            /// <summary>
            /// Releases a font handle obtained from FPDFTextLoadFont or FPDFTextLoadStandardFont.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_Close", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFFontClose(FpdfFontT font);

            /// <summary>
            /// Creates a text object that uses a loaded font handle at font_size.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_CreateTextObj", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectT FPDFPageObjCreateTextObj(FpdfDocumentT document, FpdfFontT font, float font_size);

            /// <summary>
            /// Returns the current render mode, using the same 0–7 codes as the setter.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFTextObj_GetTextRenderMode", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFTextObjGetTextRenderMode(FpdfPageobjectT text);

            /// <summary>
            /// Uses modes 0–7: 0 fill, 1 stroke, 2 fill and stroke, 3 invisible, and 4–7 the same
            /// with clipping added.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFTextObj_SetTextRenderMode", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextObjSetTextRenderMode(FpdfPageobjectT text, uint render_mode);

            /// <summary>
            /// Needs a text page loaded for the object's page. The text comes back as UTF-16LE
            /// bytes, with the byte count returned.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFTextObj_GetText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ulong FPDFTextObjGetText(FpdfPageobjectT text_object, FpdfTextpageT text_page, out byte buffer, ulong length);

            /// <summary>
            /// scale multiplies the output size, so 2 gives a bitmap twice as wide and twice as
            /// high. Free it with FPDFBitmapDestroy.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFTextObj_GetRenderedBitmap", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfBitmapT FPDFTextObjGetRenderedBitmap(FpdfDocumentT document, FpdfPageT page, FpdfPageobjectT text_object, float scale);

            /// <summary>
            /// The returned font belongs to the text object and is not closed by the caller.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFTextObj_GetFont", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfFontT FPDFTextObjGetFont(FpdfPageobjectT text);

            /// <summary>
            /// Bound to FPDFFont_GetBaseFontName even though the managed name leaves out Base. The
            /// name comes back as a byte string with its length.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetBaseFontName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ulong FPDFFontGetFontName(FpdfFontT font, out byte buffer, ulong length);

            /// <summary>
            /// When buflen is too small, out_buflen still reports the size of the font program,
            /// which sizes the second call.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetFontData", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFFontGetFontData(FpdfFontT font, [MarshalAs(UnmanagedType.LPArray)] byte[] buffer, ulong buflen, out ulong out_buflen);

            /// <summary>
            /// Returns 1 for embedded, 0 for not embedded, and -1 on error.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetIsEmbedded", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFFontGetIsEmbedded(FpdfFontT font);

            /// <summary>
            /// Font descriptor flag bits of the font.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetFlags", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFFontGetFlags(FpdfFontT font);

            /// <summary>
            /// On the usual scale, 400 is normal and 700 is bold. Returns -1 on failure.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetWeight", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFFontGetWeight(FpdfFontT font);

            /// <summary>
            /// Italic angle in degrees, negative for a rightward slant.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetItalicAngle", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFFontGetItalicAngle(FpdfFontT font, out int angle);

            /// <summary>
            /// Scaled to font_size, so doubling the size doubles the ascent.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetAscent", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFFontGetAscent(FpdfFontT font, float font_size, out float ascent);

            /// <summary>
            /// Scaled to font_size like the ascent. Descent is normally negative because it lies
            /// below the baseline.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetDescent", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFFontGetDescent(FpdfFontT font, float font_size, out float descent);

            /// <summary>
            /// The glyph is a code point; the wrappers pass a single UTF-16 code unit, so
            /// characters outside the Basic Multilingual Plane cannot be passed.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetGlyphWidth", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFFontGetGlyphWidth(FpdfFontT font, uint glyph, float font_size, out float width);

            /// <summary>
            /// Returns the glyph outline at font_size. Read it with the two FPDFGlyphPath calls
            /// below; their segments work with the FPDFPathSegment getters.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFont_GetGlyphPath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfGlyphpathT FPDFFontGetGlyphPath(FpdfFontT font, uint glyph, float font_size);

            /// <summary>
            /// Upper bound, exclusive, for FPDFGlyphPathGetGlyphPathSegment.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFGlyphPath_CountGlyphSegments", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFGlyphPathCountGlyphSegments(FpdfGlyphpathT glyphpath);

            /// <summary>
            /// Segment at index, read with FPDFPathSegmentGetPoint, GetType and GetClose.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFGlyphPath_GetGlyphPathSegment", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPathsegmentT FPDFGlyphPathGetGlyphPathSegment(FpdfGlyphpathT glyphpath, int index);

            /// <summary>
            /// Number of objects inside a form object.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFormObj_CountObjects", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFFormObjCountObjects(FpdfPageobjectT form_object);

            /// <summary>
            /// index is ulong here while the count is an int; values from 0 to count - 1 fit in
            /// either.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFFormObj_GetObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectT FPDFFormObjGetObject(FpdfPageobjectT form_object, ulong index);

            /// <summary>
            /// nFlag 0 flattens for display and 1 for printing. Returns 0 on failure, 1 on success,
            /// and 2 when there was nothing to flatten.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_Flatten", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageFlatten(FpdfPageT page, uint nFlag);

            /// <summary>
            /// Creates the handle used by the FORM_ calls and the form-field getters. The engine
            /// calls back through formInfo later, so formInfo has to stay alive until
            /// FPDFDOC_ExitFormFillEnvironment.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDOC_InitFormFillEnvironment", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfFormHandleT FPDFDOC_InitFormFillEnvironment(FpdfDocumentT document, FpdfFormFillInfo formInfo);

            /// <summary>
            /// Release the form handle before calling FPDF_CloseDocument on the same document.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDOC_ExitFormFillEnvironment", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFDOC_ExitFormFillEnvironment(FpdfFormHandleT hHandle);

            /// <summary>
            /// Call after loading each page that will receive form events. It pairs with
            /// FORM_OnBeforeClosePage.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnAfterLoadPage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FORM_OnAfterLoadPage(FpdfPageT page, FpdfFormHandleT hHandle);

            /// <summary>
            /// Call before FPDF_ClosePage so the form layer drops its hold on the page.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnBeforeClosePage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FORM_OnBeforeClosePage(FpdfPageT page, FpdfFormHandleT hHandle);

            /// <summary>
            /// Runs the document-level JavaScript once the form environment exists.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_DoDocumentJSAction", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FORM_DoDocumentJSAction(FpdfFormHandleT hHandle);

            /// <summary>
            /// Runs the document's open action.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_DoDocumentOpenAction", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FORM_DoDocumentOpenAction(FpdfFormHandleT hHandle);

            /// <summary>
            /// aaType selects the document trigger, such as will-close or will-save.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_DoDocumentAAction", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FORM_DoDocumentAAction(FpdfFormHandleT hHandle, uint aaType);

            /// <summary>
            /// aaType is 0 for page open and 1 for page close, the same codes as
            /// FPDF_GetPageAAction.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_DoPageAAction", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FORM_DoPageAAction(FpdfPageT page, FpdfFormHandleT hHandle, uint aaType);

            /// <summary>
            /// The mouse calls take page coordinates and modifier flag bits. The bool says whether
            /// the form layer handled the event.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnMouseMove", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnMouseMove(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x, double page_y);

            /// <summary>
            /// Takes the point as an FSPointF and the scroll amounts as separate deltas, unlike the
            /// other mouse calls.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnMouseWheel", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnMouseWheel(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, FSPointF page_coord, int delta_x, int delta_y);

            /// <summary>
            /// Focuses the field under the point without a click.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnFocus", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnFocus(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x, double page_y);

            /// <summary>
            /// Left button press at page coordinates. It pairs with FORM_OnLButtonUp.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnLButtonDown", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnLButtonDown(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x, double page_y);

            /// <summary>
            /// Right button press at page coordinates.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnRButtonDown", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnRButtonDown(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x, double page_y);

            /// <summary>
            /// Left button release. Together with the press, it completes a click on a field.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnLButtonUp", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnLButtonUp(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x, double page_y);

            /// <summary>
            /// Right button release at page coordinates.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnRButtonUp", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnRButtonUp(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x, double page_y);

            /// <summary>
            /// Double click at page coordinates, for example to select a word in a text field.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnLButtonDoubleClick", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnLButtonDoubleClick(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x, double page_y);

            /// <summary>
            /// nKeyCode is a virtual key code and modifier holds flag bits. It pairs with
            /// FORM_OnKeyUp.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnKeyDown", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnKeyDown(FpdfFormHandleT hHandle, FpdfPageT page, uint nKeyCode, uint modifier);

            /// <summary>
            /// Key release, matching an earlier FORM_OnKeyDown.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnKeyUp", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnKeyUp(FpdfFormHandleT hHandle, FpdfPageT page, uint nKeyCode, uint modifier);

            /// <summary>
            /// Delivers one typed character as a UTF-16 code unit value, separately from the
            /// key-down event.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_OnChar", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_OnChar(FpdfFormHandleT hHandle, FpdfPageT page, int nChar, uint modifier);

            /// <summary>
            /// Text of the focused field as UTF-16LE bytes, with the byte count including the
            /// terminator returned.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_GetFocusedText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FORM_GetFocusedText(FpdfFormHandleT hHandle, FpdfPageT page, out byte buffer, uint buflen);

            /// <summary>
            /// Selected text in the focused field, using the same UTF-16LE byte-count pattern.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_GetSelectedText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FORM_GetSelectedText(FpdfFormHandleT hHandle, FpdfPageT page, out byte buffer, uint buflen);

            /// <summary>
            /// Replaces the selection and leaves the new text selected, unlike
            /// FORM_ReplaceSelection.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_ReplaceAndKeepSelection", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FORM_ReplaceAndKeepSelection(FpdfFormHandleT hHandle, FpdfPageT page, [MarshalAs(UnmanagedType.LPWStr)] string wsText);

            /// <summary>
            /// Replaces the selection with UTF-16 text and leaves nothing selected.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_ReplaceSelection", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FORM_ReplaceSelection(FpdfFormHandleT hHandle, FpdfPageT page, [MarshalAs(UnmanagedType.LPWStr)] string wsText);

            /// <summary>
            /// Selects all text in the focused field.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_SelectAllText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_SelectAllText(FpdfFormHandleT hHandle, FpdfPageT page);

            /// <summary>
            /// True when the focused field has an edit to undo.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_CanUndo", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_CanUndo(FpdfFormHandleT hHandle, FpdfPageT page);

            /// <summary>
            /// True when an undone edit can be redone.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_CanRedo", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_CanRedo(FpdfFormHandleT hHandle, FpdfPageT page);

            /// <summary>
            /// Undoes the last edit in the focused field.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_Undo", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_Undo(FpdfFormHandleT hHandle, FpdfPageT page);

            /// <summary>
            /// Redoes the last undone edit.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_Redo", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_Redo(FpdfFormHandleT hHandle, FpdfPageT page);

            /// <summary>
            /// Removes focus from any field, which commits pending edits.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_ForceToKillFocus", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_ForceToKillFocus(FpdfFormHandleT hHandle);

            /// <summary>
            /// page_index receives -1 and annot an empty handle when nothing has focus. A returned
            /// annotation must be closed with FPDFPageCloseAnnot.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_GetFocusedAnnot", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_GetFocusedAnnot(FpdfFormHandleT handle, out int page_index, out FpdfAnnotationT annot);

            /// <summary>
            /// Moves focus to the given widget annotation.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_SetFocusedAnnot", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_SetFocusedAnnot(FpdfFormHandleT handle, FpdfAnnotationT annot);

            /// <summary>
            /// Field type under the point, or -1 when there is none.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_HasFormFieldAtPoint", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageHasFormFieldAtPoint(FpdfFormHandleT hHandle, FpdfPageT page, double page_x, double page_y);

            /// <summary>
            /// Z-order of the topmost field at the point, or -1 when there is none.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_FormFieldZOrderAtPoint", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFPageFormFieldZOrderAtPoint(FpdfFormHandleT hHandle, FpdfPageT page, double page_x, double page_y);

            /// <summary>
            /// The color is packed as 0xBBGGRR. A fieldType of 0 applies the color to all field
            /// types.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_SetFormFieldHighlightColor", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_SetFormFieldHighlightColor(FpdfFormHandleT hHandle, int fieldType, int color);

            /// <summary>
            /// alpha is 0–255, so 100 is about 39% opaque.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_SetFormFieldHighlightAlpha", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_SetFormFieldHighlightAlpha(FpdfFormHandleT hHandle, byte alpha);

            /// <summary>
            /// Turns off field highlighting set by the two calls above.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_RemoveFormFieldHighlight", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_RemoveFormFieldHighlight(FpdfFormHandleT hHandle);

            /// <summary>
            /// Draws form fields over a bitmap already rendered with FPDF_RenderPageBitmap. Pass
            /// the same start, size, rotate and flags so the two layers line up.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_FFLDraw", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_FFLDraw(FpdfFormHandleT hHandle, FpdfBitmapT bitmap, FpdfPageT page, int start_x, int start_y, int size_x, int size_y, uint rotate, FpdfRenderFlags flags);

            /// <summary>
            /// Returns 0 for no form, 1 for AcroForm, 2 for full XFA and 3 for XFA foreground.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetFormType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_GetFormType(FpdfDocumentT document);

            /// <summary>
            /// A nonzero selected selects, and zero deselects, the option at index in the focused
            /// choice field.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_SetIndexSelected", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_SetIndexSelected(FpdfFormHandleT hHandle, FpdfPageT page, int index, int selected);

            /// <summary>
            /// True when the option at index in the focused choice field is selected.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FORM_IsIndexSelected", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FORM_IsIndexSelected(FpdfFormHandleT hHandle, FpdfPageT page, int index);

            /// <summary>
            /// Loads XFA content; returns false when the library cannot.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_LoadXFA", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_LoadXFA(FpdfDocumentT document);

            /// <summary>
            /// Number of document-level JavaScript actions, or -1 on error.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDoc_GetJavaScriptActionCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFDocGetJavaScriptActionCount(FpdfDocumentT document);

            /// <summary>
            /// Release each returned handle with FPDFDocCloseJavaScriptAction.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDoc_GetJavaScriptAction", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfJavascriptActionT FPDFDocGetJavaScriptAction(FpdfDocumentT document, int index);

            /// <summary>
            /// Frees a handle from FPDFDocGetJavaScriptAction.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFDoc_CloseJavaScriptAction", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFDocCloseJavaScriptAction(FpdfJavascriptActionT javascript);

            /// <summary>
            /// Action name as UTF-16LE bytes, with the byte count returned.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFJavaScriptAction_GetName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFJavaScriptActionGetName(FpdfJavascriptActionT javascript, ref byte buffer, uint buflen);

            /// <summary>
            /// Script text as UTF-16LE bytes, with the byte count returned.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFJavaScriptAction_GetScript", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFJavaScriptActionGetScript(FpdfJavascriptActionT javascript, ref byte buffer, uint buflen);

            /// <summary>
            /// length is how many zero-based indices are read. index is the insertion position in
            /// dest_doc, so {0, 2} with index 0 puts the source's first and third pages at the
            /// front.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_ImportPagesByIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_ImportPagesByIndex(FpdfDocumentT dest_doc, FpdfDocumentT src_doc, int[] page_indices, ulong length, int index);

            /// <summary>
            /// pagerange is a one-based string such as 1,3,5-7, or null for all pages. index is the
            /// zero-based insertion position.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_ImportPages", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_ImportPages(FpdfDocumentT dest_doc, FpdfDocumentT src_doc, [MarshalAs(UnmanagedType.LPStr)] string pagerange, int index);

            /// <summary>
            /// Returns a new document with x × y source pages per sheet. With 2 and 2, a 10-page
            /// source gives 3 sheets holding 4, 4 and 2 pages.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_ImportNPagesToOne", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDocumentT FPDF_ImportNPagesToOne(FpdfDocumentT src_doc, float output_width, float output_height, ulong num_pages_on_x_axis, ulong num_pages_on_y_axis);

            /// <summary>
            /// Wraps a source page as an XObject for dest_doc. Turn it into objects with
            /// FPDF_NewFormObjectFromXObject and free it with FPDF_CloseXObject.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_NewXObjectFromPage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfXobjectT FPDF_NewXObjectFromPage(FpdfDocumentT dest_doc, FpdfDocumentT src_doc, int src_page_index);

            /// <summary>
            /// Frees the XObject handle. Form objects already made from it are not affected.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_CloseXObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_CloseXObject(FpdfXobjectT xobject);

            /// <summary>
            /// Each call makes a new form object, so one XObject can be placed several times.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_NewFormObjectFromXObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageobjectT FPDF_NewFormObjectFromXObject(FpdfXobjectT xobject);

            /// <summary>
            /// Copies viewer preferences from src_doc into dest_doc, typically after importing
            /// pages.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_CopyViewerPreferences", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_CopyViewerPreferences(FpdfDocumentT dest_doc, FpdfDocumentT src_doc);

            /// <summary>
            /// Same as FPDF_RenderPageBitmapStart, except that color_scheme overrides the path and
            /// text colors.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_RenderPageBitmapWithColorScheme_Start", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_RenderPageBitmapWithColorSchemeStart(FpdfBitmapT bitmap, FpdfPageT page, int start_x, int start_y, int size_x, int size_y, int rotate, int flags, FpdfColorScheme color_scheme, IFSdkPause pause);

            /// <summary>
            /// Starts a progressive render, asking pause whether to yield. While the status reports
            /// that work remains, call FPDF_RenderPageContinue, and finish with
            /// FPDF_RenderPageClose.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_RenderPageBitmap_Start", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_RenderPageBitmapStart(FpdfBitmapT bitmap, FpdfPageT page, int start_x, int start_y, int size_x, int size_y, int rotate, int flags, IFSdkPause pause);

            /// <summary>
            /// Resumes the render started for this page and returns the new status.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_RenderPage_Continue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_RenderPageContinue(FpdfPageT page, IFSdkPause pause);

            /// <summary>
            /// Ends a progressive render. Call it before starting another render of the page, even
            /// after completion.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_RenderPage_Close", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_RenderPageClose(FpdfPageT page);

            /// <summary>
            /// flags selects incremental or full save. The bytes go out through the write callback
            /// in pFileWrite.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_SaveAsCopy", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_SaveAsCopy(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPStruct)] FPDF_FILEWRITE pFileWrite, ulong flags);

            /// <summary>
            /// fileVersion is the PDF version times ten, so 17 writes version 1.7.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_SaveWithVersion", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_SaveWithVersion(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPStruct)] FPDF_FILEWRITE pFileWrite, ulong flags, int fileVersion);

            /// <summary>
            /// Maps an index in the extracted text to a character index on the page, or -1 when out
            /// of range.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetCharIndexFromTextIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextGetCharIndexFromTextIndex(FpdfTextpageT text_page, int nTextIndex);

            /// <summary>
            /// Reverse of FPDFTextGetCharIndexFromTextIndex.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetTextIndexFromCharIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextGetTextIndexFromCharIndex(FpdfTextpageT text_page, int nCharIndex);

            /// <summary>
            /// Number of signatures. It bounds index for FPDF_GetSignatureObject.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetSignatureCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_GetSignatureCount(FpdfDocumentT document);

            /// <summary>
            /// Signature handle at index. It belongs to the document.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetSignatureObject", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfSignatureT FPDF_GetSignatureObject(FpdfDocumentT document, int index);

            /// <summary>
            /// Raw signature contents. Call with length 0 to get the size.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFSignatureObj_GetContents", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFSignatureObjGetContents(FpdfSignatureT signature, out byte buffer, uint length);

            /// <summary>
            /// Byte range covered by the signature, with length 0 used to size the buffer.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFSignatureObj_GetByteRange", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFSignatureObjGetByteRange(FpdfSignatureT signature, out byte buffer, uint length);

            /// <summary>
            /// Sub-filter name as a byte string with the terminator counted.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFSignatureObj_GetSubFilter", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFSignatureObjGetSubFilter(FpdfSignatureT signature, out byte buffer, uint length);

            /// <summary>
            /// Reason text as UTF-16LE bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFSignatureObj_GetReason", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFSignatureObjGetReason(FpdfSignatureT signature, out byte buffer, uint length);

            /// <summary>
            /// Signing time as a byte string with the terminator counted.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFSignatureObj_GetTime", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFSignatureObjGetTime(FpdfSignatureT signature, out byte buffer, uint length);

            /// <summary>
            /// DocMDP permission level 1–3, or 0 when there is none.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFSignatureObj_GetDocMDPPermission", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFSignatureObjGetDocMDPPermission(FpdfSignatureT signature);

            /// <summary>
            /// Loads the structure tree for the page. Release it with FPDF_StructTreeClose.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructTree_GetForPage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfStructtreeT FPDF_StructTreeGetForPage(FpdfPageT page);

            /// <summary>
            /// Frees the tree and the element handles taken from it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructTree_Close", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_StructTreeClose(FpdfStructtreeT struct_tree);

            /// <summary>
            /// Top-level element count. It bounds index for FPDF_StructTreeGetChildAtIndex.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructTree_CountChildren", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_StructTreeCountChildren(FpdfStructtreeT struct_tree);

            /// <summary>
            /// Top-level element at index.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructTree_GetChildAtIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfStructelementT FPDF_StructTreeGetChildAtIndex(FpdfStructtreeT struct_tree, int index);

            /// <summary>
            /// Alternate text as UTF-16LE bytes, with the byte count returned.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetAltText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_StructElementGetAltText(FpdfStructelementT struct_element, out byte buffer, uint buflen);

            /// <summary>
            /// Actual text as UTF-16LE bytes, with the byte count returned.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetActualText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_StructElementGetActualText(FpdfStructelementT struct_element, out byte buffer, uint buflen);

            /// <summary>
            /// Element ID as UTF-16LE bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetID", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_StructElementGetID(FpdfStructelementT struct_element, out byte buffer, uint buflen);

            /// <summary>
            /// Language tag as UTF-16LE bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetLang", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_StructElementGetLang(FpdfStructelementT struct_element, out byte buffer, uint buflen);

            /// <summary>
            /// attr_name is a narrow string. The value comes back as UTF-16LE bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetStringAttribute", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_StructElementGetStringAttribute(FpdfStructelementT struct_element, [MarshalAs(UnmanagedType.LPStr)] string attr_name, out byte buffer, uint buflen);

            /// <summary>
            /// -1 when the element has no marked-content ID.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetMarkedContentID", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_StructElementGetMarkedContentID(FpdfStructelementT struct_element);

            /// <summary>
            /// Structure type such as P or Figure as UTF-16LE bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_StructElementGetType(FpdfStructelementT struct_element, out byte buffer, uint buflen);

            /// <summary>
            /// Object type of the element as UTF-16LE bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetObjType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_StructElementGetObjType(FpdfStructelementT struct_element, out byte buffer, uint buflen);

            /// <summary>
            /// Title as UTF-16LE bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetTitle", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_StructElementGetTitle(FpdfStructelementT struct_element, out byte buffer, uint buflen);

            /// <summary>
            /// Child count, which may include marked-content children that are not elements.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_CountChildren", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_StructElementCountChildren(FpdfStructelementT struct_element);

            /// <summary>
            /// Returns an empty handle when the child at index is marked content rather than an
            /// element.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetChildAtIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfStructelementT FPDF_StructElementGetChildAtIndex(FpdfStructelementT struct_element, int index);

            /// <summary>
            /// -1 when the child at index is an element rather than a marked-content ID.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetChildMarkedContentID", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_StructElementGetChildMarkedContentID(FpdfStructelementT struct_element, int index);

            /// <summary>
            /// Parent element, or an empty handle at the top level.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetParent", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfStructelementT FPDF_StructElementGetParent(FpdfStructelementT struct_element);

            /// <summary>
            /// Number of attribute objects on the element.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetAttributeCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_StructElementGetAttributeCount(FpdfStructelementT struct_element);

            /// <summary>
            /// Attribute object at index, read with the FPDF_StructElementAttr calls below.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetAttributeAtIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfStructelementAttrT FPDF_StructElementGetAttributeAtIndex(FpdfStructelementT struct_element, int index);

            /// <summary>
            /// Number of names in the attribute object. It bounds index for
            /// FPDF_StructElementAttrGetName.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_Attr_GetCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_StructElementAttrGetCount(FpdfStructelementAttrT struct_attribute);

            /// <summary>
            /// The marshaler passes a native buffer sized from the StringBuilder's capacity and
            /// copies the text back, converting with the default ANSI character set.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_Attr_GetName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_StructElementAttrGetName(FpdfStructelementAttrT struct_attribute, int index, StringBuilder buffer, ulong buflen, out ulong out_buflen);

            /// <summary>
            /// Returns an opaque value pointer for the named attribute, which the five calls below
            /// consume, or IntPtr.Zero when the name is absent.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_Attr_GetValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr FPDF_StructElementAttrGetValue(FpdfStructelementAttrT struct_attribute, [MarshalAs(UnmanagedType.LPStr)] string name);

            /// <summary>
            /// Type code of the value pointer, which decides which getter applies.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_Attr_GetType", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_StructElementAttrGetType(IntPtr value);

            /// <summary>
            /// out_value is nonzero for true.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_Attr_GetBooleanValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_StructElementAttrGetBooleanValue(IntPtr value, out int out_value);

            /// <summary>
            /// Returns false when the value is not a number.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_Attr_GetNumberValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_StructElementAttrGetNumberValue(IntPtr value, out float out_value);

            /// <summary>
            /// Writes the string as UTF-16LE into the pinned array. out_buflen reports the needed
            /// size.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_Attr_GetStringValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_StructElementAttrGetStringValue(IntPtr value, [MarshalAs(UnmanagedType.LPArray)] byte[] buffer, ulong buflen, out ulong out_buflen);

            /// <summary>
            /// Raw bytes with no terminator. out_buflen gives the length.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_Attr_GetBlobValue", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_StructElementAttrGetBlobValue(IntPtr value, [MarshalAs(UnmanagedType.LPArray)] byte[] buffer, ulong buflen, out ulong out_buflen);

            /// <summary>
            /// Number of marked-content IDs on the element.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetMarkedContentIdCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_StructElementGetMarkedContentIdCount(FpdfStructelementT struct_element);

            /// <summary>
            /// Marked-content ID at index, or -1 when out of range.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_StructElement_GetMarkedContentIdAtIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_StructElementGetMarkedContentIdAtIndex(FpdfStructelementT struct_element, int index);

            /// <summary>
            /// Pointer to the engine's static table of default fonts per charset. Read it with
            /// Marshal and do not free it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetDefaultTTFMap", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr FPDF_GetDefaultTTFMap();

            /// <summary>
            /// Registers an installed face with the opaque mapper pointer. face is a narrow string.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_AddInstalledFont", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_AddInstalledFont(IntPtr mapper, [MarshalAs(UnmanagedType.LPStr)] string face, uint charset);

            /// <summary>
            /// The pointer must stay allocated while the library uses it, for example one from
            /// FPDF_GetDefaultSystemFontInfo.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_SetSystemFontInfo", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_SetSystemFontInfo(IntPtr pFontInfo);

            /// <summary>
            /// This import and the next set no CallingConvention, so the runtime default,
            /// CallingConvention.Winapi, applies to them.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetDefaultSystemFontInfo")]
            internal static extern IntPtr FPDF_GetDefaultSystemFontInfo();

            /// <summary>
            /// Frees a structure from FPDF_GetDefaultSystemFontInfo.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_FreeDefaultSystemFontInfo")]
            internal static extern void FPDF_FreeDefaultSystemFontInfo(IntPtr pFontInfo);

            /// <summary>
            /// Builds text data for a loaded page. Close it with FPDFTextClosePage before closing
            /// the page.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_LoadPage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfTextpageT FPDFTextLoadPage(FpdfPageT page);

            /// <summary>
            /// Frees the text page together with search and web-link data built on it.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_ClosePage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFTextClosePage(FpdfTextpageT text_page);

            /// <summary>
            /// Valid character indices run from 0 to count - 1.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_CountChars", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextCountChars(FpdfTextpageT text_page);

            /// <summary>
            /// CharSet.Unicode makes the char return one UTF-16 code unit.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetUnicode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
            internal static extern char FPDFTextGetUnicode(FpdfTextpageT text_page, int index);

            /// <summary>
            /// 1 when the engine inserted the character, such as a space, rather than reading it
            /// from content; 0 otherwise; -1 for a bad index.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_IsGenerated", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextIsGenerated(FpdfTextpageT text_page, int index);

            /// <summary>
            /// 1 when the character is a hyphen at a line break, 0 otherwise, -1 for a bad index.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_IsHyphen", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextIsHyphen(FpdfTextpageT text_page, int index);

            /// <summary>
            /// 1 when the character's Unicode mapping is broken in the font, -1 for a bad index.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_HasUnicodeMapError", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextHasUnicodeMapError(FpdfTextpageT text_page, int index);

            /// <summary>
            /// Font size in points of the character at index.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetFontSize", CallingConvention = CallingConvention.Cdecl)]
            internal static extern double FPDFTextGetFontSize(FpdfTextpageT text_page, int index);

            /// <summary>
            /// Writes the font name as UTF-8 bytes and returns the length including the terminator.
            /// flags receives the font descriptor flags.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetFontInfo", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFTextGetFontInfo(FpdfTextpageT text_page, int index, byte[] buffer, uint buflen, out int flags);

            /// <summary>
            /// Font weight of the character, or -1 on failure.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetFontWeight", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextGetFontWeight(FpdfTextpageT text_page, int index);

            /// <summary>
            /// Render mode of the character, using the 0–7 codes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetTextRenderMode", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFTextGetTextRenderMode(FpdfTextpageT text_page, int index);

            /// <summary>
            /// Components 0–255 of the character's fill color.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetFillColor", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextGetFillColor(FpdfTextpageT text_page, int index, out uint R, out uint G, out uint B, out uint A);

            /// <summary>
            /// Components 0–255 of the character's stroke color.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetStrokeColor", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextGetStrokeColor(FpdfTextpageT text_page, int index, out uint R, out uint G, out uint B, out uint A);

            /// <summary>
            /// Rotation of the character in radians.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetCharAngle", CallingConvention = CallingConvention.Cdecl)]
            internal static extern float FPDFTextGetCharAngle(FpdfTextpageT text_page, int index);

            /// <summary>
            /// The out order is left, right, bottom, top, not the left, top, right, bottom of
            /// FPDFTextGetRect.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetCharBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextGetCharBox(FpdfTextpageT text_page, int index, out double left, out double right, out double bottom, out double top);

            /// <summary>
            /// A looser box that covers the font's full height rather than the glyph's ink.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetLooseCharBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextGetLooseCharBox(FpdfTextpageT text_page, int index, FSRectF rect);

            /// <summary>
            /// The engine writes the character's matrix into matrix.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetMatrix", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextGetMatrix(FpdfTextpageT text_page, int index, FSMatrix matrix);

            /// <summary>
            /// Origin of the character in page coordinates.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetCharOrigin", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextGetCharOrigin(FpdfTextpageT text_page, int index, out double x, out double y);

            /// <summary>
            /// Tolerances widen the search around (x, y). Returns -1 when no character lies within
            /// them.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetCharIndexAtPos", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextGetCharIndexAtPos(FpdfTextpageT text_page, double x, double y, double xTolerance, double yTolerance);

            /// <summary>
            /// result receives count UTF-16 units plus a terminator, so it must hold (count + 1) ×
            /// 2 bytes; 10 characters need 22. Returns the number of units written, terminator
            /// included.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextGetText(FpdfTextpageT text_page, int start_index, int count, [MarshalAs(UnmanagedType.LPArray)] byte[] result);

            /// <summary>
            /// Computes and caches the rectangles of a character range for FPDFTextGetRect, so call
            /// it first.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_CountRects", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextCountRects(FpdfTextpageT text_page, int start_index, int count);

            /// <summary>
            /// rect_index must be below the count from FPDFTextCountRects. The out order is left,
            /// top, right, bottom.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetRect", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextGetRect(FpdfTextpageT text_page, int rect_index, out double left, out double top, out double right, out double bottom);

            /// <summary>
            /// Text inside the rectangle, taken in the order left, top, right, bottom.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetBoundedText", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFTextGetBoundedText(FpdfTextpageT text_page, double left, double top, double right, double bottom, out byte buffer, uint buflen);

            /// <summary>
            /// findwhat is UTF-16 and flags combine the match options. Release the handle with
            /// FPDFTextFindClose.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_FindStart", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfSchhandleT FPDFTextFindStart(FpdfTextpageT text_page, [MarshalAs(UnmanagedType.LPWStr)] string findwhat, ulong flags, int start_index);

            /// <summary>
            /// Moves to the next match. Returns false when there are no more.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_FindNext", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextFindNext(FpdfSchhandleT handle);

            /// <summary>
            /// Moves to the previous match.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_FindPrev", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFTextFindPrev(FpdfSchhandleT handle);

            /// <summary>
            /// Character index where the current match starts.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetSchResultIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextGetSchResultIndex(FpdfSchhandleT handle);

            /// <summary>
            /// Length in characters of the current match.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_GetSchCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFTextGetSchCount(FpdfSchhandleT handle);

            /// <summary>
            /// Frees the search handle from FPDFTextFindStart.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFText_FindClose", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFTextFindClose(FpdfSchhandleT handle);

            /// <summary>
            /// Scans the page text for URLs. Close the handle with FPDFLinkCloseWebLinks.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_LoadWebLinks", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPagelinkT FPDFLinkLoadWebLinks(FpdfTextpageT text_page);

            /// <summary>
            /// Upper bound, exclusive, for link_index in the calls below.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_CountWebLinks", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFLinkCountWebLinks(FpdfPagelinkT link_page);

            /// <summary>
            /// URL as UTF-16LE bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetURL", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFLinkGetURL(FpdfPagelinkT link_page, int link_index, out byte buffer, uint buflen);

            /// <summary>
            /// Number of rectangles a link spans, which can exceed one when it wraps.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_CountRects", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFLinkCountRects(FpdfPagelinkT link_page, int link_index);

            /// <summary>
            /// The out order is left, top, right, bottom.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetRect", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFLinkGetRect(FpdfPagelinkT link_page, int link_index, int rect_index, out double left, out double top, out double right, out double bottom);

            /// <summary>
            /// First character and character count of the link within the text page.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_GetTextRange", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFLinkGetTextRange(FpdfPagelinkT link_page, int link_index, out int start_char_index, out int char_count);

            /// <summary>
            /// Frees data from FPDFLinkLoadWebLinks.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFLink_CloseWebLinks", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFLinkCloseWebLinks(FpdfPagelinkT link_page);

            /// <summary>
            /// Thumbnail bytes with filters decoded. Call with buflen 0 to size.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetDecodedThumbnailData", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFPageGetDecodedThumbnailData(FpdfPageT page, out byte buffer, uint buflen);

            /// <summary>
            /// Thumbnail bytes as stored in the file.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetRawThumbnailData", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFPageGetRawThumbnailData(FpdfPageT page, out byte buffer, uint buflen);

            /// <summary>
            /// A bitmap the caller frees, or an empty handle when the page has no thumbnail.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetThumbnailAsBitmap", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfBitmapT FPDFPageGetThumbnailAsBitmap(FpdfPageT page);

            /// <summary>
            /// The box setters take left, bottom, right, top in points, so 0, 0, 612, 792 is a
            /// Letter-size box.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_SetMediaBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageSetMediaBox(FpdfPageT page, float left, float bottom, float right, float top);

            /// <summary>
            /// Crop box, which limits what is displayed.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_SetCropBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageSetCropBox(FpdfPageT page, float left, float bottom, float right, float top);

            /// <summary>
            /// Bleed box, in the same order as the other setters.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_SetBleedBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageSetBleedBox(FpdfPageT page, float left, float bottom, float right, float top);

            /// <summary>
            /// Trim box, in the same order as the other setters.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_SetTrimBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageSetTrimBox(FpdfPageT page, float left, float bottom, float right, float top);

            /// <summary>
            /// Art box, in the same order as the other setters.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_SetArtBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageSetArtBox(FpdfPageT page, float left, float bottom, float right, float top);

            /// <summary>
            /// The getters return false when the page has no such box, and the outs then carry no
            /// meaning.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetMediaBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageGetMediaBox(FpdfPageT page, out float left, out float bottom, out float right, out float top);

            /// <summary>
            /// Crop box in the order left, bottom, right, top.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetCropBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageGetCropBox(FpdfPageT page, out float left, out float bottom, out float right, out float top);

            /// <summary>
            /// Bleed box in the same order.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetBleedBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageGetBleedBox(FpdfPageT page, out float left, out float bottom, out float right, out float top);

            /// <summary>
            /// Trim box in the same order.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetTrimBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageGetTrimBox(FpdfPageT page, out float left, out float bottom, out float right, out float top);

            /// <summary>
            /// Art box in the same order.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_GetArtBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageGetArtBox(FpdfPageT page, out float left, out float bottom, out float right, out float top);

            /// <summary>
            /// Applies matrix to the page content and clips it to clipRect.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_TransFormWithClip", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDFPageTransFormWithClip(FpdfPageT page, FSMatrix matrix, FSRectF clipRect);

            /// <summary>
            /// Applies the six-value matrix to the object's clip path only.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_TransformClipPath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageObjTransformClipPath(FpdfPageobjectT page_object, double a, double b, double c, double d, double e, double f);

            /// <summary>
            /// The returned clip path belongs to the object.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPageObj_GetClipPath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfClippathT FPDFPageObjGetClipPath(FpdfPageobjectT page_object);

            /// <summary>
            /// Number of paths in the clip path.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFClipPath_CountPaths", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFClipPathCountPaths(FpdfClippathT clip_path);

            /// <summary>
            /// Segment count of the path at path_index.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFClipPath_CountPathSegments", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFClipPathCountPathSegments(FpdfClippathT clip_path, int path_index);

            /// <summary>
            /// Segment for use with the FPDFPathSegment getters.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFClipPath_GetPathSegment", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPathsegmentT FPDFClipPathGetPathSegment(FpdfClippathT clip_path, int path_index, int segment_index);

            /// <summary>
            /// Rectangular clip path owned by the caller. Free it with FPDF_DestroyClipPath.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_CreateClipPath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfClippathT FPDF_CreateClipPath(float left, float bottom, float right, float top);

            /// <summary>
            /// Frees a clip path from FPDF_CreateClipPath.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_DestroyClipPath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_DestroyClipPath(FpdfClippathT clipPath);

            /// <summary>
            /// Adds the clip path to the page content.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFPage_InsertClipPath", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFPageInsertClipPath(FpdfPageT page, FpdfClippathT clipPath);

            /// <summary>
            /// Call once, before any other import here, as an alternative to FPDF_InitLibrary.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_InitLibraryWithConfig", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_InitLibraryWithConfig(FpdfLibraryConfig config);

            /// <summary>
            /// Initializes the library with default settings. Call it once before other calls.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_InitLibrary", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_InitLibrary();

            /// <summary>
            /// Close documents and pages first, and make no further calls afterwards.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_DestroyLibrary", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_DestroyLibrary();

            /// <summary>
            /// The Obsolete attribute warns at compile time. Binding happens on the first call, so
            /// a missing export throws EntryPointNotFoundException at that point.
            /// </summary>
            [Obsolete("Pdfium API removed FPDF_AddRef")]
            [DllImport("pdfium", EntryPoint = "FPDF_AddRef", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_AddRef();

            /// <summary>
            /// Same as FPDF_AddRef: a call reaches the native export only if the library provides
            /// it.
            /// </summary>
            [Obsolete("Pdfium API removed FPDF_Release")]
            [DllImport("pdfium", EntryPoint = "FPDF_Release", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_Release();

            /// <summary>
            /// Turns the sandbox policy selected by policy on or off.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_SetSandBoxPolicy", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_SetSandBoxPolicy(uint policy, bool enable);

            /// <summary>
            /// The path and password are marshaled as narrow strings, so on Windows the path passes
            /// through the ANSI code page. An empty handle means failure; FPDF_GetLastError says
            /// why.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_LoadDocument", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDocumentT FPDF_LoadDocument([MarshalAs(UnmanagedType.LPStr)] string file_path, [MarshalAs(UnmanagedType.LPStr)] string password);

            /// <summary>
            /// size is an int, so buffers above 2,147,483,647 bytes need FPDF_LoadMemDocument64.
            /// The array is pinned only for the call.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_LoadMemDocument", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDocumentT FPDF_LoadMemDocument([MarshalAs(UnmanagedType.LPArray)] byte[] data_buf, int size, [MarshalAs(UnmanagedType.LPStr)] string password);

            /// <summary>
            /// 64-bit size variant of FPDF_LoadMemDocument.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_LoadMemDocument64", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDocumentT FPDF_LoadMemDocument64([MarshalAs(UnmanagedType.LPArray)] byte[] data_buf, ulong size, [MarshalAs(UnmanagedType.LPStr)] string password);

            /// <summary>
            /// Reads the file through the callback in pFileAccess instead of from memory or a path.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_LoadCustomDocument", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDocumentT FPDF_LoadCustomDocument([MarshalAs(UnmanagedType.LPStruct)] FPDF_FILEACCESS pFileAccess, [MarshalAs(UnmanagedType.LPStr)] string password);

            /// <summary>
            /// fileVersion is the version times ten, so 14 means 1.4. Returns false for documents
            /// made by FPDF_CreateNewDocument.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetFileVersion", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_GetFileVersion(FpdfDocumentT doc, out int fileVersion);

            /// <summary>
            /// Error code of the last failed load. Read it right after the failure.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetLastError", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_GetLastError();

            /// <summary>
            /// True when the cross-reference table parsed without repair.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_DocumentHasValidCrossReferenceTable", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_DocumentHasValidCrossReferenceTable(FpdfDocumentT document);

            /// <summary>
            /// Offsets are written into uints starting at buffer. Call with length 0 to get the
            /// count.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetTrailerEnds", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_GetTrailerEnds(FpdfDocumentT document, out uint buffer, uint length);

            /// <summary>
            /// Permission bits from the security handler. All bits are set when the document is not
            /// encrypted.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetDocPermissions", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_GetDocPermissions(FpdfDocumentT document);

            /// <summary>
            /// Permission bits as granted to the user password.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetDocUserPermissions", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_GetDocUserPermissions(FpdfDocumentT document);

            /// <summary>
            /// -1 when there is no security handler.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetSecurityHandlerRevision", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_GetSecurityHandlerRevision(FpdfDocumentT document);

            /// <summary>
            /// Valid page indices run from 0 to count - 1.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_GetPageCount(FpdfDocumentT document);

            /// <summary>
            /// Close the page with FPDF_ClosePage. An empty handle means the index is out of range
            /// or the load failed.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_LoadPage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPageT FPDF_LoadPage(FpdfDocumentT document, int page_index);

            /// <summary>
            /// float variant of FPDF_GetPageWidth, in points.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageWidthF", CallingConvention = CallingConvention.Cdecl)]
            internal static extern float FPDF_GetPageWidthF(FpdfPageT page);

            /// <summary>
            /// Width in points as a double.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageWidth", CallingConvention = CallingConvention.Cdecl)]
            internal static extern double FPDF_GetPageWidth(FpdfPageT page);

            /// <summary>
            /// float variant of FPDF_GetPageHeight, in points.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageHeightF", CallingConvention = CallingConvention.Cdecl)]
            internal static extern float FPDF_GetPageHeightF(FpdfPageT page);

            /// <summary>
            /// Height in points as a double.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageHeight", CallingConvention = CallingConvention.Cdecl)]
            internal static extern double FPDF_GetPageHeight(FpdfPageT page);

            /// <summary>
            /// The engine writes the page's bounding box into rect.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageBoundingBox", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_GetPageBoundingBox(FpdfPageT page, FSRectF rect);

            /// <summary>
            /// Gives the size without loading the page. Returns false for a bad index.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageSizeByIndexF", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_GetPageSizeByIndexF(FpdfDocumentT document, int page_index, FSSizeF size);

            /// <summary>
            /// Variant that returns an int, nonzero on success, and the size as doubles.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetPageSizeByIndex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_GetPageSizeByIndex(FpdfDocumentT document, int page_index, out double width, out double height);

            /// <summary>
            /// dc is a native device context handle; the engine renders to it rather than to a
            /// bitmap.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_RenderPage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_RenderPage(IntPtr dc, FpdfPageT page, int start_x, int start_y, int size_x, int size_y, uint rotate, FpdfRenderFlags flags);

            /// <summary>
            /// start and size map the page into the bitmap, and rotate is 0–3. A 2× render of a
            /// 612-point-wide page uses size_x 1224.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_RenderPageBitmap", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_RenderPageBitmap(FpdfBitmapT bitmap, FpdfPageT page, int start_x, int start_y, int size_x, int size_y, uint rotate, FpdfRenderFlags flags);

            /// <summary>
            /// matrix maps page space into the bitmap, and clipping limits the drawn area in bitmap
            /// pixels.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_RenderPageBitmapWithMatrix", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_RenderPageBitmapWithMatrix(FpdfBitmapT bitmap, FpdfPageT page, FSMatrix matrix, FSRectF clipping, FpdfRenderFlags flags);

            /// <summary>
            /// Close pages before FPDF_CloseDocument, and after FORM_OnBeforeClosePage when forms
            /// are in use.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_ClosePage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_ClosePage(FpdfPageT page);

            /// <summary>
            /// Frees the document. Close its pages and form handle first.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_CloseDocument", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDF_CloseDocument(FpdfDocumentT document);

            /// <summary>
            /// Converts a device pixel to page coordinates using the same start, size and rotate as
            /// the render.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_DeviceToPage", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_DeviceToPage(FpdfPageT page, int start_x, int start_y, int size_x, int size_y, uint rotate, int device_x, int device_y, out double page_x, out double page_y);

            /// <summary>
            /// Reverse of FPDF_DeviceToPage, with results rounded to integer pixels.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_PageToDevice", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_PageToDevice(FpdfPageT page, int start_x, int start_y, int size_x, int size_y, uint rotate, double page_x, double page_y, out int device_x, out int device_y);

            /// <summary>
            /// A nonzero alpha creates BGRA and zero creates BGRx; both use 4 bytes per pixel.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBitmap_Create", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfBitmapT FPDFBitmapCreate(int width, int height, int alpha);

            /// <summary>
            /// format is 1 gray, 2 BGR, 3 BGRx, 4 BGRA. With first_scan zero the engine allocates;
            /// otherwise it draws into that memory, which must stay allocated and unmoved while the
            /// bitmap exists.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBitmap_CreateEx", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfBitmapT FPDFBitmapCreateEx(int width, int height, int format, IntPtr first_scan, int stride);

            /// <summary>
            /// Format code on the same 1–4 scale as FPDFBitmapCreateEx, or 0 when unknown.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBitmap_GetFormat", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDFBitmapGetFormat(FpdfBitmapT bitmap);

            /// <summary>
            /// color is 0xAARRGGBB as an int, so opaque white is unchecked((int)0xFFFFFFFF), which
            /// is -1.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBitmap_FillRect", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFBitmapFillRect(FpdfBitmapT bitmap, int left, int top, int width, int height, int color);

            /// <summary>
            /// Pointer to the first row, valid until FPDFBitmapDestroy. Pixel (3, 2) in a BGRA
            /// bitmap with stride 400 starts at 2 × 400 + 3 × 4 = 812 bytes.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBitmap_GetBuffer", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr FPDFBitmapGetBuffer(FpdfBitmapT bitmap);

            /// <summary>
            /// Width in pixels.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBitmap_GetWidth", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFBitmapGetWidth(FpdfBitmapT bitmap);

            /// <summary>
            /// Height in pixels. Rows run from 0 to height - 1.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBitmap_GetHeight", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFBitmapGetHeight(FpdfBitmapT bitmap);

            /// <summary>
            /// Bytes per row, at least width times bytes per pixel, so 100 BGRA pixels need at
            /// least 400.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBitmap_GetStride", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDFBitmapGetStride(FpdfBitmapT bitmap);

            /// <summary>
            /// Frees the bitmap. Memory passed to FPDFBitmapCreateEx stays with the caller.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDFBitmap_Destroy", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void FPDFBitmapDestroy(FpdfBitmapT bitmap);

            /// <summary>
            /// True when the document asks viewers to apply print scaling.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_VIEWERREF_GetPrintScaling", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_VIEWERREF_GetPrintScaling(FpdfDocumentT document);

            /// <summary>
            /// Preferred number of print copies.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_VIEWERREF_GetNumCopies", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_VIEWERREF_GetNumCopies(FpdfDocumentT document);

            /// <summary>
            /// Print page range preference, read with the two calls below.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_VIEWERREF_GetPrintPageRange", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfPagerangeT FPDF_VIEWERREF_GetPrintPageRange(FpdfDocumentT document);

            /// <summary>
            /// Number of elements in the range array.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_VIEWERREF_GetPrintPageRangeCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern UInt64 FPDF_VIEWERREF_GetPrintPageRangeCount(FpdfPagerangeT pagerange);

            /// <summary>
            /// Element at index, or -1 when out of range.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_VIEWERREF_GetPrintPageRangeElement", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_VIEWERREF_GetPrintPageRangeElement(FpdfPagerangeT pagerange, UInt64 index);

            /// <summary>
            /// Duplex preference code.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_VIEWERREF_GetDuplex", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_VIEWERREF_GetDuplex(FpdfDocumentT document);

            /// <summary>
            /// key names the preference, and the value comes back as bytes with the byte count.
            /// length is an int here.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_VIEWERREF_GetName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_VIEWERREF_GetName(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPStr)] string key, ref byte buffer, int length);

            /// <summary>
            /// Number of named destinations. It bounds index for FPDF_GetNamedDest.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_CountNamedDests", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_CountNamedDests(FpdfDocumentT document);

            /// <summary>
            /// Looks up a destination by narrow-string name, or returns an empty handle.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetNamedDestByName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDestT FPDF_GetNamedDestByName(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPStr)] string name);

            /// <summary>
            /// buflen goes in as the buffer size in bytes and comes back as the needed size. The
            /// name is written as UTF-16LE.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetNamedDest", CallingConvention = CallingConvention.Cdecl)]
            internal static extern FpdfDestT FPDF_GetNamedDest(FpdfDocumentT document, int index, [MarshalAs(UnmanagedType.LPArray)] byte[] buffer, ref long buflen);

            /// <summary>
            /// Number of XFA packets, or -1 on error.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetXFAPacketCount", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int FPDF_GetXFAPacketCount(FpdfDocumentT document);

            /// <summary>
            /// Packet name as bytes with the terminator counted.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetXFAPacketName", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint FPDF_GetXFAPacketName(FpdfDocumentT document, int index, out byte buffer, uint buflen);

            /// <summary>
            /// out_buflen receives the content size in bytes; buffer is filled only when buflen is
            /// at least that size.
            /// </summary>
            [DllImport("pdfium", EntryPoint = "FPDF_GetXFAPacketContent", CallingConvention = CallingConvention.Cdecl)]
            internal static extern bool FPDF_GetXFAPacketContent(FpdfDocumentT document, int index, [MarshalAs(UnmanagedType.LPArray)] byte[] buffer, ulong buflen, out ulong out_buflen);
        }
    }
}
