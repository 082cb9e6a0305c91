/*
 * Drives PDFium form filling through the form handle on one fixture file. The tests hit-test
 * fields by page point, read names, types, values and options, and send mouse, key and character
 * events. They also edit text with undo, choose list entries and save what was typed. Each test
 * loads the fixture afresh, so edits do not carry between tests. Typed text is committed with
 * ForceToKillFocus before a field's value is read or the file is saved.
 */
using System;
using System.Drawing;
using System.IO;
using Pdfium.Net.Native.Enums;
using Pdfium.Net.Native.Pdfium.Structs;
using Pdfium.Net.Wrapper;
using Xunit;

namespace Pdfium.Net.Tests
{
    public class FormTests
    {
        // One page, 300 x 300 points: text field "name" (Ann) at [20 240 220 270] with a keystroke
        // script, check box "agree" at [20 200 40 220], list box "color" (Red, Green, Blue) at
        // [20 120 120 180].
        private static readonly string FormsPdf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "forms-fields.pdf");

        /// <summary>
        /// Hit-tests in page space with the origin at the bottom left, the space of the rectangles
        /// above. (120, 255) lies in name, (30, 210) in agree, (60, 150) in color and (250, 50) in
        /// no field.
        /// </summary>
        private static PdfAnnotation At(PdfFormHandle form, PdfPage page, float x, float y)
        {
            return form.AnnotGetFormFieldAtPoint(page, new FSPointF(x, y));
        }

        private static Color Pixel(PdfPage page, int x, int y)
        {
            // Renders the 300 by 300 point page at 72 with annotations drawn, so fields and their
            // highlight appear. Bitmap rows count from the top, so pixel y 45 is page y 255.
            using (var image = (Bitmap)page.Render(300, 300, 72, 72, PdfRotation.Rotate0, PdfRenderFlags.Annotations))
                return image.GetPixel(x, y);
        }

        private static void Type(PdfFormHandle form, PdfPage page, string text)
        {
            // Each character goes through OnChar as a typed key, which is why \b acts as a
            // backspace in the focused field.
            foreach (var c in text)
                Assert.True(form.OnChar(page, c, PdfFwlEventFlags.None));
        }

        [Fact]
        public void OpensWithFormHighlightedAsTheConstructorSays()
        {
            using (var doc = PdfDocument.Load(FormsPdf))
            {
                var form = doc.PdfForm;
                var page = doc.Pages[0];
                Assert.False(form.IsNull);
                // 0xFFE4DD at alpha 100 over white; (210, 45) is empty text field area.
                Assert.Equal(Color.FromArgb(255, 244, 241).ToArgb(), Pixel(page, 210, 45).ToArgb());
                // Unknown also recolours the text field, and alpha 255 makes the highlight opaque,
                // so the pixel turns pure red.
                form.SetFormFieldHighlightColor(PdfFormField.Unknown, 0xFF0000);
                form.SetFormFieldHighlightAlpha(255);
                Assert.Equal(Color.Red.ToArgb(), Pixel(page, 210, 45).ToArgb());
                // With the highlight removed, the empty field shows the white page beneath it.
                form.RemoveFormFieldHighlight();
                Assert.Equal(Color.White.ToArgb(), Pixel(page, 210, 45).ToArgb());
            }
        }

        [Fact]
        public void ReadsWhatTheFieldsHold()
        {
            using (var doc = PdfDocument.Load(FormsPdf))
            {
                var form = doc.PdfForm;
                var page = doc.Pages[0];
                var text = At(form, page, 120, 255);
                Assert.False(text.IsNull);
                Assert.Equal("name", form.AnnotGetFormFieldName(text));
                Assert.Equal("Your name", form.AnnotGetFormFieldAlternateName(text));
                Assert.Equal(PdfFormField.TextField, form.AnnotGetFormFieldType(text));
                Assert.Equal("Ann", form.AnnotGetFormFieldValue(text));
                // The text field's flags are exactly Required, and its font size is 12.
                Assert.Equal(PdfFormflags.Required, form.AnnotGetFormFieldFlags(text));
                Assert.Equal(12f, form.AnnotGetFontSize(text));
                // 12 selects the keystroke action among PDFium's additional-action kinds, matching
                // the fixture's keystroke script. A text field has no options, which the option
                // count signals with -1.
                Assert.Equal("app.alert(1);", form.AnnotGetFormAdditionalActionJavaScript(text, 12));
                Assert.Equal(-1, form.AnnotGetOptionCount(text));

                // The check box starts unchecked, exports Yes and is the only control of its
                // field, at control index 0.
                var box = At(form, page, 30, 210);
                Assert.Equal(PdfFormField.CheckBox, form.AnnotGetFormFieldType(box));
                Assert.False(form.FPDFAnnotIsChecked(box));
                Assert.Equal("Yes", form.AnnotGetFormFieldExportValue(box));
                Assert.Equal(1, form.AnnotGetFormControlCount(box));
                Assert.Equal(0, form.AnnotGetFormControlIndex(box));

                // Of the three options, Green at index 1 starts selected, and Blue is the label at
                // index 2.
                var list = At(form, page, 60, 150);
                Assert.Equal(PdfFormField.ListBox, form.AnnotGetFormFieldType(list));
                Assert.Equal(3, form.AnnotGetOptionCount(list));
                Assert.Equal("Blue", form.AnnotGetOptionLabel(list, 2));
                Assert.True(form.AnnotIsOptionSelected(list, 1));
                Assert.False(form.AnnotIsOptionSelected(list, 0));

                // PageHasFormFieldAtPoint returns the field type as an int. Both point queries
                // return -1 where no field lies.
                Assert.Equal((int)PdfFormField.TextField, form.PageHasFormFieldAtPoint(page, 120, 255));
                Assert.True(form.PageFormFieldZOrderAtPoint(page, 120, 255) >= 0);
                Assert.Equal(-1, form.PageHasFormFieldAtPoint(page, 250, 50));
                Assert.Equal(-1, form.PageFormFieldZOrderAtPoint(page, 250, 50));
                Assert.True(At(form, page, 250, 50).IsNull);
            }
        }

        [Fact]
        public void TypingIntoTextFieldChangesItsValue()
        {
            using (var doc = PdfDocument.Load(FormsPdf))
            {
                var form = doc.PdfForm;
                var page = doc.Pages[0];
                // A click as a viewer sends it: the pointer moves onto the field first.
                Assert.True(form.OnMouseMove(page, 0, 120, 255));
                Assert.True(form.OnLButtonDown(page, 0, 120, 255));
                Assert.True(form.OnLButtonUp(page, 0, 120, 255));
                PdfAnnotation focused;
                // Focus sits on a field on the only page, so the call returns 0 and hands back the
                // name field.
                Assert.Equal(0, form.GetFocusedAnnot(out focused));
                Assert.Equal("name", form.AnnotGetFormFieldName(focused));
                // Selecting all and then typing replaces Ann with Bob. ForceToKillFocus commits
                // it, so a fresh hit-test reads Bob as the value.
                Assert.True(form.SelectAllText(page));
                Assert.Equal("Ann", form.GetSelectedText(page));
                Type(form, page, "Bob");
                Assert.Equal("Bob", form.GetFocusedText(page));
                Assert.True(form.ForceToKillFocus());
                Assert.Equal("Bob", form.AnnotGetFormFieldValue(At(form, page, 120, 255)));
            }
        }

        [Fact]
        public void KeysUndoAndReplaceWorkOnTheFocusedField()
        {
            using (var doc = PdfDocument.Load(FormsPdf))
            {
                var form = doc.PdfForm;
                var page = doc.Pages[0];
                // The mouse move, wheel, focus and right clicks leave the caret in the name field.
                // End then backspace drops the final n; Home then Delete drops the leading A.
                Assert.True(form.OnMouseMove(page, 0, 120, 255));
                form.OnMouseWheel(page, 0, new FSPointF(120, 255), 0, -1);
                Assert.True(form.OnFocus(page, 0, 120, 255));
                Assert.True(form.OnRButtonDown(page, 0, 120, 255));
                Assert.True(form.OnRButtonUp(page, 0, 120, 255));
                Assert.True(form.OnKeyDown(page, PdfFwlVkeyCodes.End, PdfFwlEventFlags.None));
                form.OnKeyUp(page, PdfFwlVkeyCodes.End, PdfFwlEventFlags.None);
                Type(form, page, "\b");
                Assert.Equal("An", form.GetFocusedText(page));
                Assert.True(form.OnKeyDown(page, PdfFwlVkeyCodes.Home, PdfFwlEventFlags.None));
                Assert.True(form.OnKeyDown(page, PdfFwlVkeyCodes.Delete, PdfFwlEventFlags.None));
                Assert.Equal("n", form.GetFocusedText(page));
                // Undo restores An and redo removes the A again. && skips Undo or Redo when
                // CanUndo or CanRedo is false, failing the assertion.
                Assert.True(form.CanUndo(page) && form.Undo(page));
                Assert.Equal("An", form.GetFocusedText(page));
                Assert.True(form.CanRedo(page) && form.Redo(page));
                Assert.Equal("n", form.GetFocusedText(page));

                Assert.True(form.SelectAllText(page));
                // ReplaceSelection leaves nothing selected. ReplaceAndKeepSelection adds ! at the
                // caret and keeps it selected, so the text becomes Zoë! with ! selected.
                form.ReplaceSelection(page, "Zoë");
                Assert.Equal("Zoë", form.GetFocusedText(page));
                Assert.Equal("", form.GetSelectedText(page));
                form.ReplaceAndKeepSelection(page, "!");
                Assert.Equal("Zoë!", form.GetFocusedText(page));
                Assert.Equal("!", form.GetSelectedText(page));

                Assert.True(form.ForceToKillFocus());
                // With no focus, the call returns -1 and a null annotation. SetFocusedAnnot then
                // moves focus straight to the list box without any mouse event.
                PdfAnnotation focused;
                Assert.Equal(-1, form.GetFocusedAnnot(out focused));
                Assert.True(focused.IsNull);
                Assert.True(form.SetFocusedAnnot(At(form, page, 60, 150)));
                Assert.Equal(0, form.GetFocusedAnnot(out focused));
                Assert.Equal("color", form.AnnotGetFormFieldName(focused));
            }
        }

        [Fact]
        public void ChoosesListOptionAndChecksBox()
        {
            using (var doc = PdfDocument.Load(FormsPdf))
            {
                var form = doc.PdfForm;
                var page = doc.Pages[0];
                Assert.True(form.SetFocusedAnnot(At(form, page, 60, 150)));
                // Green at index 1 starts selected. Selecting index 2 here deselects it, and once
                // focus leaves, the field's value reads Blue.
                Assert.True(form.IsIndexSelected(page, 1));
                Assert.True(form.SetIndexSelected(page, 2, 1));
                Assert.True(form.IsIndexSelected(page, 2));
                Assert.False(form.IsIndexSelected(page, 1));
                form.ForceToKillFocus();
                Assert.Equal("Blue", form.AnnotGetFormFieldValue(At(form, page, 60, 150)));

                // A full click on the box toggles it to checked. The return value of the move is
                // not asserted.
                form.OnMouseMove(page, 0, 30, 210);
                Assert.True(form.OnLButtonDown(page, 0, 30, 210));
                Assert.True(form.OnLButtonUp(page, 0, 30, 210));
                Assert.True(form.FPDFAnnotIsChecked(At(form, page, 30, 210)));
            }
        }

        [Fact]
        public void TypedValueSurvivesSaveAndReload()
        {
            var saved = new MemoryStream();
            using (var doc = PdfDocument.Load(FormsPdf))
            {
                var form = doc.PdfForm;
                var page = doc.Pages[0];
                // OnFocus alone focuses the field. The typed value is committed before Save, so
                // the reloaded copy still reads Bob.
                Assert.True(form.OnFocus(page, 0, 120, 255));
                form.SelectAllText(page);
                Type(form, page, "Bob");
                form.ForceToKillFocus();
                doc.Save(saved);
            }
            using (var doc = PdfDocument.Load(saved.ToArray()))
            {
                var form = doc.PdfForm;
                Assert.Equal("Bob", form.AnnotGetFormFieldValue(At(form, doc.Pages[0], 120, 255)));
            }
        }

        [Fact]
        public void FocusableSubtypesRoundTrip()
        {
            using (var doc = PdfDocument.Load(FormsPdf))
            {
                var form = doc.PdfForm;
                // By default only widgets are focusable. Setting two subtypes makes the count 2,
                // and reading with count 2 gives them back in order.
                Assert.Equal(new[] { PdfAnnotSubtypes.Widget }, form.AnnotGetFocusableSubtypes(form.AnnotGetFocusableSubtypesCount()));
                var subtypes = new[] { PdfAnnotSubtypes.Widget, PdfAnnotSubtypes.Link };
                Assert.True(form.AnnotSetFocusableSubtypes(subtypes, subtypes.Length));
                Assert.Equal(2, form.AnnotGetFocusableSubtypesCount());
                Assert.Equal(subtypes, form.AnnotGetFocusableSubtypes(2));
                // A count below the number set is refused.
                Assert.Empty(form.AnnotGetFocusableSubtypes(1));
            }
        }

        [Fact]
        public void ClosedAnnotationAndExitedEnvironmentAreSkippedLater()
        {
            var saved = new MemoryStream();
            var doc = PdfDocument.Load(FormsPdf);
            var page = doc.Pages[0];
            var form = doc.PdfForm;
            // The annotation is disposed before the environment exits, and the form reads as null
            // afterwards; Save and Dispose must then skip both without failing. Nothing was typed,
            // so the reloaded value is still Ann.
            using (var text = At(form, page, 120, 255))
                Assert.Equal("name", form.AnnotGetFormFieldName(text));
            form.DOCExitFormFillEnvironment();
            Assert.True(form.IsNull);
            doc.Save(saved);
            doc.Dispose();
            Assert.True(page.IsDisposed);
            using (var reloaded = PdfDocument.Load(saved.ToArray()))
                Assert.Equal("Ann", reloaded.PdfForm.AnnotGetFormFieldValue(At(reloaded.PdfForm, reloaded.Pages[0], 120, 255)));
        }

        [Fact]
        public void DisposeWithFocusedFieldExitsEnvironment()
        {
            var doc = PdfDocument.Load(FormsPdf);
            var page = doc.Pages[0];
            // A field holding typed, uncommitted text still has focus when Dispose runs. Dispose
            // must exit the form environment anyway and leave PdfForm null.
            Assert.True(doc.PdfForm.OnFocus(page, 0, 120, 255));
            Type(doc.PdfForm, page, "x");
            doc.Dispose();
            Assert.True(doc.IsDisposed && page.IsDisposed);
            Assert.Null(doc.PdfForm);
        }
    }
}
