/*
 * Reads and writes font formatting for the text selection of the cell being edited, mapping WPF
 * text properties to workbook font values and back. GetCurrentFontInfo fills a font info from the
 * selection's first character and falls back to the editor's own values where the range reports no
 * single value. Setters either apply a dependency property directly to the selection or pass an
 * action over formatted text runs to the edit manager's document change. Heights move between
 * twips and logical pixels and are scaled by 0.66 for superscript and subscript text. When no
 * editor is active, reads reset the info and writes do nothing.
 */
using System;
using Infragistics.Controls.Grids.Primitives;
using Infragistics.Documents.Excel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;

namespace Infragistics.Controls.Grids.Core
{
    internal class WpfEditModeWorkbookFont : EditModeWorkbookFont<SpreadsheetCellEditorBase>
    {
        /// <summary>
        /// Turns workbook color infos into brushes; the property setter replaces null with this
        /// same default, so the factory is never null.
        /// </summary>
        private IWorkbookBrushFactory _brushFactory = WorkbookBrushFactory.ColorInfoSolidColorBrush;
        /// <summary>
        /// A frozen, empty collection used as the fallback when the range reports no single text
        /// decorations value; because it is frozen, the shared static instance cannot be modified.
        /// </summary>
        private static readonly TextDecorationCollection EmptyDecorations;

        static WpfEditModeWorkbookFont()
        {
            var collection = new TextDecorationCollection();
            collection.Freeze();
            EmptyDecorations = collection;
        }

        internal WpfEditModeWorkbookFont(WpfSpreadsheetCellEditManager cellEditManager)
            : base(cellEditManager)
        {
        }

        protected override void GetCurrentFontInfo(EditModeWorkbookFontInfo fontInfo)
        {
            SpreadsheetCellEditorBase editor;
            if (!this.CellEditManager.TryGetEditor(out editor))
            {
                fontInfo.Reset();
                return;
            }

            TextSelection selection = editor.Selection;
            TextPointer start = selection.Start;
            TextPointer end = selection.End;
            // A non-empty selection is narrowed to one character, so the reported formatting
            // belongs to a single position instead of a mixed range.
            if (start != end)
            {
                // A negative offset means End lies before Start, so the two are swapped and the
                // character is taken at the earlier position.
                if (start.GetOffsetToPosition(end) < 0)
                {
                    start = end;
                    end = selection.Start;
                }

                end = start.GetPositionAtOffset(1, LogicalDirection.Forward);
            }

            TextRange range = new TextRange(start, end);

            // Only exactly Bold gives True; any other weight gives False and never a default
            // value.
            fontInfo.Bold = GetPropertyValue(range, TextElement.FontWeightProperty, editor.FontWeight) == FontWeights.Bold
                ? ExcelDefaultableBoolean.True
                : ExcelDefaultableBoolean.False;

            fontInfo.Italic = GetPropertyValue(range, TextElement.FontStyleProperty, editor.FontStyle) == FontStyles.Italic
                ? ExcelDefaultableBoolean.True
                : ExcelDefaultableBoolean.False;

            fontInfo.Name = SpreadsheetUtilities.GetFontName(GetPropertyValue(range, TextElement.FontFamilyProperty, editor.FontFamily));

            // Baseline alignment decides between superscript and subscript, with Baseline as the
            // fallback when the range has no single value.
            FontSuperscriptSubscriptStyle ssStyle = SpreadsheetUtilities.GetSuperscriptSubscript(GetPropertyValue(range, Inline.BaselineAlignmentProperty, BaselineAlignment.Baseline));
            fontInfo.SuperscriptSubscriptStyle = ssStyle;

            bool? strikeThrough;
            FontUnderlineStyle? underlineStyle;

            SpreadsheetUtilities.GetTextDecorationInfo(GetPropertyValue(range, Inline.TextDecorationsProperty, EmptyDecorations), out strikeThrough, out underlineStyle);
            // Font size is read raw instead of through GetPropertyValue, so any result that is not
            // a double falls back to the editor's font size.
            var fontSize = range.GetPropertyValue(TextElement.FontSizeProperty);
            fontInfo.Strikeout = strikeThrough == true ? ExcelDefaultableBoolean.True : ExcelDefaultableBoolean.False;
            fontInfo.UnderlineStyle = underlineStyle.HasValue ? underlineStyle.Value : FontUnderlineStyle.None;
            // The style passed here is the one just computed, so a superscript or subscript size
            // is scaled back up to its full height in twips.
            fontInfo.Height = this.GetTwipsFontHeight(fontSize is double ? (double)fontSize : editor.FontSize, fontInfo.SuperscriptSubscriptStyle);

            var foreground = this.GetPropertyValue(range, TextElement.ForegroundProperty, editor.Foreground);
            // Only a solid brush has a single color; any other brush is reported as Automatic.
            if (foreground is SolidColorBrush)
            {
                fontInfo.ColorInfo = new WorkbookColorInfo(((SolidColorBrush)foreground).Color);
            }
            else
            {
                fontInfo.ColorInfo = WorkbookColorInfo.Automatic;
            }
        }

        protected override void SetBold(bool value)
        {
            this.SetSimpleProperty(TextElement.FontWeightProperty, value ? FontWeights.Bold : FontWeights.Normal);
        }

        protected override void SetColorInfo(WorkbookColorInfo value)
        {
            this.SetSimpleProperty(TextElement.ForegroundProperty, this.GetBrush(value));
        }

        public override void SetFontFormatting(IWorkbookFont source)
        {
            SpreadsheetCellEditorBase edit;
            if (!this.CellEditManager.TryGetEditor(out edit))
            {
                return;
            }

            // Every setting is applied to each run within one document change. The height goes
            // through AdjustFontHeight using the run's existing superscript or subscript value,
            // before that value is overwritten below.
            this.CellEditManager.ChangeEditorDocument(edit, igRun =>
            {
                igRun.TextSettings.Font = source.Name;
                igRun.TextSettings.Foreground = SpreadsheetUtilities.ToColorInfo(this.GetBrush(source.ColorInfo));

                double pixelHeight = SpreadsheetUtilities.ConvertTwipsToLogicalPixels(source.Height);
                igRun.TextSettings.Height = WpfSpreadsheetCellEditManager.AdjustFontHeight(pixelHeight, igRun.TextSettings.SuperSubScript, source.SuperscriptSubscriptStyle);
                igRun.TextSettings.StrikeThrough = Utilities.ToBoolean(source.Strikeout);
                igRun.TextSettings.Italic = source.Italic == ExcelDefaultableBoolean.True;
                igRun.TextSettings.SuperSubScript = source.SuperscriptSubscriptStyle;
                igRun.TextSettings.UnderlineStyle = source.UnderlineStyle;
                igRun.TextSettings.Bold = source.Bold == ExcelDefaultableBoolean.True;
            });
        }

        protected override void SetHeight(int value)
        {
            double pixelHeight = SpreadsheetUtilities.ConvertTwipsToLogicalPixels(value);
            // Superscript and subscript runs get 0.66 of the height, which matches the division in
            // GetTwipsFontHeight; for example, 20 px becomes 13.2 px and reads back as 20 px.
            this.SetComplexProperty(igRun =>
            {
                if (igRun.TextSettings.SuperSubScript == FontSuperscriptSubscriptStyle.Superscript ||
                    igRun.TextSettings.SuperSubScript == FontSuperscriptSubscriptStyle.Subscript)
                {
                    igRun.TextSettings.Height = pixelHeight * 0.66;
                }
                else
                {
                    igRun.TextSettings.Height = pixelHeight;
                }
            });
        }

        protected override void SetItalic(bool value)
        {
            this.SetSimpleProperty(TextElement.FontStyleProperty, value ? FontStyles.Italic : FontStyles.Normal);
        }

        protected override void SetName(string value)
        {
            this.SetSimpleProperty(TextElement.FontFamilyProperty, this.GetFontFamily(value));
        }

        protected override void SetStrikeout(bool value)
        {
            this.SetComplexProperty(igRun => igRun.TextSettings.StrikeThrough = value);
        }

        protected override void SetSuperscriptSubscriptStyle(FontSuperscriptSubscriptStyle value)
        {
            this.SetComplexProperty(igRun => igRun.TextSettings.SuperSubScript = value);
        }

        protected override void SetUnderlineStyle(FontUnderlineStyle value)
        {
            this.SetComplexProperty(igRun => igRun.TextSettings.UnderlineStyle = value);
        }

        internal IWorkbookBrushFactory BrushFactory
        {
            get { return _brushFactory; }
            set 
            { 
                _brushFactory = value == null ?
                    WorkbookBrushFactory.ColorInfoSolidColorBrush :
                    value;
            }
        }

        protected WpfSpreadsheetCellEditManager CellEditManager
        {
            // Recovers the specific manager type passed to the constructor, which gives access to
            // editor lookup and document changes.
            get { return (WpfSpreadsheetCellEditManager)base.CellEditManager; }
        }

        private Brush GetBrush(WorkbookColorInfo colorInfo)
        {
            // The current factory is read on each call, so replacing BrushFactory affects every
            // later color write.
            return _brushFactory.CreateBrush(this.CellEditManager.Spreadsheet.Workbook, colorInfo);
        }

        private FontFamily GetFontFamily(string name)
        {
            // A null name falls back to DefaultFontName.
            return SpreadsheetUtilities.GetFontFamily(name ?? DefaultFontName);
        }

        private T GetPropertyValue<T>(TextRange range, DependencyProperty property, T fallback)
        {
            object value = range.GetPropertyValue(property);
            // TextRange reports UnsetValue when a property is not uniform across the range, and
            // the fallback covers that case.
            if (value == DependencyProperty.UnsetValue)
            {
                return fallback;
            }

            return (T)value;
        }

        /// <summary>
        /// Undoes the 0.66 superscript and subscript scaling before converting, so 13.2 px becomes
        /// 20 px and the stored height is the full font size.
        /// </summary>
        private int GetTwipsFontHeight(double pixelHeight, FontSuperscriptSubscriptStyle style)
        {
            if (style == FontSuperscriptSubscriptStyle.Subscript ||
                style == FontSuperscriptSubscriptStyle.Superscript)
            {
                pixelHeight = pixelHeight / 0.66;
            }

            return SpreadsheetUtilities.ConvertLogicalPixelsToTwips(pixelHeight);
        }

        /// <summary>
        /// Run-level settings go through the edit manager's document change instead of the
        /// selection, and nothing happens when no editor is active.
        /// </summary>
        private void SetComplexProperty(Action<IGFormattedTextRun> action)
        {
            SpreadsheetCellEditorBase edit;
            if (!this.CellEditManager.TryGetEditor(out edit))
            {
                return;
            }

            this.CellEditManager.ChangeEditorDocument(edit, action);
        }

        /// <summary>
        /// Applies a WPF dependency property directly to the editor's current selection, and is
        /// skipped when no editor is active.
        /// </summary>
        private void SetSimpleProperty(DependencyProperty property, object value)
        {
            SpreadsheetCellEditorBase editor;
            if (!this.CellEditManager.TryGetEditor(out editor))
            {
                return;
            }

            editor.Selection.ApplyPropertyValue(property, value);
        }
    }
}
