/*
 * Thin wrappers over PDFium's form-fill, page import and save, progressive rendering, signature
 * and structure-tree functions. Each one forwards its arguments to the matching Internal binding
 * while holding the LockString monitor, so these native calls never run at the same time on
 * different threads. Getters that return text or bytes pass a lambda to GetUtf16String,
 * GetAsciiString or GetHandlerByte. That lambda calls the native getter with a buffer reference
 * and a length, then casts PDFium's unsigned result to int. Form calls share one handle from
 * FPDFDOCInitFormFillEnvironment, which stays in use until FPDFDOCExitFormFillEnvironment. Saving
 * registers the caller's stream with StreamManager only for the duration of the native save.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Pdfium.Net.Native.Pdfium.Enums;
using Pdfium.Net.Native.Pdfium.Structs;

namespace Pdfium.Net.Native.Pdfium
{
    public partial class NativeMethods
    {
        //FORM
        internal static FpdfFormHandleT
            FPDFDOCInitFormFillEnvironment(FpdfDocumentT document, FpdfFormFillInfo formInfo)
        {
            // The returned handle is the one every FORM and highlight wrapper below takes. PDFium
            // keeps using formInfo and its callbacks for as long as the handle lives, so formInfo
            // has to stay valid until the exit call.
            lock (LockString)
                return Internal.FPDFDOC_InitFormFillEnvironment(document, formInfo);
        }

        internal static void FPDFDOCExitFormFillEnvironment(FpdfFormHandleT hHandle)
        {
            // Call this after every page using the handle has gone through FORMOnBeforeClosePage,
            // and before the document itself is closed.
            lock (LockString)
                Internal.FPDFDOC_ExitFormFillEnvironment(hHandle);
        }

        internal static void FORMOnAfterLoadPage(FpdfPageT page, FpdfFormHandleT hHandle)
        {
            // Pairs with FORMOnBeforeClosePage. Call it once after loading a page and before
            // sending that page any form events or drawing its fields with FPDFFFLDraw.
            lock (LockString)
                Internal.FORM_OnAfterLoadPage(page, hHandle);
        }

        internal static void FORMOnBeforeClosePage(FpdfPageT page, FpdfFormHandleT hHandle)
        {
            lock (LockString)
                Internal.FORM_OnBeforeClosePage(page, hHandle);
        }

        internal static void FORMDoDocumentJSAction(FpdfFormHandleT hHandle)
        {
            // Runs the document-level JavaScript. PDFium's usual startup sequence calls this once
            // after creating the form environment, then calls FORMDoDocumentOpenAction.
            lock (LockString)
                Internal.FORM_DoDocumentJSAction(hHandle);
        }

        internal static void FORMDoDocumentOpenAction(FpdfFormHandleT hHandle)
        {
            lock (LockString)
                Internal.FORM_DoDocumentOpenAction(hHandle);
        }

        internal static void FORMDoDocumentAAction(FpdfFormHandleT hHandle, uint aaType)
        {
            // aaType selects which document additional action fires, such as will-close, will-save
            // or did-print. The code is passed to PDFium unchanged.
            lock (LockString)
                Internal.FORM_DoDocumentAAction(hHandle, aaType);
        }

        internal static void FORMDoPageAAction(FpdfPageT page, FpdfFormHandleT hHandle, uint aaType)
        {
            // aaType picks the page's open or close additional action; the page must already have
            // had FORMOnAfterLoadPage.
            lock (LockString)
                Internal.FORM_DoPageAAction(page, hHandle, aaType);
        }

        internal static bool FORMOnMouseMove(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x,
            double page_y)
        {
            // page_x and page_y are page-space coordinates, not device pixels, so a mouse position
            // must be converted first. The bool is PDFium's report of whether the form layer
            // handled the event.
            lock (LockString)
                return Internal.FORM_OnMouseMove(hHandle, page, modifier, page_x, page_y);
        }

        internal static bool FORMOnMouseWheel(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, FSPointF page_coord,
            int delta_x, int delta_y)
        {
            // Unlike the other mouse wrappers, the position arrives as an FSPointF, and delta_x
            // and delta_y carry the scroll amounts.
            lock (LockString)
                return Internal.FORM_OnMouseWheel(hHandle, page, modifier, page_coord, delta_x, delta_y);
        }

        internal static bool FORMOnFocus(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x,
            double page_y)
        {
            lock (LockString)
                return Internal.FORM_OnFocus(hHandle, page, modifier, page_x, page_y);
        }

        internal static bool FORMOnLButtonDown(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x,
            double page_y)
        {
            lock (LockString)
                return Internal.FORM_OnLButtonDown(hHandle, page, modifier, page_x, page_y);
        }

        internal static bool FORMOnRButtonDown(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x,
            double page_y)
        {
            lock (LockString)
                return Internal.FORM_OnRButtonDown(hHandle, page, modifier, page_x, page_y);
        }

        internal static bool FORMOnLButtonUp(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x,
            double page_y)
        {
            lock (LockString)
                return Internal.FORM_OnLButtonUp(hHandle, page, modifier, page_x, page_y);
        }

        internal static bool FORMOnRButtonUp(FpdfFormHandleT hHandle, FpdfPageT page, int modifier, double page_x,
            double page_y)
        {
            lock (LockString)
                return Internal.FORM_OnRButtonUp(hHandle, page, modifier, page_x, page_y);
        }

        internal static bool FORMOnLButtonDoubleClick(FpdfFormHandleT hHandle, FpdfPageT page, int modifier,
            double page_x, double page_y)
        {
            lock (LockString)
                return Internal.FORM_OnLButtonDoubleClick(hHandle, page, modifier, page_x, page_y);
        }

        internal static bool FORMOnKeyDown(FpdfFormHandleT hHandle, FpdfPageT page, uint nKeyCode, uint modifier)
        {
            // nKeyCode is a virtual key code and modifier holds PDFium's key flag bits; FORMOnChar
            // receives the typed character instead.
            lock (LockString)
                return Internal.FORM_OnKeyDown(hHandle, page, nKeyCode, modifier);
        }

        internal static bool FORMOnKeyUp(FpdfFormHandleT hHandle, FpdfPageT page, uint nKeyCode, uint modifier)
        {
            lock (LockString)
                return Internal.FORM_OnKeyUp(hHandle, page, nKeyCode, modifier);
        }

        internal static bool FORMOnChar(FpdfFormHandleT hHandle, FpdfPageT page, int nChar, uint modifier)
        {
            lock (LockString)
                return Internal.FORM_OnChar(hHandle, page, nChar, modifier);
        }

        internal static string FORMGetFocusedText(FpdfFormHandleT hHandle, FpdfPageT page)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FORM_GetFocusedText(hHandle, page, out buffer, (uint)length), 1, true);
        }

        internal static string FORMGetSelectedText(FpdfFormHandleT hHandle, FpdfPageT page)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FORM_GetSelectedText(hHandle, page, out buffer, (uint)length), 1, true);
        }

        internal static void FORMReplaceAndKeepSelection(FpdfFormHandleT hHandle, FpdfPageT page,
            [MarshalAs(UnmanagedType.LPWStr)] string wsText)
        {
            // If text is selected, it is replaced; if not, the text is inserted at the caret.
            // Afterwards the inserted text stays selected, whereas FORMReplaceSelection leaves the
            // caret after it.
            lock (LockString)
                Internal.FORM_ReplaceAndKeepSelection(hHandle, page, wsText);
        }

        internal static void FORMReplaceSelection(FpdfFormHandleT hHandle, FpdfPageT page,
            [MarshalAs(UnmanagedType.LPWStr)] string wsText)
        {
            lock (LockString)
                Internal.FORM_ReplaceSelection(hHandle, page, wsText);
        }

        internal static bool FORMSelectAllText(FpdfFormHandleT hHandle, FpdfPageT page)
        {
            lock (LockString)
                return Internal.FORM_SelectAllText(hHandle, page);
        }

        internal static bool FORMCanUndo(FpdfFormHandleT hHandle, FpdfPageT page)
        {
            lock (LockString)
                return Internal.FORM_CanUndo(hHandle, page);
        }

        internal static bool FORMCanRedo(FpdfFormHandleT hHandle, FpdfPageT page)
        {
            lock (LockString)
                return Internal.FORM_CanRedo(hHandle, page);
        }

        internal static bool FORMUndo(FpdfFormHandleT hHandle, FpdfPageT page)
        {
            lock (LockString)
                return Internal.FORM_Undo(hHandle, page);
        }

        internal static bool FORMRedo(FpdfFormHandleT hHandle, FpdfPageT page)
        {
            lock (LockString)
                return Internal.FORM_Redo(hHandle, page);
        }

        /// <summary>
        /// Removes focus from whichever form widget holds it on this handle; the bool is PDFium's
        /// success flag.
        /// </summary>
        internal static bool FORMForceToKillFocus(FpdfFormHandleT hHandle)
        {
            lock (LockString)
                return Internal.FORM_ForceToKillFocus(hHandle);
        }

        internal static bool FORMGetFocusedAnnot(FpdfFormHandleT handle, out int page_index, out FpdfAnnotationT annot)
        {
            // page_index and annot are meaningful only when the call returns true. The annotation
            // handle is the caller's to close.
            lock (LockString)
                return Internal.FORM_GetFocusedAnnot(handle, out page_index, out annot);
        }

        internal static bool FORM_SetFocusedAnnot(FpdfFormHandleT handle, FpdfAnnotationT annot)
        {
            lock (LockString)
                return Internal.FORM_SetFocusedAnnot(handle, annot);
        }

        internal static int FPDFPageHasFormFieldAtPoint(FpdfFormHandleT hHandle, FpdfPageT page, double page_x,
            double page_y)
        {
            // Returns the form field type under the page-space point, or -1 when no field is
            // there.
            lock (LockString)
                return Internal.FPDFPageHasFormFieldAtPoint(hHandle, page, page_x, page_y);
        }

        internal static int FPDFPageFormFieldZOrderAtPoint(FpdfFormHandleT hHandle, FpdfPageT page, double page_x,
            double page_y)
        {
            // Returns the z-order of the topmost field at the point, or -1 when none is there.
            lock (LockString)
                return Internal.FPDFPageFormFieldZOrderAtPoint(hHandle, page, page_x, page_y);
        }

        internal static void FPDFSetFormFieldHighlightColor(FpdfFormHandleT hHandle, int fieldType, int color)
        {
            // Highlight settings apply to the whole form handle; fieldType chooses which kind of
            // field the color is for.
            lock (LockString)
                Internal.FPDF_SetFormFieldHighlightColor(hHandle, fieldType, color);
        }

        internal static void FPDFSetFormFieldHighlightAlpha(FpdfFormHandleT hHandle, byte alpha)
        {
            lock (LockString)
                Internal.FPDF_SetFormFieldHighlightAlpha(hHandle, alpha);
        }

        internal static void FPDFRemoveFormFieldHighlight(FpdfFormHandleT hHandle)
        {
            lock (LockString)
                Internal.FPDF_RemoveFormFieldHighlight(hHandle);
        }

        internal static void FPDFFFLDraw(FpdfFormHandleT hHandle, FpdfBitmapT bitmap, FpdfPageT page, int start_x,
            int start_y, int size_x, int size_y, uint rotate, FpdfRenderFlags flags)
        {
            // Paints form field appearances over a bitmap the page was already rendered into.
            // start, size and rotate must match that page render, or the widgets land in the wrong
            // place.
            lock (LockString)
                Internal.FPDF_FFLDraw(hHandle, bitmap, page, start_x, start_y, size_x, size_y, rotate, flags);
        }

        internal static int FPDFGetFormType(FpdfDocumentT document)
        {
            // Returns PDFium's form type code for the document, distinguishing no form, AcroForm
            // and the XFA variants.
            lock (LockString)
                return Internal.FPDF_GetFormType(document);
        }

        internal static bool FORMSetIndexSelected(FpdfFormHandleT hHandle, FpdfPageT page, int index, int selected)
        {
            // index addresses an option of the focused list or combo box; selected is passed
            // through as an int flag.
            lock (LockString)
                return Internal.FORM_SetIndexSelected(hHandle, page, index, selected);
        }

        internal static bool FORMIsIndexSelected(FpdfFormHandleT hHandle, FpdfPageT page, int index)
        {
            lock (LockString)
                return Internal.FORM_IsIndexSelected(hHandle, page, index);
        }

        internal static bool FPDFLoadXFA(FpdfDocumentT document)
        {
            // Loads XFA form content; it only has an effect in PDFium builds with XFA support.
            lock (LockString)
                return Internal.FPDF_LoadXFA(document);
        }

        internal static int FPDFDocGetJavaScriptActionCount(FpdfDocumentT document)
        {
            // The count bounds the 0-based index for FPDFDocGetJavaScriptAction. Each handle that
            // call returns must be released with FPDFDocCloseJavaScriptAction.
            lock (LockString)
                return Internal.FPDFDocGetJavaScriptActionCount(document);
        }

        internal static FpdfJavascriptActionT FPDFDocGetJavaScriptAction(FpdfDocumentT document, int index)
        {
            lock (LockString)
                return Internal.FPDFDocGetJavaScriptAction(document, index);
        }

        internal static void FPDFDocCloseJavaScriptAction(FpdfJavascriptActionT javascript)
        {
            lock (LockString)
                Internal.FPDFDocCloseJavaScriptAction(javascript);
        }

        internal static string FPDFJavaScriptActionGetName(FpdfJavascriptActionT javascript)
        {
            // Name and script are read with the same UTF-16 helper pattern and arguments, so both
            // getters behave alike on empty values.
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDFJavaScriptActionGetName(javascript, ref buffer, (uint)length), 1, true);
        }

        internal static string FPDFJavaScriptActionGetScript(FpdfJavascriptActionT javascript)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDFJavaScriptActionGetScript(javascript, ref buffer, (uint)length), 1, true);
        }

        // PAGE MANIPULATION

        internal static bool FPDFImportPagesByIndex(FpdfDocumentT dest_doc, FpdfDocumentT src_doc, int[] page_indices,
            uint length, int index)
        {
            // page_indices holds 0-based source page numbers and length is how many of them there
            // are. index is the position in dest_doc where the imported pages are inserted.
            lock (LockString)
                return Internal.FPDF_ImportPagesByIndex(dest_doc, src_doc, page_indices, length, index);
        }

        internal static bool FPDFImportPages(FpdfDocumentT dest_doc, FpdfDocumentT src_doc, string pagerange, int index)
        {
            // pagerange is a 1-based range string such as "1,3,5-7", and PDFium imports every page
            // when it is null.
            lock (LockString)
                return Internal.FPDF_ImportPages(dest_doc, src_doc, pagerange, index);
        }

        internal static FpdfDocumentT FPDFImportNPagesToOne(FpdfDocumentT src_doc, float output_width,
            float output_height, uint num_pages_on_x_axis, uint num_pages_on_y_axis)
        {
            // Builds a new document whose pages each hold num_pages_on_x_axis by
            // num_pages_on_y_axis source pages, scaled into output_width by output_height points.
            // With 2 and 2, each sheet holds four pages, so a 10-page source yields 3 pages. The
            // caller owns the returned document.
            lock (LockString) return Internal.FPDF_ImportNPagesToOne(src_doc, output_width, output_height,
                    num_pages_on_x_axis, num_pages_on_y_axis);
        }

        internal static FpdfXobjectT FPDFNewXObjectFromPage(FpdfDocumentT dest_doc, FpdfDocumentT src_doc, int src_page_index)
        {
            // The XObject lets one source page be placed many times. Create form objects from it
            // with FPDFNewFormObjectFromXObject, then release it with FPDFCloseXObject; form
            // objects already made stay valid.
            lock (LockString) return Internal.FPDF_NewXObjectFromPage(dest_doc, src_doc, src_page_index);
        }

        internal static void FPDFCloseXObject(FpdfXobjectT xobject)
        {
            lock (LockString) Internal.FPDF_CloseXObject(xobject);
        }

        internal static FpdfPageobjectT FPDFNewFormObjectFromXObject(FpdfXobjectT xobject)
        {
            lock (LockString) return Internal.FPDF_NewFormObjectFromXObject(xobject);
        }

        internal static bool FPDFCopyViewerPreferences(FpdfDocumentT dest_doc, FpdfDocumentT src_doc)
        {
            lock (LockString)
                return Internal.FPDF_CopyViewerPreferences(dest_doc, src_doc);
        }

        internal static int FPDFRenderPageBitmapWithColorSchemeStart(FpdfBitmapT bitmap, FpdfPageT page, int start_x,
            int start_y, int size_x, int size_y, int rotate, int flags, FpdfColorScheme color_scheme, IFSdkPause pause)
        {
            // Starts a progressive render and returns PDFium's status. While the status says to
            // continue, call FPDF_RenderPageContinue with the same page and pause object, then
            // finish with FPDF_RenderPageClose.
            lock (LockString)
                return Internal.FPDF_RenderPageBitmapWithColorSchemeStart(bitmap, page, start_x, start_y, size_x,
                    size_y, rotate, flags, color_scheme, pause);
        }

        internal static int FPDF_RenderPageBitmapStart(FpdfBitmapT bitmap, FpdfPageT page, int start_x, int start_y,
            int size_x, int size_y, int rotate, int flags, IFSdkPause pause)
        {
            lock (LockString)
                return Internal.FPDF_RenderPageBitmapStart(bitmap, page, start_x, start_y, size_x, size_y, rotate, flags, pause);
        }

        internal static int FPDF_RenderPageContinue(FpdfPageT page, IFSdkPause pause)
        {
            // Resumes the render begun by one of the Start wrappers; the pause object is asked
            // periodically whether to yield.
            lock (LockString)
                return Internal.FPDF_RenderPageContinue(page, pause);
        }

        internal static void FPDF_RenderPageClose(FpdfPageT page)
        {
            // Releases the progressive render state held on the page. It is needed after a render
            // finishes or is abandoned, before another progressive render of the same page.
            lock (LockString)
                Internal.FPDF_RenderPageClose(page);
        }

        internal static bool FPDFSaveAsCopy(FpdfDocumentT document, Stream pFileWrite, int flags, int fileVersion = 0)
        {
            // Registration happens outside the lock, so only the native save itself is serialized.
            var streamId = StreamManager.Register(pFileWrite);
            try
            {
                // The handler carries the registered stream's id in a pointer-sized field, plus a
                // WriteBlock function pointer made from _saveBlockDelegate. Version 1 is the
                // FPDF_FILEWRITE layout PDFium expects.
                var handler = new FPDF_FILEWRITE { Stream = (IntPtr)streamId, Version = 1, WriteBlock = Marshal.GetFunctionPointerForDelegate(_saveBlockDelegate) };

                lock (LockString)
                {
                    // fileVersion uses PDFium's tens encoding, so 17 saves as PDF 1.7 through
                    // FPDF_SaveWithVersion. The default 0, or any value below 10, goes to
                    // FPDF_SaveAsCopy, which keeps the document's own version.
                    if (fileVersion >= 10) return Internal.FPDF_SaveWithVersion(document, handler, (ulong)flags, fileVersion);
                    return Internal.FPDF_SaveAsCopy(document, handler, (ulong)flags);
                }
            }
            finally
            {
                // Runs even if the native save throws, so the stream never stays registered after
                // this method returns.
                StreamManager.Unregister(streamId);
            }
        }

        internal static int FPDFTextGetCharIndexFromTextIndex(FpdfTextpageT text_page, int nTextIndex)
        {
            // Converts between PDFium's two index spaces for a text page's characters; -1 means
            // the index has no counterpart.
            lock (LockString)
                return Internal.FPDFTextGetCharIndexFromTextIndex(text_page, nTextIndex);
        }

        internal static int FPDFTextGetTextIndexFromCharIndex(FpdfTextpageT text_page, int nCharIndex)
        {
            lock (LockString)
                return Internal.FPDFTextGetTextIndexFromCharIndex(text_page, nCharIndex);
        }

        internal static int FPDFGetSignatureCount(FpdfDocumentT document)
        {
            // The count bounds the 0-based index for FPDFGetSignatureObject. The signature handles
            // are owned by the document and are not closed separately.
            lock (LockString)
                return Internal.FPDF_GetSignatureCount(document);
        }
        internal static FpdfSignatureT FPDFGetSignatureObject(FpdfDocumentT document, int index)
        {
            lock (LockString)
                return Internal.FPDF_GetSignatureObject(document, index);
        }
        internal static byte[] FPDFSignatureObjGetContents(FpdfSignatureT signature)
        {
            // Returns the signature's raw Contents bytes, typically a DER-encoded PKCS#7 blob.
            lock (LockString)
                return GetHandlerByte((ref byte buffer, int length) => (int)Internal.FPDFSignatureObjGetContents(signature, out buffer, (uint)length));
        }

        internal static byte[] FPDFSignatureObjGetByteRange(FpdfSignatureT signature)
        {
            lock (LockString)
                return GetHandlerByte((ref byte buffer, int length) => (int)Internal.FPDFSignatureObjGetByteRange(signature, out buffer, (uint)length), 4);
        }
        internal static string FPDFSignatureObjGetSubFilter(FpdfSignatureT signature)
        {
            lock (LockString)
                return GetAsciiString((ref byte buffer, int length) => (int)Internal.FPDFSignatureObjGetSubFilter(signature, out buffer, (uint)length));
        }
        internal static string FPDFSignatureObjGetReason(FpdfSignatureT signature)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDFSignatureObjGetReason(signature, out buffer, (uint)length), 1, true);
        }
        internal static string FPDFSignatureObjGetTime(FpdfSignatureT signature)
        {
            lock (LockString)
                return GetAsciiString((ref byte buffer, int length) => (int)Internal.FPDFSignatureObjGetTime(signature, out buffer, (uint)length));
        }
        internal static int FPDFSignatureObjGetDocMDPPermission(FpdfSignatureT signature)
        {
            lock (LockString)
            {
                // PDFium's unsigned DocMDP permission is cast to int: 1 to 3 when present, 0 when
                // absent or on error.
                return (int)Internal.FPDFSignatureObjGetDocMDPPermission(signature);
            }
        }

        //Structure
        internal static FpdfStructtreeT FPDFStructTreeGetForPage(FpdfPageT page)
        {
            // The tree must be released with FPDFStructTreeClose. Elements obtained from it are
            // owned by the tree and become invalid once it is closed.
            lock (LockString)
                return Internal.FPDF_StructTreeGetForPage(page);
        }

        internal static void FPDFStructTreeClose(FpdfStructtreeT struct_tree)
        {
            lock (LockString)
                Internal.FPDF_StructTreeClose(struct_tree);
        }

        internal static int FPDFStructTreeCountChildren(FpdfStructtreeT struct_tree)
        {
            // The count bounds the 0-based index for FPDFStructTreeGetChildAtIndex.
            lock (LockString)
                return Internal.FPDF_StructTreeCountChildren(struct_tree);
        }

        internal static FpdfStructelementT FPDFStructTreeGetChildAtIndex(FpdfStructtreeT struct_tree, int index)
        {
            lock (LockString)
                return Internal.FPDF_StructTreeGetChildAtIndex(struct_tree, index);
        }

        internal static string FPDFStructElementGetAltText(FpdfStructelementT struct_element)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDF_StructElementGetAltText(struct_element, out buffer, (uint)length), 1, true);
        }

        internal static string FPDFStructElementGetActualText(FpdfStructelementT struct_element)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDF_StructElementGetActualText(struct_element, out buffer, (uint)length), 1, true);
        }

        internal static string FPDFStructElementGetID(FpdfStructelementT struct_element)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDF_StructElementGetID(struct_element, out buffer, (uint)length), 1, true);
        }

        internal static string FPDFStructElementGetLang(FpdfStructelementT struct_element)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDF_StructElementGetLang(struct_element, out buffer, (uint)length), 1, true);
        }
        internal static string FPDFStructElementGetStringAttribute(FpdfStructelementT struct_element, string attr_name)
        {
            // attr_name is looked up in the element's attribute dictionaries, and the value comes
            // back as UTF-16 text.
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDF_StructElementGetStringAttribute(struct_element, attr_name, out buffer, (uint)length), 1, true);
        }

        internal static int FPDFStructElementGetMarkedContentID(FpdfStructelementT struct_element)
        {
            // Returns -1 when the element has no marked-content ID.
            lock (LockString)
                return Internal.FPDF_StructElementGetMarkedContentID(struct_element);
        }
        internal static string FPDFStructElementGetType(FpdfStructelementT struct_element)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDF_StructElementGetType(struct_element, out buffer, (uint)length), 1, true);
        }

        internal static string FPDFStructElementGetObjType(FpdfStructelementT struct_element)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDF_StructElementGetObjType(struct_element, out buffer, (uint)length), 1, true);
        }

        internal static string FPDFStructElementGetTitle(FpdfStructelementT struct_element)
        {
            lock (LockString)
                return GetUtf16String((ref byte buffer, int length) => (int)Internal.FPDF_StructElementGetTitle(struct_element, out buffer, (uint)length), 1, true);
        }

        internal static int FPDFStructElementCountChildren(FpdfStructelementT struct_element)
        {
            lock (LockString)
                return Internal.FPDF_StructElementCountChildren(struct_element);
        }

        internal static FpdfStructelementT FPDFStructElementGetChildAtIndex(FpdfStructelementT struct_element, int index)
        {
            // Child elements, like tree children, stay owned by the struct tree and are not closed
            // individually.
            lock (LockString)
                return Internal.FPDF_StructElementGetChildAtIndex(struct_element, index);
        }

        internal static int FPDFStructElementGetChildMarkedContentID(FpdfStructelementT struct_element,
            int index)
        {
            // index refers to the element's kids; the call returns -1 when that child has no
            // marked-content ID.
            lock (LockString)
                return Internal.FPDF_StructElementGetChildMarkedContentID(struct_element, index);
        }

        internal static FpdfStructelementT FPDFStructElementGetParent(FpdfStructelementT struct_element)
        {
            // Returns a null handle when the element has no parent element.
            lock (LockString)
                return Internal.FPDF_StructElementGetParent(struct_element);
        }

        internal static int FPDFStructElementGetAttributeCount(FpdfStructelementT struct_element)
        {
            // Gives the number of attribute objects on the element.
            lock (LockString)
                return Internal.FPDF_StructElementGetAttributeCount(struct_element);
        }
    }
}
