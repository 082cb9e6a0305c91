using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Native.Pdfium
{
    /// <summary>
    /// Methods for performing operations on Pdfium
    /// </summary>
    public partial class NativeMethods
    {
        #region Annotation String Attributes

        /// <summary>
        /// Encode and set string value of an annotation's attribute
        /// </summary>
        internal static bool FPDFAnnotSetStringValue(FpdfAnnotationT annot, string key, [MarshalAs(UnmanagedType.LPWStr)] string value)
        {
            // Every wrapper in this class locks the same LockString object, so no two native calls
            // from this class ever run at the same time, even on different documents.
            lock (LockString)
            {
                return Internal.FPDFAnnotSetStringValue(annot, key, value);
            }
        }

        /// <summary>
        /// Gets string value of an annotation's attribute
        /// </summary>
        /// <param name="annot">handle to the annotation</param>
        /// <param name="key">the annotation attribute key</param>
        /// <returns>the unescaped string value</returns>
        internal static string FPDFAnnotGetStringValue(FpdfAnnotationT annot, string key)
        {
            lock (LockString)
            {
                // The delegate passed to GetUtf16String runs while this lock is held, so every
                // native call it makes stays serialized with the rest of this class.
                return GetUtf16String((ref byte buffer, int size) => (int)Internal.FPDFAnnotGetStringValue(annot, key, ref buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        /// Gets the number value of an annotation's attribute
        /// </summary>
        /// <param name="annot">handle to the annotation</param>
        /// <param name="key">the annotation attribute key</param>
        /// <param name="value">buffer for receiving the numerical value</param>
        /// <returns>TRUE if <paramref name="value"/> contains a numerical value or FALSE on error
        /// </returns>
        internal static bool FPDFAnnotGetNumberValue(FpdfAnnotationT annot, string key, out float value)
        {
            lock (LockString)
            {
                // The out value is set by the native call. Read it only when the call returns
                // true.
                return Internal.FPDFAnnotGetNumberValue(annot, key, out value);
            }
        }
        #endregion

        #region Annotation Appearance

        /// <summary>
        /// Encode and set the appearance stream string value of an annotation in given form.
        /// </summary>
        /// <param name="annot">handle to an annotation</param>
        /// <param name="appearanceMode">the appearance mode to be set. This can be one of following values: <see cref="FPDF_ANNOT_APPEARANCEMODE.FPDF_ANNOT_APPEARANCEMODE.FPDF_ANNOT_APPEARANCEMODE_NORMAL"/>, <see cref="FPDF_ANNOT_APPEARANCEMODE.FPDF_ANNOT_APPEARANCEMODE.FPDF_ANNOT_APPEARANCEMODE_ROLLOVER"/> or <see cref="FPDF_ANNOT_APPEARANCEMODE.FPDF_ANNOT_APPEARANCEMODE.FPDF_ANNOT_APPEARANCEMODE_DOWN"/></param>
        /// <param name="value">the appearance stream to be set</param>
        /// <returns>TRUE on success</returns>
        internal static bool FPDFAnnotSetAP(FpdfAnnotationT annot, int appearanceMode, [MarshalAs(UnmanagedType.LPWStr)] string value)
        {
            lock (LockString)
            {
                // appearanceMode is passed through unchecked, so out-of-range modes are left to
                // the native call.
                return Internal.FPDFAnnotSetAP(annot, appearanceMode, value);
            }
        }

        /// <summary>
        /// Gets the appearance stream string value of an annotation in given form.
        /// </summary>
        internal static string FPDFAnnotGetAP(FpdfAnnotationT annot, int appearanceMode)
        {
            lock (LockString)
            {
                // Fetching the string runs inside the same lock as the setter above, so a
                // concurrent FPDFAnnotSetAP cannot interleave with a read.
                return
                    GetUtf16String(
                        (ref byte buffer, int size) => (int)Internal.FPDFAnnotGetAP(annot, appearanceMode, ref buffer, (uint)size), 1, true);
            }
        }
        #endregion

        #region Annotation Manipulation

        /// <summary>
        /// Gets the annotation corresponding to dict, which is a value of type <see cref="pdf_object_type.PDFOBJ_REFERENCE"/>. That is, an indirect object.
        /// </summary>
        /// <param name="annot">Handle to an annotation</param>
        /// <param name="key">annotation linked by that given key</param>
        /// <returns>Handle to the linked annotation object</returns>
        internal static FpdfAnnotationT FPDFAnnotGetLinkedAnnot(FpdfAnnotationT annot, string key)
        {
            lock (LockString)
            {
                // The returned handle comes straight from the native call and is not checked here.
                // Callers must handle an empty handle when no annotation is linked under the key.
                return Internal.FPDFAnnotGetLinkedAnnot(annot, key);
            }
        }

        /// <summary>
        /// Gets an annotation's flags.
        /// </summary>
        /// <param name="annot">handle to an annotation</param>
        /// <returns>The annotation flags</returns>
        internal static int FPDFAnnotGetFlags(FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                return Internal.FPDFAnnotGetFlags(annot);
            }
        }

        /// <summary>
        /// Sets the <see cref="FPDF_ANNOT_FLAG"/> of the annotation
        /// </summary>
        /// <param name="annot">handle to an annotation</param>
        /// <param name="flags">the annotation flags to be set</param>
        /// <returns>TRUE on success</returns>
        internal static bool FPDFAnnotSetFlags(FpdfAnnotationT annot, int flags)
        {
            lock (LockString)
            {
                // The flags are passed to the native call as given, and none of their bits are
                // checked here.
                return Internal.FPDFAnnotSetFlags(annot, flags);
            }
        }

        /// <summary>
        /// Gets the form field flags of an annotation.
        /// </summary>
        /// <param name="handle">handle to the form fill module, returned by <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/></param>
        /// <param name="annot">handle to an annotation</param>
        /// <returns>The form field flags</returns>
        internal static int FPDFAnnotGetFormFieldFlags(FpdfFormHandleT handle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                return Internal.FPDFAnnotGetFormFieldFlags(handle, annot);
            }
        }

        /// <summary>
        /// Gets the form field of an annotation at a point.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/></param>
        /// <param name="page">handle to the page, returned by <see cref="Internal.FPDF_LoadPage"/></param>
        /// <param name="point">position in PDF "user space"</param>
        /// <returns>Handle to the annotation object, or NULL on failure.</returns>
        internal static FpdfAnnotationT FPDFAnnotGetFormFieldAtPoint(FpdfFormHandleT hHandle, FpdfPageT page, FSPointF point)
        {
            lock (LockString)
            {
                // The point is passed by value in page user space. An empty handle means no form
                // field was found there.
                return Internal.FPDFAnnotGetFormFieldAtPoint(hHandle, page, point);
            }
        }

        /// <summary>
        /// Releases an annotation handle; the annotation stays on its page.
        /// </summary>
        /// <param name="annot">handle to an annotation.</param>
        internal static void FPDFPageCloseAnnot(FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                Internal.FPDFPageCloseAnnot(annot);
            }
        }

        /// <summary>
        /// Gets the name of an interactive form annotation.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <returns>The string of the value</returns>
        internal static string FPDFAnnotGetFormFieldName(FpdfFormHandleT hHandle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                return
                    GetUtf16String(
                        (ref byte buffer, int size) => (int)Internal.FPDFAnnotGetFormFieldName(hHandle, annot, ref buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        /// Gets the alternate name of an interactive form annotation.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <returns>The string of the value</returns>
        internal static string FPDFAnnotGetFormFieldAlternateName(FpdfFormHandleT hHandle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                return
                    GetUtf16String(
                        (ref byte buffer, int size) => (int)Internal.FPDFAnnotGetFormFieldAlternateName(hHandle, annot, ref buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        ///Gets the form field type of an interactive form annotation.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">Handle to an interactive form annotation.</param>
        /// <returns>The field type, or -1 on failure.</returns>
        internal static int FPDFAnnotGetFormFieldType(FpdfFormHandleT hHandle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                // A return of -1 means failure, so callers must test for it before treating the
                // result as a field type.
                return Internal.FPDFAnnotGetFormFieldType(hHandle, annot);
            }
        }

        /// <summary>
        /// Gets the value of an interactive form annotation.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <returns>The string of the value</returns>
        internal static string FPDFAnnotGetFormFieldValue(FpdfFormHandleT hHandle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                return
                    GetUtf16String(
                        (ref byte buffer, int size) => (int)Internal.FPDFAnnotGetFormFieldValue(hHandle, annot, ref buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        /// Gets the number of options in the AcroForm field.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <returns>The number of options</returns>
        internal static int FPDFAnnotGetOptionCount(FpdfFormHandleT hHandle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                // The count from this call bounds the index used with FPDFAnnotGetOptionLabel and
                // FPDFAnnotIsOptionSelected.
                return Internal.FPDFAnnotGetOptionCount(hHandle, annot);
            }
        }

        /// <summary>
        /// Gets the option's label.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <param name="index">index of the option whose label to be retrieved.</param>
        internal static string FPDFAnnotGetOptionLabel(FpdfFormHandleT hHandle, FpdfAnnotationT annot, int index)
        {
            lock (LockString)
            {
                return
                    GetUtf16String((ref byte buffer, int size) => (int)Internal.FPDFAnnotGetOptionLabel(hHandle, annot, index, ref buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        /// Determines whether or not an annotation is selected.
        /// </summary>
        /// <param name="handle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <param name="index">the zero-based option index.</param>
        /// <returns>TRUE if the option at index is selected, FALSE otherwise.</returns>
        internal static bool FPDFAnnotIsOptionSelected(FpdfFormHandleT handle, FpdfAnnotationT annot, int index)
        {
            lock (LockString)
            {
                // The index is zero-based and is passed through without a bounds check.
                return Internal.FPDFAnnotIsOptionSelected(handle, annot, index);
            }
        }

        /// <summary>
        /// Gets float value of font size for an AcroForm text field.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <param name="value">buffer for holding float value.</param>
        /// <returns>TRUE on success.</returns>
        internal static bool FPDFAnnotGetFontSize(FpdfFormHandleT hHandle, FpdfAnnotationT annot, out float value)
        {
            lock (LockString)
            {
                // The out value holds a size only when the call returns true.
                return Internal.FPDFAnnotGetFontSize(hHandle, annot, out value);
            }
        }

        /// <summary>
        /// Determines if the annotation is checked.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <returns>TRUE if annotation is checked, False if unchecked.</returns>
        internal static bool FPDFAnnotIsChecked(FpdfFormHandleT hHandle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                return Internal.FPDFAnnotIsChecked(hHandle, annot);
            }
        }
        /// <summary>
        /// Sets the focusable annotation subtypes for FPDF_FORMFILL_INFO.FFI_SetFocus().
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="subtypes">buffer containing annotation subtypes.</param>
        /// <param name="count">number of annotation subtypes in list.</param>
        /// <returns>TRUE on success.</returns>
        internal static bool FPDFAnnotSetFocusableSubtypes(FpdfFormHandleT hHandle, int[] subtypes, ulong count)
        {
            lock (LockString)
            {
                // count is the number of subtypes the native call reads and is passed through
                // unchanged.
                return Internal.FPDFAnnotSetFocusableSubtypes(hHandle, subtypes, count);
            }
        }

        /// <summary>
        /// Gets count of focusable annotation subtypes as set by host
        /// for <see cref="FPDF_FORMFILL_INFO"/>.FFI_SetFocus.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <returns>count of focusable annotation subtypes or -1 on error.</returns>
        /// <remarks>Annotations of type FPDF_ANNOT_WIDGET are by default focusable.
        /// New subtypes set using FPDFAnnot_SetFocusableSubtypes will replace
        /// entire list, therefore this API can be used to extend the existing list.</remarks>
        internal static int FPDFAnnotGetFocusableSubtypesCount(FpdfFormHandleT hHandle)
        {
            lock (LockString)
            {
                // A return of -1 means an error, so it must not be used as a buffer size.
                return Internal.FPDFAnnotGetFocusableSubtypesCount(hHandle);
            }
        }

        /// <summary>
        /// Retrieves the list of focusable annotation subtypes.  
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="subtypes">buffer receiving the list of annotation subtypes;
        /// may be NULL.</param>
        /// <param name="count">capacity of subtypes buffer.</param>
        /// <returns>TRUE on success.</returns>
        /// <remarks><para>Annotations of type <see cref="FPDF_ANNOT_TYPE.FPDF_ANNOT_WIDGET"/> are by default
        /// focusable. New subtypes set using <see cref="FPDFAnnotSetFocusableSubtypes"/>
        /// will replace entire list. As a result <see cref="FPDFAnnotSetFocusableSubtypes"/>
        /// can be used to extend existing list.</para>
        /// 
        ///  <para>Call <see cref="FPDFAnnotGetFocusableSubtypesCount"/> to determine size of
        /// of list, then call <see cref="FPDFAnnotGetFocusableSubtypes"/> to fill the buffer.</para></remarks>
        internal static bool FPDFAnnotGetFocusableSubtypes(FpdfFormHandleT hHandle, int[] subtypes, ulong count)
        {
            lock (LockString)
            {
                // The native call fills count values, so subtypes must hold at least count.
                return Internal.FPDFAnnotGetFocusableSubtypes(hHandle, subtypes, count);
            }
        }

        /// <summary>
        /// Gets the <see cref="FpdfLinkT"/> object for an annotation.
        /// </summary>
        /// <param name="annot">handle to an annotation.</param>
        /// <returns><see cref="FpdfLinkT"/> from the <see cref="FPDF_ANNOT_TYPE.FPDF_ANNOT_TYPE.FPDF_ANNOT_LINK"/> annotation, or
        /// <see cref="IntPtr.Zero"/> on error.</returns>
        internal static FpdfLinkT FPDFAnnotGetLink(FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                // Callers must check the returned handle, because it is empty on error or when the
                // annotation is not a link.
                return Internal.FPDFAnnotGetLink(annot);
            }
        }

        /// <summary>
        /// Gets the count of form controls.
        /// </summary>
        /// <returns>The number of controls in the form field</returns>
        internal static int FPDFAnnotGetFormControlCount(FpdfFormHandleT hHandle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                // The count comes from the form handle and the annotation together, so both must
                // belong to the same form fill environment.
                return Internal.FPDFAnnotGetFormControlCount(hHandle, annot);
            }
        }

        /// <summary>
        /// Gets the index of the current selected annotation.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <returns>The index of the currently selected annotation</returns>
        internal static int FPDFAnnotGetFormControlIndex(FpdfFormHandleT hHandle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                return Internal.FPDFAnnotGetFormControlIndex(hHandle, annot);
            }
        }

        /// <summary>
        /// Gets the export value of the current selected annotation.
        /// </summary>
        /// <param name="hHandle">handle to the form fill module, returned by
        /// <see cref="FpdfFormFillNative.FPDFDOC_InitFormFillEnvironment"/>.</param>
        /// <param name="annot">handle to an interactive form annotation.</param>
        /// <returns>The export value of the form field.</returns>
        internal static string FPDFAnnotGetFormFieldExportValue(FpdfFormHandleT hHandle, FpdfAnnotationT annot)
        {
            lock (LockString)
            {
                return
                    GetUtf16String(
                        (ref byte buffer, int size) => (int)Internal.FPDFAnnotGetFormFieldExportValue(hHandle, annot, ref buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        /// Gets the JavaScript of an additional-action event of a form field annotation.
        /// </summary>
        internal static string FPDFAnnotGetFormAdditionalActionJavaScript(FpdfFormHandleT hHandle, FpdfAnnotationT annot, int @event)
        {
            lock (LockString)
            {
                return GetUtf16String((ref byte buffer, int size) => (int)Internal.FPDFAnnotGetFormAdditionalActionJavaScript(hHandle, annot, @event, ref buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        /// Sets a URI value for a link annotation.
        /// </summary>
        /// <param name="annot">handle to a link annotation</param>
        /// <param name="uri">URI as a null terminated C string</param>
        /// <returns><c>true</c> on success</returns>
        internal static bool FPDFAnnotSetURI(FpdfAnnotationT annot, string uri)
        {
            lock (LockString)
            {
                // The URI is marshalled with the default string marshalling for the internal
                // declaration.
                return Internal.FPDFAnnotSetURI(annot, uri);
            }
        }

        #endregion

        #region Attachments

        /// <summary>
        /// Returns the number of embedded files in the document.
        /// </summary>
        /// <param name="document">Handle to a document</param>
        /// <returns>The number of EmbeddedFiles</returns>
        internal static int FPDFDocGetAttachmentCount(FpdfDocumentT document)
        {
            lock (LockString)
            {
                // The count from this call bounds the index used with FPDFDocGetAttachment and
                // FPDFDocDeleteAttachment.
                return Internal.FPDFDocGetAttachmentCount(document);
            }
        }

        /// <summary>
        /// Adds a new attachment to the specified document
        /// </summary>
        /// <param name="document">Handle to a document</param>
        /// <param name="name">Name for the new attachment</param>
        /// <returns>Handle to the new attachment object, or NULL on failure</returns>
        internal static FpdfAttachmentT FPDFDocAddAttachment(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPWStr)] string name)
        {
            lock (LockString)
            {
                // Callers must check the returned handle, because an empty handle signals failure.
                return Internal.FPDFDocAddAttachment(document, name);
            }
        }

        /// <summary>
        /// Gets an EmbeddedFile from the PDF attachments
        /// </summary>
        internal static FpdfAttachmentT FPDFDocGetAttachment(FpdfDocumentT document, int index)
        {
            lock (LockString)
            {
                // The index is not checked here. The count from FPDFDocGetAttachmentCount bounds
                // it.
                return Internal.FPDFDocGetAttachment(document, index);
            }
        }

        /// <summary>
        /// Deletes an embedded file associated with a given index
        /// </summary>
        /// <param name="document">Handle to a document</param>
        /// <param name="index">Index for the embedded file to be deleted (0 for the first one)</param>
        /// <returns>TRUE</returns>
        internal static bool FPDFDocDeleteAttachment(FpdfDocumentT document, int index)
        {
            lock (LockString)
            {
                // Deleting shifts the later attachments down by one, so indices and handles taken
                // before this call may no longer match.
                return Internal.FPDFDocDeleteAttachment(document, index);
            }
        }

        /// <summary>
        /// Retrieves the encoded name (also known as the file specification key) of the associated attachment object
        /// </summary>
        /// <param name="attachment">Handle to the embedded file attachment</param>
        /// <returns>The encoded name of the attachment object</returns>
        internal static string FPDFAttachmentGetName(FpdfAttachmentT attachment)
        {
            lock (LockString)
            {
                return
                    GetUtf16String((ref byte buffer, int size) => (int)Internal.FPDFAttachmentGetName(attachment, ref buffer, (ulong)size), 1, true);
            }
        }

        /// <summary>
        /// Checks if a specified key exists in the attachment's dictionary.
        /// </summary>
        /// <param name="attachment">Handle to the embedded file attachment</param>
        /// <param name="key">key to the attachment dictionary as a null-terminated string</param>
        /// <returns> TRUE if the key was found in the attachment object's dictionary</returns>
        internal static bool FPDFAttachmentHasKey(FpdfAttachmentT attachment, string key)
        {
            lock (LockString)
            {
                return Internal.FPDFAttachmentHasKey(attachment, key);
            }
        }

        /// <summary>
        /// Gets the attachment value type associated with a key in the attachment dictionary.
        /// </summary>
        /// <param name="attachment">Handle to the embedded file attachment</param>
        /// <param name="key">key to the attachment dictionary as a null-terminated string.</param>
        /// <returns>attachment value type</returns>
        internal static int FPDFAttachmentGetValueType(FpdfAttachmentT attachment, string key)
        {
            lock (LockString)
            {
                return Internal.FPDFAttachmentGetValueType(attachment, key);
            }
        }

        /// <summary>
        /// Sets the string value for the given key in the embedded file attachment's dictionary
        /// </summary>
        /// <param name="attachment">Handle to the attachment</param>
        /// <param name="key">key to the attachment dictionary as a null-terminated string</param>
        /// <param name="value">string value to be set</param>
        /// <returns>TRUE on success</returns>
        internal static bool FPDFAttachmentSetStringValue(FpdfAttachmentT attachment, string key, [MarshalAs(UnmanagedType.LPWStr)] string value)
        {
            lock (LockString)
            {
                // Both the key and the value are forwarded unchanged under the shared lock.
                return Internal.FPDFAttachmentSetStringValue(attachment, key, value);
            }
        }

        /// <summary>
        /// Gets the string value for the given key in the embedded file attachment's dictionary. 
        /// </summary>
        /// <param name="attachment">Handle to the embedded file attachment</param>
        /// <param name="key">key to the attachment dictionary as a null-terminated string</param>
        /// <returns> string value associated with the given key as a null-terminated string</returns>
        internal static string FPDFAttachmentGetStringValue(FpdfAttachmentT attachment, string key)
        {
            lock (LockString)
            {
                return
                    GetUtf16String(
                        (ref byte buffer, int size) => (int)Internal.FPDFAttachmentGetStringValue(attachment, key, ref buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        /// Sets the value for the "file" key in the attachment's dictionary.  If this is an embedded file,
        /// its author will be set to the username from the document user settings, and its "modified date" will be
        /// set to the current time from the document user settings.
        /// </summary>
        /// <returns>TRUE on success.</returns>
        internal static bool FPDFAttachmentSetFile(FpdfAttachmentT attachment, FpdfDocumentT document, byte[] contents)
        {
            lock (LockString)
            {
                return Internal.FPDFAttachmentSetFile(attachment, document, contents, (ulong)contents.Length);
            }
        }

        /// <summary>
        /// Gets the value for the "file" key in the attachment's dictionary.
        /// </summary>
        /// <param name="attachment">Handle to the embedded file attachment</param>
        /// <returns>The contents that were stored</returns>
        internal static byte[] FPDFAttachmentGetFile(FpdfAttachmentT attachment)
        {
            lock (LockString)
            {
                // The file is read in two passes. First a null buffer with capacity 0 asks only
                // for the size, then a buffer of that size receives the data.
                ulong resultLen;
                // Get value size
                if (Internal.FPDFAttachmentGetFile(attachment, null, 0, out resultLen) && resultLen > 0)
                {
                    var buffer = new byte[resultLen];
                    if (Internal.FPDFAttachmentGetFile(attachment, buffer, resultLen, out resultLen))
                    {
                        return buffer;
                    }
                    else
                    {
                        // If the fill call fails after a successful size query, the result is
                        // empty, the same as when nothing is stored.
                        return new byte[0];
                    }
                }
                else
                {
                    return new byte[0];
                }
            }

        }
        #endregion

        #region Catalog
        /// <summary>
        /// determines if <paramref name="document"/> represents a tagged PDF
        /// </summary>
        internal static int FPDFCatalogIsTagged(FpdfDocumentT document)
        {
            lock (LockString)
            {
                // This returns an int rather than a bool, so callers compare it themselves.
                return Internal.FPDFCatalogIsTagged(document);
            }
        }

        #endregion

        #region File Availability
        /// <summary>
        /// Creates an <see cref="FpdfAvailT"/> object for checking the PDF file availability.
        /// </summary>
        /// <param name="file_avail">File availability interface object</param>
        /// <param name="file">structure with actual callback functions and parameters</param>
        /// <returns>the document avaiability checking object, or NULL if error</returns>
        internal static FpdfAvailT FPDFAvailCreate(FXFileAvail file_avail, FPDF_FILEACCESS file)
        {
            lock (LockString)
            {
                // Both callback objects are handed to the native side. Callers must keep them
                // alive for as long as the availability object exists.
                return Internal.FPDFAvailCreate(file_avail, file);
            }
        }

        /// <summary>
        /// Destroys the file availabliity checking object and releases all associated resources.
        /// </summary>
        /// <param name="avail">handle to the avaiability checking object</param>
        internal static void FPDFAvailDestroy(FpdfAvailT avail)
        {
            lock (LockString)
            {
                // Taking the lock means destruction cannot overlap with another wrapped call that
                // uses this object.
                Internal.FPDFAvailDestroy(avail);
            }
        }

        /// <summary>
        /// Determines if the whole file is available for checking so the document is ready for loading.
        /// </summary>
        /// <param name="avail">handle to the availability checking object</param>
        /// <param name="hints">structure with hint callback functions and parameters</param>
        /// <returns>
        /// categorization of availability state.<br />
        /// 
        /// <dl>
        /// <dt><see cref="Pdfium.Net.Native.Pdfium.Enums.FPDF_DATA_STATUS.PDF_DATA_ERROR"/></dt>
        /// <dd>Error occurred</dd>
        /// 
        /// <dt><see cref="Pdfium.Net.Native.Pdfium.Enums.FPDF_DATA_STATUS.PDF_DATA_NOT_AVAIL"/></dt>
        /// <dd>Data not yet available</dd>
        /// 
        /// <dt><see cref="Pdfium.Net.Native.Pdfium.Enums.FPDF_DATA_STATUS.PDF_DATA_AVAIL"/></dt>
        /// <dd>Data available</dd>
        /// </dl>
        /// </returns>
        internal static int FPDFAvailIsDocAvail(FpdfAvailT avail, FXDownLoadHints hints)
        {
            lock (LockString)
            {
                // The result is one of the FPDF_DATA_STATUS values listed above and is returned as
                // a raw int.
                return Internal.FPDFAvailIsDocAvail(avail, hints);
            }
        }

        /// <summary>
        /// Gets the document from the avaiability object.
        /// </summary>
        /// <param name="avail">handle to the avaiability checking object</param>
        /// <param name="password">password for decrypting the PDF file, or <c>NULL</c> if the file is not encrypted</param>
        /// <returns>handle to the document, or <c>NULL</c> on error.</returns>
        internal static FpdfDocumentT FPDFAvailGetDocument(FpdfAvailT avail, string password)
        {
            lock (LockString)
            {
                // A null password is passed through for files that are not encrypted.
                return Internal.FPDFAvailGetDocument(avail, password);
            }
        }

        /// <summary>
        /// Gets the page number for the first available page in the document.
        /// </summary>
        /// <param name="doc">handle to a document</param>
        /// <returns>zero based index for the first available page</returns>
        internal static int FPDFAvailGetFirstPageNum(FpdfDocumentT doc)
        {
            lock (LockString)
            {
                // This takes a document handle, not the availability object, unlike the other
                // calls in this region.
                return Internal.FPDFAvailGetFirstPageNum(doc);
            }
        }

        /// <summary>
        /// checks if <paramref name="page_index"/> page is available.
        /// </summary>
        /// <param name="avail">The document we are checking</param>
        /// <param name="page_index">page # to check</param>
        /// <param name="hints">structure with hint callback functions and parameters</param>
        /// <returns>
        /// PDF_DATA_AVAIL if page available, PDF_DATA_NOT_AVAIL if unavailable
        /// </returns>
        internal static int FPDFAvailIsPageAvail(FpdfAvailT avail, int page_index, FXDownLoadHints hints)
        {
            lock (LockString)
            {
                // page_index is not range-checked here.
                return Internal.FPDFAvailIsPageAvail(avail, page_index, hints);
            }
        }

        /// <summary>
        /// Checks if <paramref name="avail"/> constains form data
        /// </summary>
        /// <param name="avail">The document we are checking</param>
        /// <param name="hints">structure with hint callback functions and parameters</param>
        /// <returns>
        /// PDF_FORM_AVAIL if data available, PDF_FORM_NOTAVAIL if unavailable
        /// </returns>
        internal static int FPDFAvailIsFormAvail(FpdfAvailT avail, FXDownLoadHints hints)
        {
            lock (LockString)
            {
                return Internal.FPDFAvailIsFormAvail(avail, hints);
            }
        }

        /// <summary>
        /// Determines whether document is (or will be) linearized
        /// </summary>
        /// <param name="avail">The document we are checking</param>
        /// <returns>
        /// <dl>
        /// <dt>0</dt>
        /// <dd>not (or won't be) linearized</dd>
        /// 
        /// <dt>-1</dt>
        /// <dd>unknown</dd>
        /// 
        /// <dt>1</dt>
        /// <dd>first-page-only linearized file</dd>
        /// 
        /// <dt>other</dt>
        /// <dd>other linearized file</dd>
        /// </dl>
        /// </returns>
        internal static int FPDFAvailIsLinearized(FpdfAvailT avail)
        {
            lock (LockString)
            {
                // Only 0 means not linearized and -1 means unknown, so callers must not treat the
                // result as a bool.
                return Internal.FPDFAvailIsLinearized(avail);
            }
        }
        #endregion

        #region Dest
        /// <summary>
        /// Gets first child bookmark
        /// If <paramref name="bookmark"/> is NULL, returns the first root-level
        /// bookmark entry.
        /// </summary>
        /// <param name="document">handle to the document</param>
        /// <param name="bookmark">Handle to the current bookmark OR null to get the first root-level bookmark entry</param>
        /// <returns>Handle to first child bookmark, or null this bookmark does not have one.</returns>
        internal static FpdfBookmarkT FPDFBookmarkGetFirstChild(FpdfDocumentT document, FpdfBookmarkT bookmark)
        {
            lock (LockString)
            {
                // A null bookmark asks for the first root-level entry, so walking from null covers
                // the whole outline.
                return Internal.FPDFBookmarkGetFirstChild(document, bookmark);
            }
        }

        /// <summary>
        /// Gets next child bookmark
        /// </summary>
        /// <param name="document">handle to the document</param>
        /// <param name="bookmark">Handle to the current bookmark</param>
        /// <returns>Handle to next sibling bookmark, or null this bookmark does not have one.</returns>
        internal static FpdfBookmarkT FPDFBookmarkGetNextSibling(FpdfDocumentT document, FpdfBookmarkT bookmark)
        {
            lock (LockString)
            {
                // Walking siblings until the result is null visits every bookmark at one level.
                return Internal.FPDFBookmarkGetNextSibling(document, bookmark);
            }
        }

        /// <summary>
        /// Gets the UTF-16 encoded title for a given bookmark item.
        /// </summary>
        /// <param name="bookmark">Handle to the bookmark</param>
        /// <returns>Title of the bookmark item</returns>
        internal static string FPDFBookmarkGetTitle(FpdfBookmarkT bookmark)
        {
            lock (LockString)
            {
                return
                    GetUtf16String((ref byte buffer, int size) => (int)Internal.FPDFBookmarkGetTitle(bookmark, out buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        /// Gets the number of children for a given bookmark
        /// </summary>
        /// <param name="bookmark">Handle to the bookmark</param>
        /// <returns>The number of children</returns>
        internal static int FPDFBookmarkGetCount(FpdfBookmarkT bookmark)
        {
            lock (LockString)
            {
                // The count is returned unchanged from the native call. Its sign is not
                // interpreted here.
                return Internal.FPDFBookmarkGetCount(bookmark);
            }
        }

        /// <summary>
        /// Finds a bookmark with the given title.
        /// </summary>
        /// <param name="document">handle to the document.</param>
        /// <param name="title">UTF-16-encoded null-terminated string with the title to search for.</param>
        /// <returns>the found bookmark, or <c>NULL</c> if not found.</returns>
        internal static FpdfBookmarkT FPDFBookmarkFind(FpdfDocumentT document, [MarshalAs(UnmanagedType.LPWStr)] string title)
        {
            lock (LockString)
            {
                // The title is marshalled as a null-terminated UTF-16 string.
                return Internal.FPDFBookmarkFind(document, title);
            }
        }

        /// <summary>
        /// Gets the destination for the bookmark
        /// </summary>
        /// <param name="document">Handle to the document</param>
        /// <param name="bookmark">Handle to the bookmark</param>
        /// <returns>The destination in the bookmark</returns>
        internal static FpdfDestT FPDFBookmarkGetDest(FpdfDocumentT document, FpdfBookmarkT bookmark)
        {
            lock (LockString)
            {
                return Internal.FPDFBookmarkGetDest(document, bookmark);
            }
        }

        /// <summary>
        /// Gets the action associated with a bookmark
        /// </summary>
        /// <param name="bookmark">handle to the bookmark</param>
        /// <returns>Handle to the action, or null if not found</returns>
        internal static FpdfActionT FPDFBookmarkGetAction(FpdfBookmarkT bookmark)
        {
            lock (LockString)
            {
                return Internal.FPDFBookmarkGetAction(bookmark);
            }
        }

        /// <summary>
        /// Gets the type of the action
        /// </summary>
        /// <param name="action">handle to the action.</param>
        /// <returns>
        /// One of:
        /// <table class="table" style="width:auto">
        /// <tr>
        /// <td><see cref="Enums.ACTION_TYPE.PDFACTION_UNSUPPORTED" /></td>
        /// <td>Unsupported action</td>
        /// </tr>
        /// <tr>
        /// <td><see cref="Enums.ACTION_TYPE.PDFACTION_GOTO" /></td>
        /// <td>Go to a destination with the document</td>
        /// </tr>
        /// <tr>
        /// <td><see cref="Enums.ACTION_TYPE.PDFACTION_REMOTEGOTO" /></td>
        /// <td>Go to a destination in another document</td>
        /// </tr>
        /// <tr>
        /// <td><see cref="Enums.ACTION_TYPE.PDFACTION_URI" /></td>
        /// <td>Universal Resource Interface, including web pages and other Internet based resources</td>
        /// </tr>
        /// <tr>
        /// <td><see cref="Enums.ACTION_TYPE.PDFACTION_LAUNCH" /></td>
        /// <td>launch an application or open or print a document</td>
        /// </tr>
        /// </table>
        /// </returns>
        internal static uint FPDFActionGetType(FpdfActionT action)
        {
            lock (LockString)
            {
                // The result is returned as a raw uint and matches the ACTION_TYPE values listed
                // above.
                return Internal.FPDFActionGetType(action);
            }
        }

        /// <summary>
        /// Gets the destination associated with a PDFACTION_GOTO or PDFACTION_REMOTEGOTO action.
        /// </summary>
        /// <param name="document">Handle to the document</param>
        /// <param name="action">Handle to the action. Action must be PDFACTION_GOTO or PDFACTION_REMOTEGOTO.</param>
        internal static FpdfDestT FPDFActionGetDest(FpdfDocumentT document, FpdfActionT action)
        {
            lock (LockString)
            {
                // Callers should check with FPDFActionGetType first, because this is meant only
                // for GOTO and REMOTEGOTO actions.
                return Internal.FPDFActionGetDest(document, action);
            }
        }

        /// <summary>
        /// Gets the file path packed in to the PDFACTION_LAUNCH action.
        /// </summary>
        /// <param name="action">Handle to the action (must be PDFACTION_LAUNCH).</param>
        /// <returns>
        /// The file path.
        /// </returns>
        internal static string FPDFActionGetFilePath(FpdfActionT action)
        {
            lock (LockString)
            {
                // The launch path is read as UTF-8, while most strings in this class are read as
                // UTF-16.
                return
                    GetUtf8String((ref byte buffer, int size) => (int)Internal.FPDFActionGetFilePath(action, out buffer, (uint)size));
            }
        }

        /// <summary>
        /// Gets the URI for the action.
        /// </summary>
        /// <param name="document">Handle to the document</param>
        /// <param name="action">Handle to the action (must be PDFACTION_URI)</param>
        internal static string FPDFActionGetURIPath(FpdfDocumentT document, FpdfActionT action)
        {
            lock (LockString)
            {
                // The URI is read as ASCII and not as UTF-16, unlike the other string getters
                // here.
                return
                    GetAsciiString(
                        (ref byte buffer, int size) => (int)Internal.FPDFActionGetURIPath(document, action, out buffer, (uint)size));
            }
        }

        /// <summary>
        /// Gets 0-based index of the page which is represented by this dest handle.
        /// </summary>
        /// <param name="document">handle to the document</param>
        /// <param name="dest">handle to the destination</param>
        /// <returns>A signed int. <c>-1</c> if this dest is invalid, <c>&gt;= 0</c> if this dest is internal to the document.</returns>
        internal static int FPDFDestGetDestPageIndex(FpdfDocumentT document, FpdfDestT dest)
        {
            lock (LockString)
            {
                return Internal.FPDFDestGetDestPageIndex(document, dest);
            }
        }

        /// <summary>
        /// Gets information about view optimization for the destination.
        /// </summary>
        /// <param name="dest">Handle to the destination</param>
        /// <param name="pNumParams">Buffer to hold receipt of the number of used parameters</param>
        /// <param name="pParams">The optimization for the view, per the PDF Reference: four floats</param>
        internal static uint FPDFDestGetView(FpdfDestT dest, out int pNumParams, float[] pParams)
        {
            lock (LockString)
            {
                // The native call reports the count, at most 4, as unsigned long; it is cast to int here.
                ulong outNumParams = 0;
                uint result = (uint)Internal.FPDFDestGetView(dest, out outNumParams, pParams);
                pNumParams = (int)outNumParams;
                return result;
            }
        }

        /// <summary>
        /// Gets destination information defined by the View setting.
        /// </summary>
        /// <param name="dest">Handle to the destination</param>
        /// <param name="hasXVal">Buffer to receive whether the value is specified in the destination</param>
        /// <param name="hasYVal">Buffer to receive whether the value is specified in the destination</param>
        /// <param name="hasZoomVal">Buffer to receive whether the value is specified in the destination</param>
        /// <param name="x">Buffer to receive the X position</param>
        /// <param name="y">Buffer to receive the Y position</param>
        /// <param name="zoom">Buffer to receive the zoom value</param>
        /// <returns>TRUE on success</returns>
        internal static bool FPDFDestGetLocationInPage(FpdfDestT dest, out int hasXVal, out int hasYVal,
            out int hasZoomVal, out float x, out float y, out float zoom)
        {
            lock (LockString)
            {
                // Each has*Val out value says whether the matching x, y or zoom value is present.
                // Callers should read a coordinate only when its flag is set.
                return Internal.FPDFDestGetLocationInPage(dest, out hasXVal, out hasYVal, out hasZoomVal, out x, out y, out zoom);
            }
        }

        #endregion

        #region Link
        /// <summary>
        /// Finds a link at a given point within a page.
        /// </summary>
        /// <param name="page">handle to the document page.</param>
        /// <param name="x">The x coordinate of the point.</param>
        /// <param name="y">The y coordinate of the point.</param>
        internal static FpdfLinkT FPDFLinkGetLinkAtPoint(FpdfPageT page, double x, double y)
        {
            lock (LockString)
            {
                // The x and y coordinates are in page space, and an empty handle means there is no
                // link at that point.
                return Internal.FPDFLinkGetLinkAtPoint(page, x, y);
            }

        }

        /// <summary>
        /// Gets the Z-order of a given point within a page
        /// </summary>
        /// <param name="page">handle to the document page.</param>
        /// <param name="x">The x coordinate of the point.</param>
        /// <param name="y">The y coordinate of the point.</param>
        internal static int FPDFLinkGetLinkZOrderAtPoint(FpdfPageT page, double x, double y)
        {
            lock (LockString)
            {
                // The result is the z-order at the point, returned unchanged.
                return Internal.FPDFLinkGetLinkZOrderAtPoint(page, x, y);
            }
        }

        /// <summary>
        /// Gets destination for the link
        /// </summary>
        /// <param name="document">Handle os the document</param>
        /// <param name="link">Handle to the link</param>
        internal static FpdfDestT FPDFLinkGetDest(FpdfDocumentT document, FpdfLinkT link)
        {
            lock (LockString)
            {
                // A link can have either a destination or an action, so callers may need
                // FPDFLinkGetAction when this is empty.
                return Internal.FPDFLinkGetDest(document, link);
            }
        }

        /// <summary>
        /// Gets action for the link.
        /// </summary>
        /// <param name="link">Handle to the link</param>
        /// <returns>The action to take.</returns>
        internal static FpdfActionT FPDFLinkGetAction(FpdfLinkT link)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkGetAction(link);
            }
        }

        /// <summary>
        /// This enumerates the links on a page. start_pos is read and advanced by the native call,
        /// and link_annot is filled while the result is true.
        /// </summary>
        internal static bool FPDFLinkEnumerate(FpdfPageT page, ref int start_pos, out FpdfLinkT link_annot)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkEnumerate(page, ref start_pos, out link_annot);
            }
        }

        /// <summary>
        /// This maps a link handle to its annotation handle on the same page.
        /// </summary>
        internal static FpdfAnnotationT FPDFLinkGetAnnot(FpdfPageT page, FpdfLinkT link_annot)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkGetAnnot(page, link_annot);
            }
        }

        /// <summary>
        /// The rect is passed by value to the internal declaration, so the result is seen only if
        /// that declaration marshals it back.
        /// </summary>
        internal static bool FPDFLinkGetAnnotRect(FpdfLinkT link_annot, FSRectF rect)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkGetAnnotRect(link_annot, rect);
            }
        }

        /// <summary>
        /// The count from this call bounds quad_index for FPDFLinkGetQuadPoints.
        /// </summary>
        internal static int FPDFLinkCountQuadPoints(FpdfLinkT link_annot)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkCountQuadPoints(link_annot);
            }
        }

        /// <summary>
        /// quad_index is not range-checked here, and quad_points is passed the same way as rect
        /// above.
        /// </summary>
        internal static bool FPDFLinkGetQuadPoints(FpdfLinkT link_annot, int quad_index, FSQuadPointsF quad_points)
        {
            lock (LockString)
            {
                return Internal.FPDFLinkGetQuadPoints(link_annot, quad_index, quad_points);
            }
        }

        #endregion

        #region Metadata
        /// <summary>
        /// Gets the additional action of type <paramref name="aa_type"/> of the page.
        /// </summary>
        internal static FpdfActionT FPDFGetPageAAction(FpdfPageT page, uint aa_type)
        {
            lock (LockString)
            {
                // aa_type is passed through unchanged, and an empty handle means the page has no
                // such action.
                return Internal.FPDF_GetPageAAction(page, aa_type);
            }
        }

        /// <summary>
        /// Gets the file identifier defined in the trailer of the <paramref name="document"/>,
        /// if any.
        /// </summary>
        /// <returns>the file identifer</returns>
        internal static string FPDFGetFileIdentifier(FpdfDocumentT document, uint id_type)
        {
            lock (LockString)
            {
                // id_type chooses which trailer identifier is returned and is not validated here.
                // The identifier is a byte string: each byte becomes one character, terminator dropped.
                var id = GetHandlerByte((ref byte buffer, int size) => (int)Internal.FPDF_GetFileIdentifier(document, id_type, out buffer, (uint)size));
                return Encoding.GetEncoding("ISO-8859-1").GetString(id, 0, Math.Max(id.Length - 1, 0));
            }
        }

        /// <summary>
        /// Gets a metadata tag.
        /// </summary>
        /// <returns>the tag's value, or empty string (""), if the tag is empty or invalid.</returns>
        internal static string FPDFGetMetaText(FpdfDocumentT document, string tag)
        {
            lock (LockString)
            {
                // The tag name is passed unchanged, and an empty or invalid tag yields an empty
                // string.
                return GetUtf16String((ref byte buffer, int size) => (int)Internal.FPDF_GetMetaText(document, tag, out buffer, (uint)size), 1, true);
            }
        }

        /// <summary>
        /// Gets the page label for a given page in the document.
        /// </summary>
        /// <returns>page label,</returns>
        internal static string FPDFGetPageLabel(FpdfDocumentT document, int page_index)
        {
            lock (LockString)
            {
                // page_index is zero-based and is not range-checked here.
                return
                    GetUtf16String((ref byte buffer, int size) => (int)Internal.FPDF_GetPageLabel(document, page_index, out buffer, (uint)size), 1, true);
            }
        }
        #endregion

        #region Page Editing
        /// <summary>
        /// Creates a new document.
        /// </summary>
        /// <returns>A handle to the document or null</returns>
        internal static FpdfDocumentT FPDFCreateNewDocument()
        {
            lock (LockString)
            {
                return Internal.FPDF_CreateNewDocument();
            }
        }

        /// <summary>
        /// Creates a new page in the specified document.
        /// </summary>
        /// <param name="document">Handle to the document.</param>
        /// <param name="page_index">0-based index for the new page.</param>
        /// <param name="width">Width in pixels of the new page.</param>
        /// <param name="height">Height in pixels of the new page.</param>
        /// <returns>Handle to the new page or null on failure.</returns>
        internal static FpdfPageT FPDFPageNew(FpdfDocumentT document, int page_index, double width, double height)
        {
            lock (LockString)
            {
                // page_index is where the new page is inserted. Callers must check the returned
                // handle, because it is empty on failure.
                return Internal.FPDFPageNew(document, page_index, width, height);
            }
        }

        /// <summary>
        /// Deletes the page at <paramref name="page_index"/>.
        /// </summary>
        /// <param name="document">Handle to the document</param>
        /// <param name="page_index">0-based index of the page to delete.</param>
        internal static void FPDFPageDelete(FpdfDocumentT document, int page_index)
        {
            lock (LockString)
            {
                // Deleting shifts the indices of the pages after page_index down by one.
                Internal.FPDFPageDelete(document, page_index);
            }
        }

        /// <summary>
        /// Moves the given pages to a new index position.
        /// </summary>
        /// <param name="document">Handle to the document</param>
        /// <param name="page_indices">List of 0-based page indices to move. Must be in ascending order and must not contain duplicates.</param>
        /// <param name="page_indices_len">Length of the page_indices list.</param>
        /// <param name="dest_page_index">The new 0-based index at which to insert the pages. Must be in the range 0 - count minus length of page list.</param>
        /// <returns>TRUE on success</returns>
        internal static bool FPDFMovePages(FpdfDocumentT document, int[] page_indices, uint page_indices_len, int dest_page_index)
        {
            lock (LockString)
            {
                // page_indices must be ascending and free of duplicates, and dest_page_index must
                // lie between 0 and the page count minus the number of pages moved. For example,
                // moving 2 pages in a 10-page document allows 0 to 8.
                return Internal.FPDF_MovePages(document, page_indices, page_indices_len, dest_page_index);
            }
        }

        /// <summary>
        /// Gets the page rotation.
        /// </summary>
        /// <param name="page">handle to the page.</param>
        /// <returns>
        /// <list type="table">
        /// <listheader>Possible values:</listheader>
        /// <item>
        /// <term>0</term>
        /// <description>No rotation</description>
        /// </item>
        /// 
        /// <item>
        /// <term>1</term>
        /// <description>Rotate 90 degrees clockwise</description>
        /// </item>
        /// 
        /// <item>
        /// <term>2</term>
        /// <description>Rotate 180 degrees clockwise</description>
        /// </item>
        /// 
        /// <item>
        /// <term>3</term>
        /// <description>Rotate 270 degrees clockwise</description>
        /// </item>
        /// </list>
        /// </returns>
        internal static uint FPDFPageGetRotation(FpdfPageT page)
        {
            lock (LockString)
            {
                // The result counts quarter turns clockwise, from 0 to 3. For example, 2 means 180
                // degrees.
                return Internal.FPDFPageGetRotation(page);
            }
        }

        /// <summary>
        /// Sets the rotation of the page
        /// </summary>
        /// <param name="page">handle to the page</param>
        /// <param name="rotate">The number of rotations (see <see cref="FPDFPageGetRotation"/>)</param>
        internal static void FPDFPageSetRotation(FpdfPageT page, uint rotate)
        {
            lock (LockString)
            {
                // rotate uses the same 0 to 3 quarter-turn scale as FPDFPageGetRotation.
                Internal.FPDFPageSetRotation(page, rotate);
            }
        }

        /// <summary>
        /// Insert <paramref name="page_obj"/> into <paramref name="page"/>.
        /// </summary>
        /// <param name="page">Handle to the page</param>
        /// <param name="page_obj">Handle to the page object</param>
        /// <remarks>After this method is called, the object becomes part of the page.
        /// This method should be called *before* <see cref="FPDFPageGenerateContent"/>.</remarks>
        internal static void FPDFPageInsertObject(FpdfPageT page, FpdfPageobjectT page_obj)
        {
            lock (LockString)
            {
                // After insertion the page owns the object, so it must not be passed to
                // FPDFPageObjDestroy. Call FPDFPageGenerateContent afterwards so the change is
                // written.
                Internal.FPDFPageInsertObject(page, page_obj);
            }
        }

        /// <summary>
        /// Remove the specified <paramref name="page_obj"/> from <paramref name="page"/>.
        /// </summary>
        /// <param name="page">Handle to the page</param>
        /// <param name="page_obj">Handle to the page object</param>
        /// <returns>TRUE on success.</returns>
        /// <remarks>Ownership is transferred back to the caller. Call
        /// <see cref="FPDFPageObjDestroy"/> to free it.</remarks>
        internal static bool FPDFPageRemoveObject(FpdfPageT page, FpdfPageobjectT page_obj)
        {
            lock (LockString)
            {
                // On success the caller owns the object again and must free it with
                // FPDFPageObjDestroy.
                return Internal.FPDFPageRemoveObject(page, page_obj);
            }
        }

        /// <summary>
        /// Gets the number of page objects inside <paramref name="page"/>.
        /// </summary>
        /// <param name="page">Handle to the page</param>
        /// <returns>the number of page objects.</returns>
        internal static int FPDFPageCountObjects(FpdfPageT page)
        {
            lock (LockString)
            {
                // The count bounds the index used with FPDFPageGetObject.
                return Internal.FPDFPageCountObjects(page);
            }
        }

        /// <summary>
        /// Gets the page object at <paramref name="index"/> from <paramref name="page"/>.
        /// </summary>
        /// <param name="page">Handle to the page</param>
        /// <param name="index">The zero-based index of the page object</param>
        /// <returns>Handle to the page object</returns>
        internal static FpdfPageobjectT FPDFPageGetObject(FpdfPageT page, int index)
        {
            lock (LockString)
            {
                // The page still owns the returned object, so it must not be destroyed while it is
                // on the page.
                return Internal.FPDFPageGetObject(page, index);
            }
        }

        /// <summary>
        /// Checks if page contains transparency.
        /// </summary>
        /// <param name="page">handle to the page</param>
        internal static bool FPDFPageHasTransparency(FpdfPageT page)
        {
            lock (LockString)
            {
                return Internal.FPDFPageHasTransparency(page);
            }
        }
        #endregion

        #region Page Object Editing
        /// <summary>
        /// Generates the page content from an edited page.
        /// </summary>
        /// <param name="page">Handle to the page</param>
        /// <returns>TRUE on success</returns>
        /// <remarks>Before the page is saved, it must be generated.</remarks>
        internal static bool FPDFPageGenerateContent(FpdfPageT page)
        {
            lock (LockString)
            {
                // Edits made through insert, remove or transform are not part of the saved page
                // until this succeeds.
                return Internal.FPDFPageGenerateContent(page);
            }
        }

        /// <summary>
        /// Destroys the page object. Does not destroy inner objects (paths)
        /// </summary>
        /// <param name="page_obj">handle to the page object</param>
        internal static void FPDFPageObjDestroy(FpdfPageobjectT page_obj)
        {
            lock (LockString)
            {
                // Use this only on objects the caller owns, either never inserted or already
                // removed from their page.
                Internal.FPDFPageObjDestroy(page_obj);
            }
        }

        /// <summary>
        /// Checks if a page object contains transparency.
        /// </summary>
        /// <param name="page_object">Handle to the page object</param>
        /// <returns><c>TRUE</c> if the object has transparency.</returns>
        internal static bool FPDFPageObjHasTransparency(FpdfPageobjectT page_object)
        {
            lock (LockString)
            {
                return Internal.FPDFPageObjHasTransparency(page_object);
            }
        }

        /// <summary>
        /// Gets the type of this page object
        /// </summary>
        /// <param name="page_object">Handle to the page object</param>
        /// <returns>
        /// One of the FPDF_PAGEOBJ_ values, or FPDF_PAGEOBJ_UNKNOWN on error. <br />
        /// <list type="bullet">
        /// <item><term>FPDF_PAGEOBJ_TEXT</term></item>
        /// <item><term>FPDF_PAGEOBJ_PATH</term></item>
        /// <item><term>FPDF_PAGEOBJ_IMAGE</term></item>
        /// <item><term>FPDF_PAGEOBJ_SHADING</term></item>
        /// <item><term>FPDF_PAGEOBJ_FORM</term></item>
        /// <item><term>FPDF_PAGEOBJ_UNKNOWN</term></item>
        /// </list>
        /// </returns>
        internal static uint FPDFPageObjGetType(FpdfPageobjectT page_object)
        {
            lock (LockString)
            {
                return Internal.FPDFPageObjGetType(page_object);
            }
        }

        /// <summary>
        /// Transforms <paramref name="page_object"/> by the given matrix.
        /// </summary>
        /// <param name="page_object">Handle to a page, form field or clip.</param>
        /// <param name="a">Matrix value.</param>
        /// <param name="b">Matrix value.</param>
        /// <param name="c">Matrix value.</param>
        /// <param name="d">Matrix value.</param>
        /// <param name="e">Matrix value.</param>
        /// <param name="f">Matrix value.</param>
        internal static void FPDFPageObjTransform(FpdfPageobjectT page_object, double a, double b, double c, double d, double e, double f)
        {
            lock (LockString)
            {
                // The six values form the affine matrix a, b, c, d, e, f. For example, 1, 0, 0, 1,
                // 10, 20 shifts the object by 10 in x and 20 in y.
                Internal.FPDFPageObjTransform(page_object, a, b, c, d, e, f);
            }
        }

        /// <summary>
        /// Gets the transformation matrix of <paramref name="page_object"/>.
        /// </summary>
        /// <param name="page_object">Handle to the page object</param>
        /// <param name="matrix">Receives the matrix</param>
        /// <returns>TRUE on success</returns>
        internal static bool FPDFPageObjGetMatrix(FpdfPageobjectT page_object, FSMatrix matrix)
        {
            lock (LockString)
            {
                // The matrix is passed by value to the internal declaration, so whether the caller
                // sees the result depends on how that declaration marshals it.
                return Internal.FPDFPageObjGetMatrix(page_object, matrix);
            }
        }
        #endregion

    }
}
