using System;
using Pdfium.Net.Native;
using Pdfium.Net.Native.Pdfium.Structs;
using Pdfium.Net.Native.Pdfium.Enums;
using Pdfium.Net.Native.Pdfium;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Extension;

namespace Pdfium.Net.Wrapper
{
    /// <summary>
    /// Define PdfFormHandle Class to wrap <see cref="FpdfFormHandleT"/> type pointer.
    /// </summary>
    public unsafe class PdfFormHandle : NativeWrapper<FpdfFormHandleT>
    {
        /// <summary>
        /// This is the only entry point. The constructor also runs document actions, so loading a
        /// handle can execute document scripts.
        /// </summary>
        internal static PdfFormHandle Load(FpdfFormHandleT handle)
        {
            return new PdfFormHandle(handle);
        }

        private PdfFormHandle(FpdfFormHandleT handle) : base(handle)
        {
            // Every handle starts with the same highlight color, 0xFFE4DD in 0xRRGGBB form (red
            // 0xFF, green 0xE4, blue 0xDD). It is set for the Unknown field type, which PDFium
            // applies to all field types.
            SetFormFieldHighlightColor(PdfFormField.Unknown, 0xFFE4DD);
            // Alpha 100 of 255 gives roughly 39% opacity.
            SetFormFieldHighlightAlpha(100);
            // Document-level scripts run before the open action. Both run inside the constructor,
            // so they fire once each time a handle is created.
            DoDocumentJSAction();
            DoDocumentOpenAction();
        }

        /// <summary>
        /// Gets a value indicating whether the underlying pointer is null.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is null; otherwise, <c>false</c>.
        /// </value>
        public bool IsNull
        {
            get { return this == null || Handle.IsNull; }
        }

        /// <summary>
        /// Take ownership of |hHandle| and exit form fill environment.
        /// </summary>
        public void DOCExitFormFillEnvironment()
        {
            // This exits the environment at once, without raising the WC document action that
            // Dispose raises first. The handle is freed, so it is dropped: the pages and Dispose
            // then skip it, as they do for a document without a form.
            NativeMethods.FPDFDOCExitFormFillEnvironment(Handle);
            SetHandle(default);
        }

        /// <summary>
        /// Set the highlight color of specified form field type.
        /// </summary>
        /// <param name="fieldType">PdfFormField</param>
        /// <param name="color">format 0xRRGGBB.</param>
        public void SetFormFieldHighlightColor(PdfFormField fieldType, int color)
        {
            // The enum is passed as its underlying int, so a value outside the named members
            // reaches the native call unchanged.
            // PDFium reads the color as 0xBBGGRR, so red and blue are swapped first.
            NativeMethods.FPDFSetFormFieldHighlightColor(Handle, (int)fieldType, (color & 0xFF00) | (color >> 16 & 0xFF) | (color & 0xFF) << 16);
        }

        /// <summary>
        /// Set the highlight alpha when fill the form filed.
        /// </summary>
        /// <param name="alpha">the transparency of the highlight alpha, from 0-255.</param>
        public void SetFormFieldHighlightAlpha(byte alpha)
        {
            // The byte parameter keeps alpha within 0..255; no other range check is made.
            NativeMethods.FPDFSetFormFieldHighlightAlpha(Handle, alpha);
        }

        /// <summary>
        /// Remove the form field highlight color in the document.
        /// </summary>
        public void RemoveFormFieldHighlight()
        {
            NativeMethods.FPDFRemoveFormFieldHighlight(Handle);
        }

        /// <summary>
        /// Set specified index selected, if the combobox form is in multiple selection mode, all selections will be canceled first.
        /// </summary>
        /// <param name="page">page object of current page.</param>
        /// <param name="index">The zero-based index of option which want to set as selected, if index is -1, all the selections will be canceled.</param>
        /// <param name="selected">non-zero for select, zero for cancel selection.</param>
        /// <returns>Returns true if successed, returns false if index out of range or a plain form.</returns>
        public bool SetIndexSelected(PdfPage page, int index, int selected)
        {
            return NativeMethods.FORMSetIndexSelected(Handle, page.Handle, index, selected);
        }

        /// <summary>
        /// Check whether an option of index not is selected or not.
        /// </summary>
        /// <param name="page">page object of current page.</param>
        /// <param name="index">The zero-based index of option.</param>
        /// <returns>returns true if successed.</returns>
        public bool IsIndexSelected(PdfPage page, int index)
        {
            return NativeMethods.FORMIsIndexSelected(Handle, page.Handle, index);
        }

        /// <summary>
        /// This action is called only in ^NeedToViewer^ usage mode.
        /// </summary>
        public void DoDocumentJSAction()
        {
            NativeMethods.FORMDoDocumentJSAction(Handle);
        }

        /// <summary>
        /// This action is called only in ^NeedToViewer^ usage mode.
        /// </summary>
        public void DoDocumentOpenAction()
        {
            NativeMethods.FORMDoDocumentOpenAction(Handle);
        }

        /// <summary>
        /// This method maybe called only in ^NeedToViewer^ usage mode.
        /// </summary>
        /// <param name="aaType">The type of doc as defined in FPDF_DOCACTION enum.</param>
        public void DoDocumentAAction(PdfDocAction aaType)
        {
            // The enum is converted with ToUint before the native call; Dispose uses the same path
            // for the WC action.
            NativeMethods.FORMDoDocumentAAction(Handle, aaType.ToUint());
        }

        /// <summary>
        /// This method is called when the mouse moves within a page.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <param name="page_x">the x-axis coordinate of the point location in the device space. </param>
        /// <param name="page_y">the y-axis coordinate of the point location in the device space. </param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool OnMouseMove(PdfPage page, int modifier, double page_x, double page_y)
        {
            // Coordinates and modifier pass through unchanged, with no conversion or validation in
            // this wrapper. The same holds for the button handlers below.
            return NativeMethods.FORMOnMouseMove(Handle, page.Handle, modifier, page_x, page_y);
        }

        /// <summary>
        /// This method is called when the wheel of a mouse work.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <param name="page_coord">Specifies the coordinates of the cursor in PDF user space.</param>
        /// <param name="delta_x">Specifies the amount of wheel movement on x-axis, in units of platform-agnostic wheel deltas.
        ///  Negative values mean left.</param>
        /// <param name="delta_y">Specifies the amount of wheel movement on y-axis, in units of platform-agnostic wheel deltas.
        /// Negative values mean down.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool OnMouseWheel(PdfPage page, int modifier, FSPointF page_coord, int delta_x, int delta_y)
        {
            // Only the wheel handler takes an FSPointF in page space; the button handlers take a
            // pair of doubles instead.
            return NativeMethods.FORMOnMouseWheel(Handle, page.Handle, modifier, page_coord, delta_x, delta_y);
        }

        /// <summary>
        /// This method called when a mouse button is clicked down in a form field.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <param name="page_x">the x-axis coordinate of the point location in the device space.</param>
        /// <param name="page_y">the y-axis coordinate of the point location in the device space.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool OnFocus(PdfPage page, int modifier, double page_x, double page_y)
        {
            return NativeMethods.FORMOnFocus(Handle, page.Handle, modifier, page_x, page_y);
        }

        /// <summary>
        /// This method is called when the mouse button is pressed.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <param name="page_x">the x-axis coordinate of the point location in the device space.</param>
        /// <param name="page_y">the y-axis coordinate of the point location in the device space.</param>
        public bool OnLButtonDown(PdfPage page, int modifier, double page_x, double page_y)
        {
            return NativeMethods.FORMOnLButtonDown(Handle, page.Handle, modifier, page_x, page_y);
        }

        /// <summary>
        /// This method is called when the alternate mouse button is pressed.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <param name="page_x">the x-axis coordinate of the point location in the device space.</param>
        /// <param name="page_y">the y-axis coordinate of the point location in the device space.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool OnRButtonDown(PdfPage page, int modifier, double page_x, double page_y)
        {
            return NativeMethods.FORMOnRButtonDown(Handle, page.Handle, modifier, page_x, page_y);
        }

        /// <summary>
        /// This method is called when the mouse button is released.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <param name="page_x">the x-axis coordinate of the point location in the device space.</param>
        /// <param name="page_y">the y-axis coordinate of the point location in the device space.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool OnLButtonUp(PdfPage page, int modifier, double page_x, double page_y)
        {
            return NativeMethods.FORMOnLButtonUp(Handle, page.Handle, modifier, page_x, page_y);
        }

        /// <summary>
        /// This method is called when the alternate mouse button is released.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <param name="page_x">the x-axis coordinate of the point location in the device space.</param>
        /// <param name="page_y">the y-axis coordinate of the point location in the device space.</param>
        public bool OnRButtonUp(PdfPage page, int modifier, double page_x, double page_y)
        {
            return NativeMethods.FORMOnRButtonUp(Handle, page.Handle, modifier, page_x, page_y);
        }

        /// <summary>
        /// This method is called when a mouse button is double clicked.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <param name="page_x">the x-axis coordinate of the point location in the device space.</param>
        /// <param name="page_y">the y-axis coordinate of the point location in the device space.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool OnLButtonDoubleClick(PdfPage page, int modifier, double page_x, double page_y)
        {
            return NativeMethods.FORMOnLButtonDoubleClick(Handle, page.Handle, modifier, page_x, page_y);
        }

        /// <summary>
        /// This method is called when a key is pressed down.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="nKeyCode">the virtual key codes define in fx_systemhandler.h.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool OnKeyDown(PdfPage page, PdfFwlVkeyCodes nKeyCode, PdfFwlEventFlags modifier)
        {
            // The key code and modifier enums are widened with ToUint, while OnChar passes the
            // character as a plain int.
            return NativeMethods.FORMOnKeyDown(Handle, page.Handle, nKeyCode.ToUint(), modifier.ToUint());
        }

        /// <summary>
        /// This method is called when a key is released.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="nKeyCode">the virtual key codes define in fx_systemhandler.h.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool OnKeyUp(PdfPage page, PdfFwlVkeyCodes nKeyCode, PdfFwlEventFlags modifier)
        {
            return NativeMethods.FORMOnKeyUp(Handle, page.Handle, nKeyCode.ToUint(), modifier.ToUint());
        }

        /// <summary>
        /// This method is called when a char is input.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="nChar">The character code value.</param>
        /// <param name="modifier">Indicates whether various virtual keys are down.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool OnChar(PdfPage page, int nChar, PdfFwlEventFlags modifier)
        {
            return NativeMethods.FORMOnChar(Handle, page.Handle, nChar, modifier.ToUint());
        }

        /// <summary>
        /// Gets the text within the focused form field.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <returns>The text of the focused field.</returns>
        public string GetFocusedText(PdfPage page)
        {
            return NativeMethods.FORMGetFocusedText(Handle, page.Handle);
        }

        /// <summary>
        /// Gets the text currently selected in the focused form field.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <returns>The selected text.</returns>
        public string GetSelectedText(PdfPage page)
        {
            return NativeMethods.FORMGetSelectedText(Handle, page.Handle);
        }

        /// <summary>
        /// Replaces the selected text in the focused form field and keeps the new text selected.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="wsText">The text to be inserted.</param>
        public void ReplaceAndKeepSelection(PdfPage page, string wsText)
        {
            NativeMethods.FORMReplaceAndKeepSelection(Handle, page.Handle, wsText);
        }

        /// <summary>
        /// Replaces the selected text in the focused form field.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="wsText">The text to be inserted.</param>
        public void ReplaceSelection(PdfPage page, string wsText)
        {
            NativeMethods.FORMReplaceSelection(Handle, page.Handle, wsText);
        }

        /// <summary>
        /// Selects all the text in the focused form field.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool SelectAllText(PdfPage page)
        {
            return NativeMethods.FORMSelectAllText(Handle, page.Handle);
        }

        /// <summary>
        /// Checks whether the focused form field can undo.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <returns>Returns PDFIUM_TRUE if an undo is possible, false otherwise.</returns>
        public bool CanUndo(PdfPage page)
        {
            // CanUndo and CanRedo only report state. Check them before calling Undo or Redo, which
            // return false when nothing can be done.
            return NativeMethods.FORMCanUndo(Handle, page.Handle);
        }

        /// <summary>
        /// Checks whether the focused form field can redo.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <returns>Returns PDFIUM_TRUE if a redo is possible, false otherwise.</returns>
        public bool CanRedo(PdfPage page)
        {
            return NativeMethods.FORMCanRedo(Handle, page.Handle);
        }

        /// <summary>
        /// This function is called when formfield do undo operations.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool Undo(PdfPage page)
        {
            return NativeMethods.FORMUndo(Handle, page.Handle);
        }

        /// <summary>
        /// This function is called when formfield do redo operations.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool Redo(PdfPage page)
        {
            return NativeMethods.FORMRedo(Handle, page.Handle);
        }

        /// <summary>
        /// This function could force clean the focused status of an annot.  It will kill focus first or commit data then kill focus.
        /// </summary>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool ForceToKillFocus()
        {
            // The native result is returned directly; this wrapper tracks no focus state of its
            // own.
            return NativeMethods.FORMForceToKillFocus(Handle);
        }

        /// <summary>
        /// This function is used to get the focused annotation locate in known page
        /// </summary>
        /// <param name="annot">receives the focused annotation, a null one if no annotation has focus.</param>
        /// <returns> the focused annotation(s) page index. If no focused annotation, -1 will be returned.</returns>
        public int GetFocusedAnnot(out PdfAnnotation annot)
        {
            // A false native result throws PdfException instead of returning a page index.
            int pageIndex;
            FpdfAnnotationT focused;
            if (NativeMethods.FORMGetFocusedAnnot(Handle, out pageIndex, out focused))
            {
                annot = PdfAnnotation.Load(focused);
                return pageIndex;
            }

            throw new PdfException();
        }

        /// <summary>
        /// This function is used to set the focused annotation concerned with a specified page
        /// </summary>
        /// <param name="annot">handle to an annotation.</param>
        /// <returns>Returns PDFIUM_TRUE if successful, false otherwise.</returns>
        public bool SetFocusedAnnot(PdfAnnotation annot)
        {
            return NativeMethods.FORM_SetFocusedAnnot(Handle, annot.Handle);
        }

        /// <summary>
        /// Check if the form field is supported by pdfium
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="page_x">the x-axis coordinate of the point location in the device space.</param>
        /// <param name="page_y">the y-axis coordinate of the point location in the device space.</param>
        /// <returns>supported or not.</returns>
        public int PageHasFormFieldAtPoint(PdfPage page, double page_x, double page_y)
        {
            // The native int is returned unchanged rather than as a bool.
            return NativeMethods.FPDFPageHasFormFieldAtPoint(Handle, page.Handle, page_x, page_y);
        }

        /// <summary>
        /// Get the highlighted form field
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="page_x">the x-axis coordinate of the point location in the device space.</param>
        /// <param name="page_y">the y-axis coordinate of the point location in the device space.</param>
        /// <returns>the index of form field, -1 for nothing selected.</returns>
        public int PageFormFieldZOrderAtPoint(PdfPage page, double page_x, double page_y)
        {
            // -1 means no field lies at the point; any other value is a z-order index.
            return NativeMethods.FPDFPageFormFieldZOrderAtPoint(Handle, page.Handle, page_x, page_y);
        }

        /// <summary>
        /// Get the JavaScript of an event of the annotation.
        /// </summary>
        /// <param name="annot">the form field annotation.</param>
        /// <param name="event">the event type, one of the FPDF_ANNOT_AACTION.</param>
        public string AnnotGetFormAdditionalActionJavaScript(PdfAnnotation annot, int @event)
        {
            // @event escapes the C# keyword; the event code is passed to the native call as a raw
            // int.
            return NativeMethods.FPDFAnnotGetFormAdditionalActionJavaScript(Handle, annot.Handle, @event);
        }

        /// <summary>
        /// Get the flags of the form field
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>the bit flags of the form filed.</returns>
        public PdfFormflags AnnotGetFormFieldFlags(PdfAnnotation annot)
        {
            // The native int is cast to PdfFormflags without validation, so bits with no named
            // member survive in the combined value.
            return (PdfFormflags)NativeMethods.FPDFAnnotGetFormFieldFlags(Handle, annot.Handle);
        }

        /// <summary>
        /// Retrieves an interactive form annotation whose rectangle contains a given point on a page.
        /// </summary>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="point">A pointer to a FSPointF tructure.</param>
        public PdfAnnotation AnnotGetFormFieldAtPoint(PdfPage page, FSPointF point)
        {
            return PdfAnnotation.Load(NativeMethods.FPDFAnnotGetFormFieldAtPoint(Handle, page.Handle, point));
        }

        /// <summary>
        /// Get the name of the form field
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>the full name of the form.</returns>
        public string AnnotGetFormFieldName(PdfAnnotation annot)
        {
            return NativeMethods.FPDFAnnotGetFormFieldName(Handle, annot.Handle);
        }

        /// <summary>
        /// Get the alternate name of the form field
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>alternate name of the form field.</returns>
        public string AnnotGetFormFieldAlternateName(PdfAnnotation annot)
        {
            return NativeMethods.FPDFAnnotGetFormFieldAlternateName(Handle, annot.Handle);
        }

        /// <summary>
        /// Get the form field type
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>the type of the form field(one of the FPDF_FORMFIELD_* values).</returns>
        public PdfFormField AnnotGetFormFieldType(PdfAnnotation annot)
        {
            // The cast is likewise unchecked: a type code with no PdfFormField member still comes
            // back as that number.
            return (PdfFormField)NativeMethods.FPDFAnnotGetFormFieldType(Handle, annot.Handle);
        }

        /// <summary>
        /// Get the value of the form field
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>value of the form field.</returns>
        public string AnnotGetFormFieldValue(PdfAnnotation annot)
        {
            return NativeMethods.FPDFAnnotGetFormFieldValue(Handle, annot.Handle);
        }

        /// <summary>
        /// Get the number of options in the |annot|'s “Opt” dictionary.  Intended for use with listbox and combobox widget annotations.
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>the number of options in “Opt” dictionary on success, return value will be -1 on failure.</returns>
        public int AnnotGetOptionCount(PdfAnnotation annot)
        {
            // -1 signals failure, so loops over options should treat a negative count as empty.
            // Valid option indices run from 0 to count-1; a count of 3 gives indices 0, 1 and 2.
            return NativeMethods.FPDFAnnotGetOptionCount(Handle, annot.Handle);
        }

        /// <summary>
        /// Get the string value for the label of the option at |index| in |annot|'s “Opt” dictionary. Intended for use with listbox and combobox widget annotations.
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <param name="index"> Numeric index of the option in the “Opt” array.</param>
        /// <returns> the string value of the label. </returns>
        public string AnnotGetOptionLabel(PdfAnnotation annot, int index)
        {
            return NativeMethods.FPDFAnnotGetOptionLabel(Handle, annot.Handle, index);
        }

        /// <summary>
        /// Determine whether or not the option at |index| in |annot|'s “Opt” dictionary is selected. Intended for use with listbox and combobox widget annotations.
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <param name="index">Numeric index of the option in the “Opt” array.</param>
        /// <returns>PDFIUM_TRUE if the option is present in “V” dictionary of the form field, PDFIUM_FALSE if the option isn't present or selected.</returns>
        public bool AnnotIsOptionSelected(PdfAnnotation annot, int index)
        {
            return NativeMethods.FPDFAnnotIsOptionSelected(Handle, annot.Handle, index);
        }

        /// <summary>
        /// Get the font size of a particular form field.
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>the font size for the dictionaries where it is specified, should be > 0. PDFIUM_FALSE if it is not specified in the DR, AP or AS dictionary.</returns>
        /// <exception cref="PdfException"></exception>
        public float AnnotGetFontSize(PdfAnnotation annot)
        {
            float value;
            // Failure throws PdfException rather than returning zero, so callers that may meet an
            // unspecified size must catch it.
            if (NativeMethods.FPDFAnnotGetFontSize(Handle, annot.Handle, out value))
                return value;

            throw new PdfException();
        }

        /// <summary>
        /// Get the check status of the form field
        /// </summary>
        /// <param name="annot">Handle to the annotation.</param>
        /// <returns>PDFIUM_TRUE form field is checked, PDFIUM_FALSE form field is unchecked.</returns>
        public bool FPDFAnnotIsChecked(PdfAnnotation annot)
        {
            return NativeMethods.FPDFAnnotIsChecked(Handle, annot.Handle);
        }

        /// <summary>
        /// Set the focusable annotation subtypes of specified document.
        /// </summary>
        /// <param name="subtypes">annotation subtypes</param>
        /// <param name="count">size of subtypes</param>
        /// <returns>PDFIUM_TRUE focusable subtypes is set successfully.</returns>
        public bool AnnotSetFocusableSubtypes(PdfAnnotSubtypes[] subtypes, long count)
        {
            // subtypes is converted to int values and count is widened to ulong. A negative count
            // wraps (-1 becomes 18446744073709551615), so callers must pass a non-negative count.
            return NativeMethods.FPDFAnnotSetFocusableSubtypes(Handle, Array.ConvertAll(subtypes, s => (int)s), (ulong)count);
        }

        /// <summary>
        /// Get the focusable annotation subtypes of specified document.
        /// </summary>
        /// <param name="count">size of subtypes</param>
        public PdfAnnotSubtypes[] AnnotGetFocusableSubtypes(long count)
        {
            var subtypes = new int[count];
            // count gets the same ulong cast. On native failure this returns an empty array
            // instead of throwing, unlike AnnotGetFontSize.
            if (NativeMethods.FPDFAnnotGetFocusableSubtypes(Handle, subtypes, (ulong)count))
                return Array.ConvertAll(subtypes, s => (PdfAnnotSubtypes)s);

            return new PdfAnnotSubtypes[0];
        }

        /// <summary>
        /// Get the number of focusable annotation of specified document.
        /// </summary>
        /// <returns>number of focusable subtypes.</returns>
        public int AnnotGetFocusableSubtypesCount()
        {
            return NativeMethods.FPDFAnnotGetFocusableSubtypesCount(Handle);
        }

        /// <summary>
        /// Get the number of option in the control of from field.
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>>=0: the number of option in Kids dictionary -1: if annotation have parent, parent will be used to fetch the result.</returns>
        public int AnnotGetFormControlCount(PdfAnnotation annot)
        {
            return NativeMethods.FPDFAnnotGetFormControlCount(Handle, annot.Handle);
        }

        /// <summary>
        /// Get the index of option in the control of form field.
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>the index of option in the control of form field.-1 : if the index of option not existed</returns>
        public int AnnotGetFormControlIndex(PdfAnnotation annot)
        {
            return NativeMethods.FPDFAnnotGetFormControlIndex(Handle, annot.Handle);
        }

        /// <summary>
        /// Get the default of value of form field.
        /// </summary>
        /// <param name="annot">Handle to an annotation.</param>
        /// <returns>the export value of the form field on success.</returns>
        public string AnnotGetFormFieldExportValue(PdfAnnotation annot)
        {
            return NativeMethods.FPDFAnnotGetFormFieldExportValue(Handle, annot.Handle);
        }

        /// <summary>
        /// This method is quite like FPDF_RenderPageBitmap, and add support of rendering form fields.
        /// </summary>
        /// <param name="bitmap">Handle to the device independent bitmap (as the output buffer). Bitmap handle can be created by FPDFBitmap_Create function.</param>
        /// <param name="page">Handle to the page. Returned by FPDF_LoadPage function.</param>
        /// <param name="start_x">Left pixel position of the display area in the device coordinate.</param>
        /// <param name="start_y">Top pixel position of the display area in the device coordinate.</param>
        /// <param name="size_x">Horizontal size (in pixels) for displaying the page.</param>
        /// <param name="size_y">Vertical size (in pixels) for displaying the page.</param>
        /// <param name="rotate">Page orientation: 0 (normal), 1 (rotated 90 degrees clockwise), 2 (rotated 180 degrees), 3 (rotated 90 degrees counter-clockwise).</param>
        /// <param name="flags">0 for normal display, or combination of flags defined above.</param>
        public void FFLDraw(PdfBitmap bitmap, PdfPage page, int start_x, int start_y, int size_x, int size_y, PdfRotation rotate, PdfRenderFlags flags)
        {
            // The public flags are translated to native render flags first, and the mask below
            // works on the translated values.
            FpdfRenderFlags renderFlags = flags.ToFpdfRenderFlags();

            // FPDF_ANNOT is always cleared from the translated flags, whatever the caller asked
            // for. Translated flags of 0x03 reach the native call as 0x02.
            renderFlags &= ~FpdfRenderFlags.FPDF_ANNOT;

            // rotate is converted with ToUint and is expected as a quarter-turn count from 0 to 3,
            // per the parameter docs.
            NativeMethods.FPDFFFLDraw(Handle, bitmap.Handle, page.Handle, start_x, start_y, size_x, size_y, rotate.ToUint(), renderFlags);
        }

        protected override void Dispose(bool disposing)
        {
            if (!Handle.IsNull)
            {
                // The WC document action is raised while the form-fill environment still exists;
                // exiting first would leave no environment to run it in. A finalizer pass exits
                // the environment too, so it is never left unreleased.
                NativeMethods.FORMDoDocumentAAction(Handle, PdfDocAction.WC.ToUint());
                NativeMethods.FPDFDOCExitFormFillEnvironment(Handle);
            }

            base.Dispose(disposing);
        }
    }
}
