/*
 * Pastes the selected cells of a source workbook into the selected sheets and ranges of a target
 * workbook. LoadFromWorkbook checks sheet counts, selection shapes and target ranges first,
 * expands target ranges that are smaller than the source, and removes blocking objects. Then, for
 * each target sheet, it copies hyperlinks, validation, column widths, column and row formats,
 * merged regions, cell formats, formulas and values, according to the requested load categories.
 * Format copying goes through CopyFormatting, whose font and style maps are shared across the
 * whole paste, so each source font or style is translated once. A CellRegionMapBase maps every
 * target offset back to a source row or column. For row selections, TargetColumnIndexHelper merges
 * several sorted column streams, built by the nested enumerators, so that only relevant columns
 * are visited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Excel;


namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// Derived classes supply their formats through the constructors. All paste logic is in the
    /// protected LoadFromWorkbook and the private static helpers it calls.
    /// </summary>
    internal abstract class ExcelWorkbookSerializationProvider : WorkbookSerializationProviderBase
    {
        #region Constructor
        /// <summary>
        /// Passes one list of format names to the base. The overload below passes separate lists
        /// for loading and for saving.
        /// </summary>
        protected ExcelWorkbookSerializationProvider(params string[] supportedFormats)
            : base(supportedFormats)
        {

        }

        /// <summary>
        /// Use this overload when the formats a provider can load differ from those it can save.
        /// </summary>
        protected ExcelWorkbookSerializationProvider(string[] supportedLoadFormats, string[] supportedSaveFormats)
            : base(supportedLoadFormats, supportedSaveFormats)
        {

        }
        #endregion

        #region Private Methods

        #region CopyFont
        /// <summary>
        /// Copies the source format's font onto the target format, using fontMap to translate each
        /// distinct source font element. On a miss, the source font proxy is applied directly, and
        /// the target element that results is recorded. On a hit, the previously recorded target
        /// font is applied.
        /// </summary>
        private static void CopyFont(Dictionary<WorkbookFontData, IWorkbookFont> fontMap,
            WorksheetCellFormatData srcFormat, WorksheetCellFormatProxy targetFormat,
            CellFormatValueChangedOptions formatOptions)
        {
            // FontInternal is a proxy whose Element holds the font data that serves as the cache
            // key.
            WorkbookFontProxy font = srcFormat.FontInternal;
            // An empty source font clears the font-apply flag instead of copying fonts.
            if (font.Element.IsEmpty)
            {
                // The AND with the complement clears only the font bit and leaves every other
                // apply flag as it was.
                targetFormat.FormatOptions &= 
                    ~WorksheetCellFormatOptions.ApplyFontFormatting;
                return;
            }

            // Stays null when the map has no entry for this source font element.
            IWorkbookFont newFont;
            // The fontMap caches the target font created for each source font, so repeated fonts
            // are resolved once.
            fontMap.TryGetValue(font.Element, out newFont);
            // newFont ?? font picks the cached target font on a hit and the source font proxy on a
            // miss. Either way, the options passed in come from CopyFormatting.
            targetFormat.FontInternal.SetFontFormatting(newFont ?? font,
                false, formatOptions);
            // The map is written only on a miss, so Dictionary.Add never meets a key that is
            // already present.
            if (newFont == null)
            {
                // The value stored is the target format's font element after the set, which lets
                // later cells with the same source font reuse it.
                fontMap.Add(font.Element, 
					targetFormat.Element.FontInternal.Element);
            }
        }
        #endregion // CopyFont

        #region CopyFormatProperties
        /// <summary>
        /// Copies each property whose bit is set in formatPropertiesToCopyForWs. The value is read
        /// from the source with GetValue and written to the target with SetValue. Theme colors are
        /// resolved only when copySourceStyleFormatting is true.
        /// </summary>
        private static void CopyFormatProperties(Workbook wbSource, 
            bool copySourceStyleFormatting,
            CellFormatValue formatPropertiesToCopyForWs, 
            WorksheetCellFormatData srcFormat,
            WorksheetCellFormatProxy targetFormat,
            CellFormatValueChangedOptions formatOptions)
        {
            // Example of the walk below: with bits 1, 2 and 8 set, prop takes the values 1, 2, 4,
            // 8 and so on, and only 1, 2 and 8 are copied. The loop ends when prop equals
            // LastStyleFormat, so that value is never copied itself.
            CellFormatValue validProperties = formatPropertiesToCopyForWs;
            // Walks single-bit flags from 1 up to LastStyleFormat, copying only the requested
            // properties.
            for (CellFormatValue prop = (CellFormatValue)1;
                prop != CellFormatValue.LastStyleFormat;
                prop = (CellFormatValue)((int)prop << 1))
            {
                // Bits that were not requested are skipped without reading the source.
                if ((validProperties & prop) != 0)
                {
                    // A null value is passed to SetValue unchanged, because the resolving step
                    // below requires a non-null value.
                    object value = srcFormat.GetValue(prop);
                    // When the source theme is used, theme colors are resolved to fixed colors so
                    // they survive in a target workbook with a different theme.
                    if (copySourceStyleFormatting && value != null &&
                        (prop & (CellFormatValue.FillPatternColor |
                        CellFormatValue.FillColor |
                        CellFormatValue.FontColor |
                        CellFormatValue.FormatOutlineBottomColor |
                        CellFormatValue.FormatOutlineTopColor |
                        CellFormatValue.FormatOutlineRightColor |
                        CellFormatValue.FormatOutlineLeftColor |
                        CellFormatValue.FillPatternBackgroundColor)) != 0)
                    {
                        // Every single-color property shares one path. FillColor is handled apart,
                        // because its value is a CellFill rather than a WorkbookColorInfo.
                        switch (prop)
                        {
                            case CellFormatValue.FormatOutlineTopColor:
                            case CellFormatValue.FormatOutlineBottomColor:
                            case CellFormatValue.FormatOutlineRightColor:
                            case CellFormatValue.FormatOutlineLeftColor:
                            case CellFormatValue.FillPatternColor:
                            case CellFormatValue.FillPatternBackgroundColor:
                            case CellFormatValue.FontColor:
                                {
                                    WorkbookColorInfo color = (WorkbookColorInfo)value;
                                    // A color with no ThemeColorType is already a fixed color and
                                    // is copied as it is.
                                    if (color.ThemeColorType != null)
                                    {
                                        // The color is resolved against the source workbook, where
                                        // its theme is defined.
                                        value = color.ToResolved(wbSource, true);
                                    }
                                }
                                break;
                            case CellFormatValue.FillColor:
                                // The fill is resolved as a whole through the source workbook by
                                // its own conversion method.
                                value = ((CellFill)value).ToResolvedColorFill(wbSource);
                                break;
                        }
                    }

                    // CopyFormatting passes ForceFormat for cell formats. For row and column
                    // formats, it passes a mask that excludes alignment and number format support.
                    targetFormat.SetValue(prop, value, false, formatOptions);
                }
            }
        }
        #endregion // CopyFormatProperties

        #region CopyFormatting
        /// <summary>
        /// Copies one source format into one target proxy in a fixed order: font, then style, then
        /// the individual properties. Explicitly requested properties are therefore written after
        /// the style has been applied. isCellFormat chooses which change options each step uses.
        /// </summary>
        private static void CopyFormatting(Workbook wbSource, Workbook wbTarget,
            bool copyFont,
            bool copyStyle,
            bool copySourceStyleFormatting,
            Dictionary<WorkbookFontData, IWorkbookFont> fontMap,
            Dictionary<WorkbookStyle, WorkbookStyle> styleMap,
            List<WorkbookStyle> originalTargetStyles,
            CellFormatValue formatPropertiesToCopyForWs,
            WorksheetCellFormatData srcFormat,
            WorksheetCellFormatProxy targetFormat,
            bool isCellFormat)
        {
            // BeforeSet/AfterSet bracket every change, so a failure in between leaves the pair
            // unbalanced.
            GenericCachedCollection<WorksheetCellFormatData> oldTargetFormats = 
                targetFormat.BeforeSet(true);

            // Font copying depends only on the Font category and does not depend on
            // copyFormatFlags.
            if (copyFont)
            {
                // Options other than None apply only to row and column formats, which exclude
                // alignment and number format support.
                CopyFont(fontMap, srcFormat, targetFormat, 
                    isCellFormat ? CellFormatValueChangedOptions.None :
                    ~(CellFormatValueChangedOptions.PropertySupportsAlignment |
                    CellFormatValueChangedOptions.PropertySupportsNumberFormat));
            }

            // styleMap and originalTargetStyles are owned by LoadFromWorkbook and live for the
            // whole paste, across every target sheet.
            if (copyStyle)
            {
                CopyStyle(wbTarget, styleMap, originalTargetStyles,
                    srcFormat, targetFormat,
                    isCellFormat ? CellFormatValueChangedOptions.None :
                    ~(CellFormatValueChangedOptions.PropertySupportsAlignment |
                    CellFormatValueChangedOptions.PropertySupportsNumberFormat));
            }

            // Cell formats use ForceFormat here, while the font and style steps use None for cell
            // formats.
            CopyFormatProperties(wbSource, copySourceStyleFormatting,
                formatPropertiesToCopyForWs, srcFormat, targetFormat, 
                isCellFormat ? CellFormatValueChangedOptions.ForceFormat :
                    ~(CellFormatValueChangedOptions.PropertySupportsAlignment |
                    CellFormatValueChangedOptions.PropertySupportsNumberFormat));

            // AfterSet receives the collection that BeforeSet returned at the start of this
            // method.
            targetFormat.AfterSet(oldTargetFormats);
        }
        #endregion // CopyFormatting

        #region CopyHyperlinks
        /// <summary>
        /// For each source region, every source hyperlink that overlaps it is clipped to the
        /// overlap. The clipped link is then recreated in every whole repeat of the source region
        /// inside each target range, at the same position relative to the region.
        /// </summary>
        private static void CopyHyperlinks(WorksheetRegionAddress[] cellRangesTarget, 
            CellRegionMapBase regionMap,
            Worksheet wsSource, Worksheet wsTarget)
        {
            // intersect hyperlinks
            if (wsSource.HasHyperlinks)
            {
                // The target workbook's reference mode is used to turn link targets into text and
                // to parse that text back on the target sheet.
                Workbook wb = wsTarget.Workbook;
                CellReferenceMode refMode = wb.CellReferenceMode;
                // With several source regions, a link that overlaps more than one of them is
                // placed once for each region it overlaps.
                foreach (WorksheetRegionAddress sourceRegion in regionMap.SourceRegions)
                {
                    foreach (WorksheetHyperlink hl in wsSource.Hyperlinks)
                    {
                        WorksheetRegionAddress hlsra = hl.SourceRegion.Address;
                        if (hlsra.IntersectsWith(sourceRegion))
                        {
                            // trim source to intersection
                            WorksheetRegionAddress originalHink = new WorksheetRegionAddress(
                                Math.Max(sourceRegion.FirstRowIndex, hlsra.FirstRowIndex),
                                Math.Min(sourceRegion.LastRowIndex, hlsra.LastRowIndex),
                                Math.Max(sourceRegion.FirstColumnIndex, hlsra.FirstColumnIndex),
                                (short)Math.Min(sourceRegion.LastColumnIndex, hlsra.LastColumnIndex));

                            // Offsets of the clipped link from the source region's top-left
                            // corner. Example: a region starting at row 4, column 2, with a link
                            // clipped to start at row 6, column 3, gives a row offset of 2 and a
                            // column offset of 1.
                            int hlsraOffsetX = originalHink.FirstColumnIndex - sourceRegion.FirstColumnIndex;
                            int hlsraOffsetY = originalHink.FirstRowIndex - sourceRegion.FirstRowIndex;
                            // The size of the clipped link, which sets the size of each copy.
                            int hlsraX = originalHink.Width;
                            int hlsraY = originalHink.Height;

                            // The size of a whole source region, used as the step between repeats.
                            int sraWidth = sourceRegion.Width;
                            int sraHeight = sourceRegion.Height;

                            // The flag is set only when a named reference, cell or region target
                            // cannot be found on the target side.
                            bool isInvalidTarget = false;
                            object targetValue = null;
                            // Target kinds are checked in a fixed order: named reference, then
                            // cell, then region, then plain address. Only the first kind that is
                            // present is used.
                            if (hl.TargetNamedReference != null)
                            {
                                // A named reference is looked up first in the target sheet's
                                // scope, then in the workbook scope. If neither finds it, the
                                // original address is kept and the link is marked invalid.
                                targetValue = wb.NamedReferences.Find(hl.TargetNamedReference.Name, wsTarget);
                                // A name is not found in the target sheet's scope, so the workbook
                                // scope is tried next.
                                if (targetValue == null)
                                {
                                    targetValue = wb.NamedReferences.Find(hl.TargetNamedReference.Name);
                                    if (targetValue == null)
                                    {
                                        targetValue = hl.TargetAddress;
                                        isInvalidTarget = true;
                                    }
                                }
                            }
                            else if (hl.TargetCell != null)
                            {
                                // The cell is written as text so it can be looked up by address on
                                // the target sheet.
                                string reference = hl.TargetCell.ToString(refMode, true);
                                try
                                {
                                    // A reference that cannot be resolved in the target sheet
                                    // throws ArgumentException; the text is kept as an invalid
                                    // target.
                                    targetValue = wsTarget.GetCell(reference, refMode);
                                }
                                catch (ArgumentException)
                                {
                                    targetValue = reference;
                                    isInvalidTarget = true;
                                }
                            }
                            else if (hl.TargetRegion != null)
                            {
                                string reference = hl.TargetRegion.ToString(refMode, true);
                                try
                                {
                                    targetValue = wsTarget.GetRegion(reference, refMode);
                                }
                                catch (ArgumentException)
                                {
                                    targetValue = reference;
                                    isInvalidTarget = true;
                                }
                            }
                            else
                            {
                                // A link with no named reference, cell or region keeps its
                                // TargetAddress and is never marked invalid.
                                targetValue = hl.TargetAddress;
                            }

                            // Every target range receives its own full set of copies.
                            foreach (WorksheetRegionAddress ra in cellRangesTarget)
                            {
                                // Width and height of this target range, used to count how many
                                // whole source regions fit.
                                int raX = ra.Width;
                                int raY = ra.Height;
                                // Integer division gives how many whole copies of the source fit.
                                // A partial copy gets no link.
                                int raHorizCount = raX / sourceRegion.Width;
                                int raVerticalCount = raY / sourceRegion.Height;
                                // Example: a 7-wide, 6-high target with a 3-wide, 2-high source
                                // region gives 2 horizontal and 3 vertical copies, so 6 links.
                                for (int i = 0; i < raHorizCount; i++)
                                {
                                    for (int k = 0; k < raVerticalCount; k++)
                                    {
                                        // Example: a target starting at row 10, with a source
                                        // height of 3, repeat k = 2 and a row offset of 1, gives
                                        // row 10 + 6 + 1 = 17.
                                        int destOffsetY = ra.FirstRowIndex + k * sraHeight + hlsraOffsetY;
                                        int destOffsetX = ra.FirstColumnIndex + i * sraWidth + hlsraOffsetX;

                                        // Each copy has the clipped link's size and keeps the
                                        // source link's display text and tooltip.
                                        WorksheetHyperlink newHl =
                                            new WorksheetHyperlink(new WorksheetRegion(wsTarget, destOffsetY, destOffsetX,
                                            destOffsetY + hlsraY - 1,
                                            destOffsetX + hlsraX - 1), targetValue, hl.DisplayText, hl.ToolTip);
                                        newHl.IsInvalidTargetLocation = isInvalidTarget;
                                        // Links are added without removing earlier ones.
                                        // LoadFromWorkbook clears the target ranges before calling
                                        // this method.
                                        wsTarget.Hyperlinks.Add(newHl);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion // CopyHyperlinks

        #region CopyStyle
        /// <summary>
        /// Applies to the target format the target-workbook style that stands for the source
        /// format's style. An uncustomized built-in style maps to the target's style of the same
        /// name. Otherwise an existing target style with the same name stem and identical
        /// formatting is reused, or a new user-defined style is added. A null source style passes
        /// null to SetStyle.
        /// </summary>
        private static void CopyStyle(Workbook wbTarget, Dictionary<WorkbookStyle, WorkbookStyle> styleMap, List<WorkbookStyle> originalTargetStyles,
            WorksheetCellFormatData srcFormat, WorksheetCellFormatProxy targetFormat,
            CellFormatValueChangedOptions formatOptions)
        {
            // Style of the source format, which may be null.
            WorkbookStyle srcStyle = srcFormat.Style;
            WorkbookStyle destStyle = null;
            // A style already in styleMap goes straight to SetStyle with its mapped style.
            if (srcStyle != null &&
                !styleMap.TryGetValue(srcStyle, out destStyle))
            {
                // An uncustomized built-in style maps to the target's style of the same name.
                if (srcStyle.IsBuiltIn &&
                    !((WorkbookBuiltInStyle)srcStyle).IsCustomized)
                {
                    // The name lookup may return null, and in that case the search below runs.
                    destStyle = wbTarget.Styles[srcStyle.Name];
                }
                
                if (destStyle == null)
                {
                    // Position right after the name stem, where a numeric suffix would start.
                    int styleNameLength = srcStyle.Name.Length;
                    // Suffixes found on same-stem target styles, collected so that a newly created
                    // style avoids them.
                    List<int> suffixNumbers = new List<int>();
                    foreach (WorkbookStyle wts in originalTargetStyles)
                    {
                        // Reuses a target style named "Name" or "Name N" that has identical
                        // formatting. Other names sharing the prefix are skipped.
                        if (wts.Name.StartsWith(srcStyle.Name,
                            StringComparison.CurrentCulture))
                        {
                            // A name exactly as long as the stem is the bare name and goes
                            // straight to the formatting check.
                            if (styleNameLength != wts.Name.Length)
                            {
                                int newSuffix;
                                // The stem must be followed by a space and a non-empty number.
                                // NumberStyles.None accepts digits only, with no sign or spaces.
                                // Example: for stem "Note", "Note 2" gives 2, while "Note2" and
                                // "Note x" are skipped.
                                if (wts.Name[styleNameLength] == ' ' &&
                                    wts.Name.Length != styleNameLength + 1 &&
                                    int.TryParse(wts.Name.Substring(styleNameLength + 1),
                                    System.Globalization.NumberStyles.None,
                                    wbTarget.CultureResolved, out newSuffix))
                                {
                                    // The suffix is recorded even if the formatting later differs,
                                    // so the new name will not clash with it.
                                    suffixNumbers.Add(newSuffix);
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            // None means no property differs, so the existing target style can
                            // stand in for the source style.
                            if (WorksheetCellFormatProxy.GetDifferences(
                                srcStyle.StyleFormatInternal,
                                wts.StyleFormatInternal) ==
                                CellFormatValue.None)
                            {
                                destStyle = wts;
                                break;
                            }
                        }
                    }
                    // No matching style was found, so a new one is created.
                    if (destStyle == null)
                    {
                        // The bare stem is used when the target has no style by that name.
                        string name = srcStyle.Name;
                        // The name is checked against the live style collection, which may include
                        // styles added earlier in this paste.
                        if (wbTarget.Styles[srcStyle.Name] != null)
                        {
                            // Picks the smallest unused suffix. Example: existing suffixes 1,2,4
                            // give "Name 3".
                            suffixNumbers.Sort();
                            int desiredSuffix = 1;
                            foreach (int existingNumSuffix in suffixNumbers)
                            {
                                if (existingNumSuffix != desiredSuffix)
                                    break;
                                ++desiredSuffix;
                            }
                            // The suffix is formatted with the target workbook's resolved culture,
                            // the same culture used to parse suffixes above.
                            name += " " + desiredSuffix.ToString(wbTarget.CultureResolved);
                        }
                        // The new style takes the source style's format.
                        destStyle = wbTarget.Styles.AddUserDefinedStyle(
                            srcStyle.StyleFormat,
                            name);
                    }
                }
                // Whatever was found or created is cached, so later formats with the same source
                // style skip the search.
                styleMap[srcStyle] = destStyle;
            }
            // Called on every path, with the mapped, found or created style.
            targetFormat.SetStyle(destStyle, false, formatOptions);
        }
        #endregion // CopyStyle

        #region CopyValidation
        /// <summary>
        /// Replaces validation in the target ranges. The existing rules there are removed, then
        /// each source rule that overlaps a source region is placed in every whole repeat of the
        /// source inside each target range. An equivalent rule already on the target is reused
        /// instead of adding a clone.
        /// </summary>
        private void CopyValidation(WorksheetRegionAddress[] cellRangesTarget,
            CellRegionMapBase regionMap, 
            Worksheet wsSource, Worksheet wsTarget)
        {
            // Target validation is cleared over the whole paste ranges first, so source rules
            // replace rather than mix with it.
            if (wsTarget.HasDataValidationRules)
            {
                // first clear anything in the target ranges.
                foreach (WorksheetRegionAddress ra in cellRangesTarget)
                {
                    // Removal covers each whole target range, including cells that no source rule
                    // will cover.
                    wsTarget.DataValidationRules.Remove(ra);
                }
            }

            // Without source rules, the method ends after the removal above, leaving the target
            // ranges with no validation.
            if (wsSource.HasDataValidationRules)
            {
                // Each entry pairs a rule with the collection of regions it applies to.
                foreach (KeyValuePair<DataValidationRule, WorksheetReferenceCollection> kvp in
                    wsSource.DataValidationRules)
                {
                    // Placements for this one rule are gathered across all source regions and
                    // target ranges, so the rule is added once with all of them.
                    WorksheetReferenceCollection targetRegions = null;
                    foreach (WorksheetRegionAddress sourceRegion in regionMap.SourceRegions)
                    {
                        // The whole collection is tested first, then each of its regions
                        // separately.
                        if (kvp.Value.IntersectsWith(sourceRegion))
                        {
                            // this validation intersects with our selection. Apply it to the new worksheet.
                            foreach (WorksheetRegionAddress ra2 in kvp.Value.Regions)
                            {
                                if (ra2.IntersectsWith(sourceRegion))
                                {
                                    if (targetRegions == null)
                                    {
                                        // The collection is created only when a first overlap is
                                        // found, so a rule with no overlap adds nothing.
                                        targetRegions = new WorksheetReferenceCollection(wsTarget);
                                    }
                                    // The overlap of this rule region with the source region,
                                    // clipped in the same way as for hyperlinks.
                                    WorksheetRegionAddress source =
                                        new WorksheetRegionAddress(
                                            Math.Max(sourceRegion.FirstRowIndex, ra2.FirstRowIndex),
                                            Math.Min(sourceRegion.LastRowIndex, ra2.LastRowIndex),
                                            Math.Max(sourceRegion.FirstColumnIndex, ra2.FirstColumnIndex),
                                            (short)Math.Min(sourceRegion.LastColumnIndex, ra2.LastColumnIndex));

                                    // Offsets of the clipped part from the source region's
                                    // top-left corner.
                                    int rangeColumnOffset = source.FirstColumnIndex - sourceRegion.FirstColumnIndex;
                                    int rangeRowOffset = source.FirstRowIndex - sourceRegion.FirstRowIndex;
                                    int rangeWidth = source.Width;
                                    int rangeHeight = source.Height;
                                    int sraWidth = sourceRegion.Width;
                                    int sraHeight = sourceRegion.Height;

                                    foreach (WorksheetRegionAddress ra3 in cellRangesTarget)
                                    {
                                        int raWidth = ra3.Width;
                                        int raHeight = ra3.Height;
                                        // Integer division drops partial repeats. Example: a
                                        // 5-wide target with a 2-wide source gives 2 copies
                                        // across.
                                        for (int i = 0, horizontalCount = raWidth / sourceRegion.Width; i < horizontalCount; ++i)
                                        {
                                            for (int k = 0, verticalCount = raHeight / sourceRegion.Height; k < verticalCount; ++k)
                                            {
                                                // Example: a target starting at row 20, with a
                                                // source height of 4, repeat k = 1 and a row offset
                                                // of 2, gives row 26.
                                                int destOffsetY = ra3.FirstRowIndex + k * sraHeight + rangeRowOffset;
                                                int destOffsetX = ra3.FirstColumnIndex + i * sraWidth + rangeColumnOffset;

                                                WorksheetRegion targetRegion = new WorksheetRegion(wsTarget, 
                                                    destOffsetY, destOffsetX,
                                                    destOffsetY + rangeHeight - 1, 
                                                    destOffsetX + rangeWidth - 1);
                                                targetRegions.Add(targetRegion);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Still null when no region of this rule overlapped any source region.
                    if (targetRegions != null)
                    {
                        DataValidationRule dvr = kvp.Key;
                        DataValidationRule existingTarget = null;
                        // An equivalent rule already on the target is reused, so the target does
                        // not end up with duplicate rules.
                        foreach (KeyValuePair<DataValidationRule, WorksheetReferenceCollection> kvp2 in
                            wsTarget.DataValidationRules)
                        {
                            // The first equivalent rule already on the target is used, and the
                            // search stops there.
                            if (kvp2.Key.IsEquivalentTo(dvr))
                            {
                                existingTarget = kvp2.Key;
                                break;
                            }
                        }

                        if (existingTarget == null)
                        {
                            // With no equivalent rule on the target, the source rule's clone is
                            // used.
                            existingTarget = dvr.Clone();
                        }
                        // The rule and all of its gathered target regions are added in one call.
                        wsTarget.DataValidationRules.Add(existingTarget, targetRegions);
                    }
                }
            }
        }
        #endregion // CopyValidation

        #region ExpandRangeForFill
        /// <summary>
        /// Returns true only when target was replaced. Example: a 2x2 source with a 4x6 target
        /// divides evenly, so the method returns false and the range is unchanged. A 4-wide, 3-high
        /// target shrinks to 2x2 even though its width divides, because it is not a single row.
        /// </summary>
        private static bool ExpandRangeForFill(int srcWidth, int srcHeight,
            ref WorksheetRegionAddress target)
        {
            // Width counts columns and height counts rows of the current target.
            int targetWidth = target.Width;
            int targetHeight = target.Height;
            // When the target does not divide evenly, it is shrunk to one source size. Exception:
            // a single row or column keeps its length along a dimension that does divide. Example:
            // a 2x2 source into a 1x6 target gives 2x6.
            if (targetWidth % srcWidth != 0 ||
                targetHeight % srcHeight != 0)
            {
                int expandHeightTo = targetHeight % srcHeight == 0 && targetWidth == 1 ? targetHeight : srcHeight;
                int expandWidthTo = targetWidth % srcWidth == 0 && targetHeight == 1 ? targetWidth : srcWidth;
                // The top-left corner stays where it was; only the last row and the last column
                // move.
                target = new WorksheetRegionAddress(
                    target.FirstRowIndex,
                    target.FirstRowIndex + expandHeightTo - 1,
                    target.FirstColumnIndex,
                    (short)(target.FirstColumnIndex + expandWidthTo - 1));

                // Callers use true to know that the target selection must be updated.
                return true;
            }
            // An evenly divisible target is kept, however many repeats it holds.
            return false;
        }
        #endregion // ExpandRangeForFill

        #region GetAllRowsInRange
        /// <summary>
        /// Lazily yields the row at every index from firstRow to lastRow inclusive, through the
        /// indexer. The sequence is empty when lastRow is less than firstRow.
        /// </summary>
        private static IEnumerable<WorksheetRow> GetAllRowsInRange(WorksheetRowCollection rows, int firstRow, int lastRow)
        {
            for (int i = firstRow; i <= lastRow; ++i)
            {
                yield return rows[i];
            }
        }
        #endregion // GetAllRowsInRange

        #endregion // Private Methods

        #region Protected Methods

        #region LoadFromWorkbook
        /// <summary>
        /// Returns false after reporting an error through context when a check fails, and true
        /// after every target sheet has been filled. Every error return happens before any blocking
        /// object is removed or any cell is written. A paste within one workbook is allowed,
        /// because source and target are compared only to decide on suspending calculations.
        /// </summary>
        protected bool LoadFromWorkbook(WorkbookDataObjectLoadContext context, 
            Workbook wbSource, bool useOleSize)
        {
            // The paste target is the workbook held by the load context.
            Workbook wbTarget = context.Workbook;
            // Calculation is suspended only on a separate source workbook. A paste within one
            // workbook leaves calculation as it is.
            if (wbSource != wbTarget)
            {
                wbSource.SuspendCalculations();
            }

            #region Gather settings/data objects
            // Without OleSize, fall back to the tab-selected sheets and their pane selection.
            if (useOleSize && wbSource.OleSize == null)
            {
                useOleSize = false;
            }

            // With OleSize, only the source's selected worksheet takes part. Otherwise every
            // tab-selected source sheet takes part.
            Worksheet[] srcSelectedWorksheets = useOleSize ?
                new Worksheet[] { wbSource.WindowOptions.SelectedWorksheet } :
                wbSource.Worksheets.Where(s => s.DisplayOptions.IsTabSelected).ToArray();

            // Sheets that receive the paste.
            Worksheet[] worksheets = SpreadsheetUtilities.GetSelectedWorksheets(wbTarget);
            // The target sheet count must be a whole multiple of the source sheet count so the
            // source sheets can be repeated evenly. Example: 2 sources fit 4 targets but not 3.
            if (worksheets.Length % srcSelectedWorksheets.Length != 0)
            {
                context.OnError(WorkbookSerializationLoadError.WorksheetCountMismatch);
                return false;
            }

            // The category bits decide every copy step below.
            WorkbookSerializationLoadCategories category = context.CategoriesToLoad;
            bool skipBlanks = context.SkipBlanks;
            // The source selection is read from the selected worksheet even when several source
            // sheets are tab-selected.
            Worksheet srcSelectedSheet = wbSource.WindowOptions.SelectedWorksheet;
            Worksheet targetSelectedSheet = wbTarget.WindowOptions.SelectedWorksheet;

            WorksheetPaneSelection srcSheetSelection;
            // OleSize supplies a single range that stands in for the pane selection.
            if (useOleSize)
            {
                srcSheetSelection = new WorksheetPaneSelection();
                // The active cell is the top-left corner of the OleSize range.
                srcSheetSelection.ActiveCell = new WorksheetCellAddress(
                    wbSource.OleSize.Value.FirstRowIndex, wbSource.OleSize.Value.FirstColumnIndex);
                // The synthetic selection is a single range at the top-left pane, taken from
                // OleSize.
                srcSheetSelection.ActiveCellRangesId = 0;                
                srcSheetSelection.Location = PaneLocation.TopLeft;
                srcSheetSelection.Ranges.Add(wbSource.OleSize.Value);
            }
            else
            {
                // Uses the selection of the active pane of the source's selected sheet.
                srcSheetSelection = srcSelectedSheet.DisplayOptions.Selection.GetSelection(
                    srcSelectedSheet.DisplayOptions.ActivePane);
            }

            // The target ranges come from the active pane of the target's selected sheet and apply
            // to every target sheet.
            WorksheetPaneSelection targetSelection = targetSelectedSheet.DisplayOptions.Selection.GetSelection(
                targetSelectedSheet.DisplayOptions.ActivePane);
            // An empty source selection leaves nothing to paste, so an error is reported.
            if (srcSheetSelection == null || srcSheetSelection.Ranges.Count == 0)
            {
                context.OnError(WorkbookSerializationLoadError.MissingSelectionInfo);
                return false;
            }

            // The ranges are copied to an array that the rest of the method indexes.
            WorksheetRegionAddress[] cellRangesSource = srcSheetSelection.Ranges.ToArray();

            bool tableOverwriteComplete = false;
            // True when TableFormatting was requested.
            bool hasTables = (category & WorkbookSerializationLoadCategories.TableFormatting) != 0;
            // Tables that are wholly inside a source range, each counted once through HashSet.Add.
            HashSet<WorksheetTable> tables = new HashSet<WorksheetTable>();
            // Set when any table is fully or partly covered, and later used to visit table spans
            // in TargetColumnIndexHelper.
            bool includedTables = false;
            // Every table of every source sheet is checked against every source range.
            foreach (Worksheet wsSource in srcSelectedWorksheets)
            {
                foreach (WorksheetTable wt in wsSource.Tables)
                {
                    foreach (WorksheetRegionAddress sourceRegion in cellRangesSource)
                    {
                        // The full address of the table, including every part of it.
                        WorksheetRegionAddress ra = wt.WholeTableAddress;
                        bool replaceTableFormatting = false;
                        // A table counts as fully copied only when a source range contains its
                        // whole address. A table that is only partly covered gets its formatting
                        // written as cell formatting.
                        if (sourceRegion.Contains(ra))
                        {
                            // the source selection contains an entire table.
                            if (tables.Add(wt))
                            {
                                if (!tableOverwriteComplete)
                                {
                                    replaceTableFormatting = true;
                                }
                            }
                        }
                        else if (hasTables && sourceRegion.IntersectsWith(ra))
                        {
                            // A partly covered table is handled only when TableFormatting is
                            // requested, through hasTables.
                            replaceTableFormatting = true;
                        }

                        if (replaceTableFormatting)
                        {
                            // Turns on visiting of source table column spans for row selections.
                            includedTables = true;
                            int startRow = Math.Max(sourceRegion.FirstRowIndex, ra.FirstRowIndex);
                            int endRow = Math.Min(sourceRegion.LastRowIndex, ra.LastRowIndex);
                            for (int i = startRow; i <= endRow; ++i)
                            {
                                WorksheetRow tableRow = wsSource.Rows[i];
                            }
                        }
                    }
                }
                // Tables cannot be pasted from more than one source worksheet at once.
                if (tables.Count > 0 && srcSelectedWorksheets.Length > 1)
                {
                    context.OnError(WorkbookSerializationLoadError.TablesWithMultipleWorksheets);
                    return false;
                }
            }
            if (!tableOverwriteComplete)
            {
                tables.Clear();
            }

            // Both flags start true and are cleared by any range that falls short. A range
            // covering the entire sheet leaves both flags true.
            bool isColumnSelection = true;
            bool isRowSelection = true;
            foreach (WorksheetRegionAddress ra in cellRangesSource)
            {
                // A range counts as a column selection only if it spans every row, and as a row
                // selection only if it spans every column; every source range must qualify.
                if (ra.FirstRowIndex > 0 || ra.LastRowIndex < wbSource.MaxRowCount - 1)
                    isColumnSelection = false;
                if (ra.FirstColumnIndex > 0 || ra.LastColumnIndex < wbSource.MaxColumnCount - 1)
                    isRowSelection = false;
            }

            // The target ranges may be replaced in place below, by stretching or by
            // ExpandRangeForFill.
            WorksheetRegionAddress[] cellRangesTarget = targetSelection.Ranges.ToArray();
            // Records whether the target selection was reshaped and therefore has to be written
            // back.
            bool rangeExpand = false;
            CellRegionMapBase sourceRegionMap;
            // Several source ranges may be pasted only into one target range.
            if (cellRangesSource.Length > 1)
            {
                if (cellRangesTarget.Length > 1)
                {
                    context.OnError(WorkbookSerializationLoadError.MultipleSourceAndTargetRanges);
                    return false;
                }
                // Several source ranges are combined into one map, whose size is used for repeats.
                sourceRegionMap = new CellRegionMapMany(cellRangesSource);
            }
            else
            {
                // A single source range maps directly.
                sourceRegionMap = new CellRegionMapSingle(cellRangesSource[0]);
                // Several target ranges with one source range are each checked and, if needed,
                // stretched in place.
                if (cellRangesTarget.Length > 1)
                {
                    // Size of the single source range, which every target range is measured
                    // against.
                    int srcWidth = cellRangesSource[0].Width;
                    int srcHeight = cellRangesSource[0].Height;

                    for (int i = 0; i < cellRangesTarget.Length; ++i)
                    {
                        WorksheetRegionAddress ra = cellRangesTarget[i];
                        int tWidth = ra.Width;
                        int tHeight = ra.Height;
                        // Each target range longer than 1 in a dimension must be a whole multiple
                        // of the source size in that dimension. Example: a 2x3 source fits a 4x9
                        // target but not a 4x8 one.
                        if (tWidth > 1 && tWidth % srcWidth != 0 ||
                            tHeight > 1 && tHeight % srcHeight != 0)
                        {
                            context.OnError(WorkbookSerializationLoadError.CellRangeMismatch);
                            return false;
                        }

                        // A target dimension of 1 is stretched to the source size. Example: a 2x3
                        // source with a 1x1 target becomes 2x3.
                        if (tWidth == 1 && srcWidth != 1 ||
                            tHeight == 1 && srcHeight != 1)
                        {
                            rangeExpand = true;
                            // Only a dimension of exactly 1 is stretched; the top-left corner
                            // stays the same.
                            cellRangesTarget[i] = new WorksheetRegionAddress(
                                cellRangesTarget[i].FirstRowIndex,
                                tHeight == 1 ? cellRangesTarget[i].FirstRowIndex + srcHeight - 1 : cellRangesTarget[i].LastRowIndex,
                                cellRangesTarget[i].FirstColumnIndex,
                                tWidth == 1 ? (short)(cellRangesTarget[i].FirstColumnIndex + srcWidth - 1) : cellRangesTarget[i].LastColumnIndex);
                        }
                    }
                }
            }

            // Whole-row or whole-column sources add a position check on every target range.
            if (isColumnSelection || isRowSelection)
            {
                foreach (WorksheetRegionAddress ra in cellRangesTarget)
                {
                    // Whole-row or whole-column sources must land at row or column 0 of the
                    // target.
                    if (isRowSelection && ra.FirstColumnIndex != 0 ||
                        isColumnSelection && ra.FirstRowIndex != 0)
                    {
                        context.OnError(WorkbookSerializationLoadError.CellRangeMismatch);
                        return false;
                    }
                }
            }

            // In this case rangeExpand is still false, because the stretch loop above runs only
            // for several target ranges.
            if (cellRangesTarget.Length == 1)
            {
                // The array element is passed by ref, so the reshaped range replaces it in the
                // array.
                rangeExpand = ExpandRangeForFill(sourceRegionMap.SourceWidth,
                    sourceRegionMap.SourceHeight, ref cellRangesTarget[0]);
            }

            // A false result returns at once, with no OnError call made here.
            if (!context.ValidateTarget(worksheets, cellRangesTarget, true))
            {
                return false;
            }

            // Stays null when no reshaping happened, and the paste then goes on.
            WorksheetRegionAddress? newSelection = null;
            if (rangeExpand)
            {
                // If the expanded selection cannot be applied, the returned non-null value is
                // treated as a merged-cell conflict and the paste stops.
                newSelection = UpdateSheetSelection(worksheets, cellRangesTarget);
            }

            if (newSelection != null)
            {
                context.OnError(WorkbookSerializationLoadError.IntersectsMergedCell);
                return false;
            }

            // One array reused for every target sheet, holding one region per target range.
            WorksheetRegion[] cachedRegions = new WorksheetRegion[cellRangesTarget.Length];
            // A set, so that a blocking object found on several sheets or ranges is removed only
            // once.
            var formatRemovalBuckets = new HashSet<IRegionBlockingValue>();
            for (int i = 0; i < worksheets.Length; ++i)
            {
                Worksheet ws = worksheets[i];
                for (int k = 0; k < cellRangesTarget.Length; ++k)
                {
                    // Regions are collected on every target sheet first, so that blocking objects
                    // can be found and removed before any cell is written.
                    cachedRegions[k] = ws.GetCachedRegion(cellRangesTarget[k]);
                }
                // Adds to the set every object that blocks one of this sheet's cached regions.
                Infragistics.Documents.Excel.Utilities.VerifyBlockedRegions(cachedRegions, formatRemovalBuckets);
            }

            // Removal happens only after every sheet has been checked.
            foreach (IRegionBlockingValue obj in formatRemovalBuckets)
            {
                obj.RemoveFromRegion();
            }
            #endregion // Gather settings/data objects

            #region Copy categories
            // Each category bit is read once into a local flag.
            bool bValues = (category & WorkbookSerializationLoadCategories.Values) != 0;
            bool bFormulas = (category & WorkbookSerializationLoadCategories.Formulas) != 0;
            // With several source ranges, formulas may be dropped because their relative
            // references would not line up.
            if (cellRangesSource.Length > 1 &&
                (category & WorkbookSerializationLoadCategories.SkipFormulasFromMultipleSourceRanges) != 0)
            {
                bFormulas = false;
            }
            // Borders are both a flag of their own and one of the format bits copied below.
            bool bBorders = (category & WorkbookSerializationLoadCategories.Borders) != 0;
            bool bFont = (category & WorkbookSerializationLoadCategories.Font) != 0;
            bool bStyle = (category & WorkbookSerializationLoadCategories.Style) != 0;
            bool bColumnWidths = (category & WorkbookSerializationLoadCategories.ColumnWidths) != 0;
            bool bRowHeights = (category & WorkbookSerializationLoadCategories.RowHeights) != 0;
            bool bTables = (category & WorkbookSerializationLoadCategories.TableFormatting) != 0;
            // Passed to CopyFormatProperties to resolve theme colors against the source.
            bool bUseSourceTheme = (category & WorkbookSerializationLoadCategories.UseSourceTheme) != 0;
            bool bMergedCells = (category & WorkbookSerializationLoadCategories.MergedCells) != 0;
            bool bHyperlinks = (category & WorkbookSerializationLoadCategories.Hyperlinks) != 0;
            bool bValidation = (category & WorkbookSerializationLoadCategories.Validation) != 0;

            // Example: a whole-column selection with IncludeColumnWidthsWithColumnSelection copies
            // widths even when ColumnWidths was not requested.
            if (!bColumnWidths && isColumnSelection &&
                (category & WorkbookSerializationLoadCategories.IncludeColumnWidthsWithColumnSelection) != 0)
            {
                bColumnWidths = true;
            }

            // The same rule for row heights with a whole-row selection.
            if (!bRowHeights && isRowSelection &&
                (category & WorkbookSerializationLoadCategories.IncludeRowHeightsWithRowSelection) != 0)
            {
                bRowHeights = true;
            }

            // Merged regions already handled on the current sheet, cleared for each target sheet.
            HashSet<WorksheetMergedCellsRegion> mcRegions = new HashSet<WorksheetMergedCellsRegion>();
            // Shared by every target sheet, so each source font is translated once for the whole
            // paste.
            Dictionary<WorkbookFontData, IWorkbookFont> fontMap =
                new Dictionary<WorkbookFontData, IWorkbookFont>();
            Dictionary<WorkbookStyle, WorkbookStyle> styleMap =
                new Dictionary<WorkbookStyle, WorkbookStyle>();
            // A snapshot of the target styles taken before pasting, so styles added during this
            // paste are never matched as existing ones.
            List<WorkbookStyle> originalTargetStyles = wbTarget.Styles.OrderBy(
                s => s.Name, StringComparer.CurrentCulture).ToList();

            // The target ranges in the form used by hyperlink removal.
            var sscRange = SpreadsheetUtilities.ToSheetCellRange(cellRangesTarget);

            // Gathers the format properties to copy, starting from no properties.
            CellFormatValue copyFormatFlags = 0;
            // Alignment also brings the outline colors.
            if ((category & WorkbookSerializationLoadCategories.Alignment) != 0)
                copyFormatFlags |= CellFormatValue.AlignmentOptions |
                    CellFormatValue.OutlineColorsOptions;
            if ((category & WorkbookSerializationLoadCategories.Fill) != 0)
                copyFormatFlags |= CellFormatValue.FillOptions;
            if ((category & WorkbookSerializationLoadCategories.Protection) != 0)
                copyFormatFlags |= CellFormatValue.ProtectionOptions;
            if ((category & WorkbookSerializationLoadCategories.NumberFormat) != 0)
                copyFormatFlags |= CellFormatValue.FormatStringIndex;
            // Border values are added only when Borders was requested.
            if (bBorders)
                copyFormatFlags |= CellFormatValue.BorderValues;

            // Each target sheet is filled completely before the next one starts.
            for (int wsIndex = 0; wsIndex < worksheets.Length; ++wsIndex)
            {
                // Target sheets cycle through the source sheets. Example: 2 source sheets and 6
                // target sheets map targets 0..5 to sources 0,1,0,1,0,1. The count check earlier
                // guarantees an exact multiple.
                Worksheet wsSource = srcSelectedWorksheets[wsIndex % srcSelectedWorksheets.Length];
                Worksheet wsTarget = worksheets[wsIndex];
                // Merge tracking starts fresh on each target sheet.
                mcRegions.Clear();

                // Saved so the finally block can restore the value after this sheet.
                bool preventImplicitOldValue = wsTarget.PreventImplicitSetCellValueChanges;
                CellFormatValue copyFormatFlagsToSheet = copyFormatFlags;
                // The locked/unlocked flag is never copied onto a protected target sheet.
                if (wsTarget.IsProtected)
                {
                    copyFormatFlagsToSheet &= ~CellFormatValue.LockedUnlocked;
                }

                // Font alone is enough to turn format copying on. Style alone is not, because
                // bStyle is not part of this test.
                bool copyFormatting = copyFormatFlagsToSheet != CellFormatValue.None ||
                    bFont;

                // Implicit value-change handling is switched off while pasting and restored in
                // finally, even if copying throws.
                try
                {
                    wsTarget.PreventImplicitSetCellValueChanges = true;
                    // Hyperlinks are handled once per sheet, for all target ranges together.
                    if (bHyperlinks)
                    {
                        bool hlRecalc;
                        // Existing hyperlinks in the target ranges are removed before the source
                        // ones are copied, so old and new links do not pile up on the same cells.
                        SpreadsheetPaneManager.RemoveHyperlinks(false, false, out hlRecalc,
                            wsTarget, sscRange);
                        // Copies use the same target ranges whose links were just removed.
                        CopyHyperlinks(cellRangesTarget, sourceRegionMap, wsSource, wsTarget);
                    }

                    // Validation is also handled once per sheet and clears the target ranges
                    // itself.
                    if (bValidation)
                    {
                        CopyValidation(cellRangesTarget, sourceRegionMap, wsSource, wsTarget);
                    }

                    // The remaining steps run once for each target range.
                    for (int selectionIndex = 0; selectionIndex < cellRangesTarget.Length;++selectionIndex)
                    {
                        // The top-left corner of the range is the origin for the offsets handed to
                        // the region map.
                        WorksheetRegionAddress targetRange = cellRangesTarget[selectionIndex];
                        int targetFirstRow = targetRange.FirstRowIndex;
                        short targetFirstColumn = targetRange.FirstColumnIndex;

                        // Target rows are reached through this collection for both ways of
                        // visiting rows.
                        WorksheetRowCollection targetRows = wsTarget.Rows;

                        if (isColumnSelection)
                        {
                            int sourceHeight = sourceRegionMap.SourceHeight;
                            // Example: a source 3 rows high pasted into 9 target rows repeats 3
                            // times. Rows are reached by index; the loop body does nothing with
                            // them.
                            int repeatCount = (targetRange.LastRowIndex - targetRange.FirstRowIndex + 1) / sourceHeight;
                            Infragistics.Range<int>[] srcRows = sourceRegionMap.SourceRows;
                            int offset = targetRange.FirstRowIndex;
                            foreach (Infragistics.Range<int> rowBlock in srcRows)
                            {
                                int first = rowBlock.Start;
                                foreach (WorksheetRow wr in wsSource.Rows.GetItemsInRange(first, rowBlock.End))
                                {
                                    int rowOffset = wr.Index - first;
                                    for (int i = 0; i < repeatCount; ++i)
                                    {
                                        int index = i * sourceHeight + offset + rowOffset;
                                        WorksheetRow repeatedRow = targetRows[index];
                                    }
                                }
                                offset += rowBlock.End - first + 1;
                            }                                
                        }
                        
                        // Widths and hidden state are copied column by column across the target
                        // range.
                        if (bColumnWidths)
                        {
                            // Cached blocks, so adjacent columns in the same block need no new
                            // lookup.
                            WorksheetColumnBlock srcColumnBlock = null;
                            WorksheetColumnBlock destColumnBlock = null;
                            for (int i = targetRange.FirstColumnIndex; i <= targetRange.LastColumnIndex; ++i)
                            {
                                // GetColumn maps a target column offset back to a source column.
                                // Repeated pastes wrap around the source width.
                                int index = sourceRegionMap.GetColumn(i - targetFirstColumn);
                                // The column block is reloaded only when the index falls outside the
                                // cached block.
                                if (srcColumnBlock == null || !srcColumnBlock.ContainsColumn((short)index))
                                {
                                    // A source column is mapped back, so the block is looked up
                                    // again when the mapped index leaves the cached block.
                                    srcColumnBlock = wsSource.GetColumnBlock((short)index);
                                }
                                // Width of the source block, before the default-width substitution
                                // below.
                                int sw = srcColumnBlock.Width;
                                // A negative width means the block uses the sheet default width,
                                // so defaults are compared as real widths.
                                if (sw < 0)
                                {
                                    sw = wsSource.DefaultColumnWidth;
                                }

                                // The target block is fetched again only once i passes its last
                                // column. Because i only grows, this check is enough.
                                if (destColumnBlock == null || i > destColumnBlock.LastColumnIndex)
                                {
                                    destColumnBlock = wsTarget.GetColumnBlock((short)i);
                                }
                                // Target width in the same units, so the two widths compare
                                // directly.
                                int dw = destColumnBlock.Width;
                                if (dw < 0)
                                {
                                    dw = wsTarget.DefaultColumnWidth;
                                }

                                // Width and hidden state are written only when they differ, which
                                // avoids creating needless column entries.
                                if (sw != dw ||
                                    srcColumnBlock.Hidden != destColumnBlock.Hidden)
                                {
                                    // Both values are written together, even when only one of them
                                    // differs.
                                    wsTarget.Columns[i].Width = sw;
                                    wsTarget.Columns[i].Hidden = srcColumnBlock.Hidden;
                                }
                            }
                        }

                        // Whole-column pastes copy the column-level format of each mapped source
                        // column onto the target column.
                        if (isColumnSelection && copyFormatting)
                        {
                            WorksheetColumnBlock srcColumnBlock = null;
                            for (int sourceColumnIndex = targetRange.FirstColumnIndex; sourceColumnIndex <= targetRange.LastColumnIndex; ++sourceColumnIndex)
                            {
                                // Maps the target column offset back to a source column, as the
                                // width step above does.
                                int srcColIndex = sourceRegionMap.GetColumn(sourceColumnIndex - targetFirstColumn);

                                if (srcColumnBlock == null || !srcColumnBlock.ContainsColumn((short)srcColIndex))
                                {
                                    srcColumnBlock = wsSource.GetColumnBlock((short)srcColIndex);
                                }

                                // The column block's format stands for the source column's format.
                                WorksheetCellFormatData srcFormat = srcColumnBlock.CellFormat;

                                // The format of the target column itself, not of its cells.
                                WorksheetCellFormatProxy targetFormat =
                                    wsTarget.Columns[sourceColumnIndex].CellFormatInternal;
                                CopyFormatting(wbSource, wbTarget,
                                    bFont, bStyle, bUseSourceTheme, 
                                    fontMap, styleMap, originalTargetStyles,
                                    copyFormatFlagsToSheet, srcFormat, targetFormat, false);
                            }
                        }

                        // For a whole-column paste, only rows that already exist are visited;
                        // otherwise every row in the range is visited, which can create rows.
                        IEnumerable<WorksheetRow> allTargetRows = 
                            isColumnSelection ?
                            targetRows.GetItemsInRange(targetRange.FirstRowIndex, targetRange.LastRowIndex) :
                            GetAllRowsInRange(targetRows, targetRange.FirstRowIndex, targetRange.LastRowIndex);

                        // A helper is built for each target range. It is told whether formats are
                        // copied and whether tables are involved.
                        TargetColumnIndexHelper targetColumnHelper =
                            new TargetColumnIndexHelper(
                                SpreadsheetUtilities.ToSheetCellRange(targetRange),
                                sourceRegionMap, copyFormatting, includedTables);

                        // Each visited target row is mapped to a source row, then its cells are
                        // handled.
                        foreach (WorksheetRow targetRow in allTargetRows)
                        {
                            int trIndex = targetRow.Index;
                            // GetRow maps the row offset from the top of the target range to a
                            // source row index.
                            int sourceRowIndex = sourceRegionMap.GetRow(trIndex - targetFirstRow);

                            // The source row reached through the indexer.
                            WorksheetRow sourceRow = wsSource.Rows[sourceRowIndex];

                            // Height and hidden state are copied as they are, without comparing
                            // them to the target.
                            if (bRowHeights)
                            {
                                targetRow.Height = sourceRow.Height;
                                targetRow.Hidden = sourceRow.Hidden;
                            }

                            // Whole-row pastes copy the row-level format before the cells are
                            // handled.
                            if (isRowSelection && copyFormatting)
                            {
                                // A row without its own format is copied as the workbook default
                                // format, which clears any existing row format on the target.
                                WorksheetCellFormatData srcFormat =
                                    (sourceRow.HasCellFormat ?
                                        sourceRow.CellFormatInternal.Element :
                                        wsSource.Workbook.CellFormats.DefaultElement);
                                WorksheetCellFormatProxy targetFormat =
                                    targetRow.CellFormatInternal;
                                CopyFormatting(wbSource, wbTarget,
                                    bFont, bStyle, bUseSourceTheme,
                                    fontMap, styleMap, originalTargetStyles,
                                    copyFormatFlagsToSheet, srcFormat, targetFormat, false);
                            }

                            
                            // For row selections, only columns that carry data or formatting are
                            // visited rather than the entire sheet width.
                            IList<Infragistics.Range<int>> columnsToUse = !isRowSelection ? targetColumnHelper.GetAllColumnsInRange() :
                                targetColumnHelper.GetTargetColumnsForSelectedRow(sourceRow, targetRow).ToList();
                            // Each range holds consecutive target columns. For non-row selections
                            // there is a single range covering the whole target width.
                            for (int x = 0; x < columnsToUse.Count; x++)
                            {
                                for (int y = columnsToUse[x].Start; y <= columnsToUse[x].End; y++)
                                {
                                    // Maps the target column offset back to a source column.
                                    int srcColumnIndex = sourceRegionMap.GetColumn(y - targetFirstColumn);

                                    // The target merged region that contains this cell, or null.
                                    WorksheetMergedCellsRegion ntmr =
                                        targetRow.GetCellAssociatedMergedCellsRegion(y);
                                    // A target cell inside a merged region is processed only for
                                    // the first cell of that region seen on this sheet, and only
                                    // if the whole merged region lies inside the target range.
                                    // Cells of a region that reaches outside the range are left
                                    // untouched.
                                    if (ntmr == null ||
                                        mcRegions.Add(ntmr) && targetRange.Contains(ntmr.Address))
                                    {
                                        // Merge handling runs before formats and values, so a
                                        // newly added merge is tracked for the cells that follow.
                                        if (bMergedCells)
                                        {
                                            // The source merged region that contains the mapped
                                            // source cell, or null.
                                            WorksheetMergedCellsRegion osmBottomRight =
                                                sourceRow.GetCellAssociatedMergedCellsRegion(srcColumnIndex);

                                            if (osmBottomRight == null)
                                            {
                                                // A single merged source cell pasted onto a target
                                                // range that is exactly one merged region keeps that
                                                // merge. In every other case, a target merge with no
                                                // matching source merge is removed.
                                                if (ntmr != null && (ntmr.Address != targetRange ||
                                                    sourceRegionMap.SourceRegions.Length != 1 ||
                                                    !sourceRegionMap.SourceRegions[0].IsSingleCell))
                                                {
                                                    // The target merge is removed entirely, including
                                                    // any of its cells outside the paste.
                                                    wsTarget.MergedCellsRegions.Remove(ntmr);
                                                }
                                            }
                                            else if (ntmr == null || ntmr.Address != targetRange ||
                                                sourceRegionMap.SourceRegions.Length != 1 ||
                                                sourceRegionMap.SourceRegions[0] != osmBottomRight.Address)
                                            {
                                                // Reached when the source cell is merged, unless the
                                                // target merge already equals the target range and
                                                // the single source region equals this source merge.
                                                // In that case the existing merge is kept.
                                                WorksheetRegionAddress sra = sourceRegionMap.GetSourceRegion(sourceRowIndex, (short)srcColumnIndex);
                                                // A source merge is reproduced only if it lies
                                                // entirely inside the source region it belongs to.
                                                if (sra.Contains(osmBottomRight.Address))
                                                {
                                                    // The original target merge, kept to compare its
                                                    // size after ntmr may be cleared.
                                                    WorksheetMergedCellsRegion existing = ntmr;
                                                    // A target merge of the same size as the source
                                                    // merge is kept as it is.
                                                    if (ntmr != null)
                                                    {
                                                        // An existing target merge of a different size is
                                                        // dropped so it can be rebuilt with the source size.
                                                        if (ntmr.Width != osmBottomRight.Width ||
                                                            ntmr.Height != osmBottomRight.Height)
                                                        {
                                                            wsTarget.MergedCellsRegions.Remove(ntmr);
                                                            ntmr = null;
                                                        }
                                                    }
                                                    // Null either when there was no target merge or when
                                                    // it was just removed.
                                                    if (ntmr == null)
                                                    {
                                                        // Intersecting target merges are cleared only when
                                                        // there was no merge before or the new one is
                                                        // larger; a smaller merge fits inside the one just
                                                        // removed. The mcRegions set is passed along, so
                                                        // regions already handled are tracked during the
                                                        // removal.
                                                        if (existing == null ||
                                                            osmBottomRight.Width > existing.Width ||
                                                            osmBottomRight.Height > existing.Height)
                                                        {
                                                            // The cleared area starts at the current target cell
                                                            // and has the size of the source merge.
                                                            wsTarget.RemoveIntersectingMergedCellRegions(
                                                               new WorksheetRegionAddress(trIndex,
                                                               trIndex + osmBottomRight.Height - 1,
                                                               (short)y,
                                                               (short)(y + osmBottomRight.Width - 1)), mcRegions);
                                                        }

                                                        // The new merge is anchored at the current target
                                                        // cell.
                                                        ntmr = wsTarget.MergedCellsRegions.Add(
                                                            trIndex, y,
                                                            trIndex + osmBottomRight.Height - 1,
                                                            y + osmBottomRight.Width - 1);
                                                        // Recording the merge makes the later cells of the
                                                        // region fail mcRegions.Add, so formats, formulas
                                                        // and values are skipped for them on this sheet.
                                                        mcRegions.Add(ntmr);
                                                    }
                                                }
                                                else
                                                {
                                                    // the source merged region is only partially selected.
                                                    continue;
                                                }
                                            }
                                        }

                                        // Cell-level formats are copied once for each visited
                                        // target cell.
                                        if (copyFormatting)
                                        {
                                            // Starts from the TableFormatting category and may be
                                            // turned off for this cell below.
                                            bool applyTableFormatting = bTables;
                                            // Table formatting is taken from the source table
                                            // style unless the whole table is being copied as a
                                            // table. The tables set is cleared earlier whenever
                                            // tableOverwriteComplete is false, which is always the
                                            // case here, so this branch is never taken.
                                            if (applyTableFormatting && tables.Count > 0)
                                            {
                                                WorksheetTable outerTable = wsSource.GetCellAssociatedTableInternal(sourceRowIndex, (short)srcColumnIndex);
                                                if (outerTable != null)
                                                {
                                                    if (tables.Contains(outerTable))
                                                    {
                                                        applyTableFormatting = false;
                                                    }
                                                }
                                            }

                                            // The source cell's own format element, read without
                                            // changing the source.
                                            WorksheetCellFormatData srcFormat =
                                                wsSource.GetCellFormatElementReadOnly(sourceRow, (short)srcColumnIndex);
                                            if (applyTableFormatting)
                                            {
                                                // When the table supplies no cell format, the plain
                                                // cell format is kept.
                                                srcFormat = wsSource.GetTableCellFormatElementReadOnly(
                                                    srcFormat, sourceRowIndex, (short)srcColumnIndex) ?? srcFormat;
                                            }

                                            // The proxy for the target cell's format, through its
                                            // row.
                                            WorksheetCellFormatProxy tgtFormat = targetRow.GetCellFormatInternal((short)y);

                                            // true selects the cell-format options, including
                                            // ForceFormat for the property step.
                                            CopyFormatting(wbSource, wbTarget,
                                                bFont, bStyle, bUseSourceTheme,
                                                fontMap, styleMap, originalTargetStyles,
                                                copyFormatFlagsToSheet, srcFormat, tgtFormat, true);
                                        }

                                        // Values are requested by category, but a formula below
                                        // can override that for this cell.
                                        bool useValues = bValues;
                                        if (bFormulas)
                                        {
                                            // Null when the source cell has no formula, and then
                                            // the value path decides.
                                            Formula srcFormula = sourceRow.GetCellFormula(srcColumnIndex);
                                            if (srcFormula != null)
                                            {
                                                // A cell with a formula is pasted as that formula,
                                                // not as its value, even when values are also
                                                // requested.
                                                useValues = false;
                                                // Array formulas cover a spill range and are handled
                                                // apart from single-cell formulas.
                                                if (srcFormula.Type == FormulaType.ArrayFormula)
                                                {
                                                    ArrayFormula af = (ArrayFormula)srcFormula;

                                                    // The source region that contains the mapped cell,
                                                    // which limits how much of the spill range is
                                                    // pasted.
                                                    WorksheetRegionAddress range = sourceRegionMap.GetSourceRegion(
                                                        sourceRowIndex, (short)srcColumnIndex);

                                                    // The whole spill range of the array formula on the
                                                    // source sheet.
                                                    WorksheetRegionAddress spillRange = af.CellRange.Address;

                                                    // An array formula is written once, from the first
                                                    // source cell of its spill range that lies inside
                                                    // the selected source region; later cells of the
                                                    // same spill range are skipped so the formula is not
                                                    // applied again over its own output.
                                                    if (sourceRowIndex != Math.Max(range.FirstRowIndex, spillRange.FirstRowIndex) ||
                                                        srcColumnIndex != Math.Max(range.FirstColumnIndex, spillRange.FirstColumnIndex))
                                                    {
                                                        continue;
                                                    } 
                                                    
                                                    // The clone, not the source formula, is changed and
                                                    // applied.
                                                    Formula newFormula = af.Clone();
                                                    // Update the references within the array formula. We'll offset by the distance of 
                                                    // the target from the source spill start. If there are multiple targets they should
                                                    // all have an equal offset.
                                                    newFormula.OffsetReferences(wbTarget, sourceRow, (short)srcColumnIndex, new System.Windows.Point(y - spillRange.FirstColumnIndex, targetRow.Index - spillRange.FirstRowIndex));

                                                    // The area of the spill range is all based on what fits within the target region
                                                    // from the source.
                                                    WorksheetRegion spillTarget = wsTarget.GetCachedRegion(trIndex, y,
                                                        trIndex + (Math.Min(range.LastRowIndex, spillRange.LastRowIndex) - sourceRowIndex),
                                                        y + (Math.Min(range.LastColumnIndex, spillRange.LastColumnIndex) - srcColumnIndex));
                                                    // Example: a source region of rows 0 to 9 and
                                                    // columns 0 to 9, a spill range of rows 2 to 5 and
                                                    // columns 1 to 3, and the source cell (2,1) pasted
                                                    // at (12,4) give a spill target of rows 12 to 15 and
                                                    // columns 4 to 6.
                                                    newFormula.ApplyTo(spillTarget);
                                                }
                                                else
                                                {
                                                    // The clone, not the source formula, is changed and
                                                    // applied.
                                                    Formula clonedFormula = srcFormula.Clone();
                                                    // Shared formulas are converted to non-shared before
                                                    // the references are offset, so the pasted copy
                                                    // stands alone in the target workbook.
                                                    if (clonedFormula.IsSharedFormula)
                                                    {
                                                        clonedFormula.ConvertToNonShared(wbTarget);
                                                    }
                                                    // References move by the distance from the source
                                                    // cell to the target cell. Example: source C5 pasted
                                                    // to E9 gives an offset of 2 columns and 4 rows.
                                                    clonedFormula.OffsetReferences(wbTarget,
                                                        sourceRow, (short)srcColumnIndex,
                                                        new System.Windows.Point(y - srcColumnIndex,
                                                            trIndex - sourceRowIndex));
                                                    // The formula is applied to the single target cell.
                                                    clonedFormula.ApplyTo(targetRow, (short)y);
                                                }
                                            }
                                        }

                                        // False when values were not requested or when the source
                                        // cell had a formula that was pasted.
                                        if (useValues)
                                        {
                                            // The raw value of the mapped source cell, which may
                                            // be null.
                                            object val = sourceRow.GetCellValue(srcColumnIndex);
                                            // With skip-blanks set, a null source value leaves the
                                            // existing target value in place.
                                            if (!skipBlanks || val != null)
                                            {
                                                if (val is FormattedString)
                                                {
                                                    // A formatted string is rebuilt on a clone of its
                                                    // element for the target workbook, so the pasted
                                                    // value does not share its string element with the
                                                    // source workbook.
                                                    val = new FormattedString(wbTarget, ((FormattedString)val).Element.Clone(wbTarget) as StringElement);
                                                }
                                                // Null values reach this point only when skip-blanks
                                                // is off.
                                                targetRow.SetCellValue(y, val);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    wsTarget.PreventImplicitSetCellValueChanges = preventImplicitOldValue;
                }
            }
            #endregion // Copy categories
            // Reached only after every target sheet has been processed.
            return true;
        }
        #endregion // LoadFromWorkbook

        #endregion // Protected Methods

        #region SourceRowColumnIndexEnumerator
        /// <summary>
        /// Yields target column indexes of source cells that hold data, repeated across the target
        /// width. Each repeat is shifted by the source width.
        /// </summary>
        private class SourceRowColumnIndexEnumerator : IEnumerator<int>
        {
            #region Member Vars

            /// <summary>
            /// The source row whose data cells are listed.
            /// </summary>
            private readonly WorksheetRow _sourceRow;
            /// <summary>
            /// Supplies the source column blocks and the source width used as the repeat step.
            /// </summary>
            private readonly CellRegionMapBase _sourceRegionMap;
            /// <summary>
            /// Number of whole source-width repeats across the target.
            /// </summary>
            private readonly int _repeatCount;
            /// <summary>
            /// The current repeat, from 0 up to _repeatCount.
            /// </summary>
            private int _indexOfRepeat;
            /// <summary>
            /// Index into SourceColumns of the block currently being read.
            /// </summary>
            private int _sourceColumnRangeIndex;
            /// <summary>
            /// Lists the data cells of the source row inside the current block.
            /// </summary>
            IEnumerator<CellDataContext> _cellEnumerator;
            /// <summary>
            /// Value of the last successful MoveNext.
            /// </summary>
            private int _currentIndex;
            /// <summary>
            /// Total width of the blocks already passed in the current repeat.
            /// </summary>
            private int _sourceOffset;
            /// <summary>
            /// Target column where the first repeat starts.
            /// </summary>
            private int _targetStartOffset;

            #endregion // Member Vars

            #region Constructor
            /// <summary>
            /// The constructor primes the cell enumerator for the first block of the first repeat
            /// through Reset. Callers must still call MoveNext before reading Current.
            /// </summary>
            internal SourceRowColumnIndexEnumerator(WorksheetRow sourceRow,
                CellRegionMapBase sourceRegionMap,
                int targetStartOffset,
                int repeatCount)
            {
                _sourceRow = sourceRow;
                _sourceRegionMap = sourceRegionMap;
                _repeatCount = repeatCount;
                _targetStartOffset = targetStartOffset;
                this.Reset();
            }
            #endregion // Constructor

            #region IEnumerator<int> Members

            #region Current
            /// <summary>
            /// Valid only after MoveNext has returned true.
            /// </summary>
            public int Current
            {
                get { return _currentIndex; }
            }
            #endregion // Current

            #region Dispose
            /// <summary>
            /// Releases only the reference to the cell enumerator.
            /// </summary>
            public void Dispose()
            {
                _cellEnumerator = null;
            }
            #endregion // Dispose

            #endregion // IEnumerator<int> Members

            #region IEnumerator Members

            #region Current
            object System.Collections.IEnumerator.Current
            {
                get { return this.Current; }
            }
            #endregion // Current

            #region MoveNext
            /// <summary>
            /// Example: source blocks [5-7] and [10-11] with a SourceWidth of 5, a target start of
            /// 20 and 2 repeats, and data at columns 6 and 10, yield 21, 23, 26 and 28 in that
            /// order.
            /// </summary>
            public bool MoveNext()
            {
                if (_indexOfRepeat < _repeatCount)
                {
                    if (_cellEnumerator.MoveNext())
                    {
                        // Target index is start + repeat*sourceWidth + offset of this source block
                        // + column within the block.
                        _currentIndex = _targetStartOffset +
                            _indexOfRepeat * _sourceRegionMap.SourceWidth +
                            _sourceOffset + 
                            (_cellEnumerator.Current.ColumnIndex - _sourceRegionMap.SourceColumns[_sourceColumnRangeIndex].Start);
                        return true;
                    }
                    // Adds the width of the block just finished, so the next block's columns
                    // continue after it in the target.
                    _sourceOffset += _sourceRegionMap.SourceColumns[_sourceColumnRangeIndex].End - _sourceRegionMap.SourceColumns[_sourceColumnRangeIndex].Start + 1;
                    _sourceColumnRangeIndex++;
                    // After the last block, the walk starts over at the first block of the next
                    // repeat.
                    if (_sourceColumnRangeIndex >= _sourceRegionMap.SourceColumns.Length)
                    {
                        _sourceOffset = 0;
                        _sourceColumnRangeIndex = 0;
                        _indexOfRepeat++;
                    }
                    // Starts the cell enumerator for the block now selected, even when every
                    // repeat is used up.
                    InitCellEnumerator();
                    // Moves on to the next source column block or repeat, then tries again.
                    return this.MoveNext();
                }
                // Once every repeat is used up, every later call also returns false.
                return false;
            }

            /// <summary>
            /// Lists only cells with data inside the current block's column span of the source row.
            /// </summary>
            private void InitCellEnumerator()
            {
                _cellEnumerator = _sourceRow.GetCellsWithData(_sourceRegionMap.SourceColumns[_sourceColumnRangeIndex].Start,
                    _sourceRegionMap.SourceColumns[_sourceColumnRangeIndex].End).GetEnumerator();
            }
            #endregion // MoveNext

            #region Reset
            /// <summary>
            /// Resets the repeat and block indexes and restarts the cell enumerator for the first
            /// block.
            /// </summary>
            public void Reset()
            {
                _indexOfRepeat = 0;
                _sourceColumnRangeIndex = 0;
                InitCellEnumerator();
            }
            #endregion // Reset

            #endregion // IEnumerator Members
        }
        #endregion // SourceRowColumnIndexEnumerator

        #region RepeatingColumnBlockEnumerator
        /// <summary>
        /// Yields the source sheet's non-default column blocks, shifted by the maximum column count
        /// for each repeat.
        /// </summary>
        private class RepeatingColumnBlockEnumerator : IEnumerator<Infragistics.Range<int>>
        {
            #region Member Vars

            /// <summary>
            /// Every column block of the worksheet. Default-formatted blocks are filtered out while
            /// enumerating.
            /// </summary>
            private readonly List<WorksheetColumnBlock> _blocks;
            /// <summary>
            /// Number of times the block list is walked.
            /// </summary>
            private readonly int _repeatCount;
            /// <summary>
            /// Shift added for each repeat, taken from the sheet's column limit rather than a
            /// selection size.
            /// </summary>
            private readonly int _sourceWidth;
            /// <summary>
            /// The filtered walk for the current repeat.
            /// </summary>
            private IEnumerator<WorksheetColumnBlock> _enumerator;

            /// <summary>
            /// The current repeat; it multiplies the shift in Current.
            /// </summary>
            private int _indexOfRepeat;

            #endregion // Member Vars

            #region Constructor
            /// <summary>
            /// LoadFromWorkbook's helper uses a repeat count of 1 for target blocks and the
            /// target-width repeat count for source blocks.
            /// </summary>
            internal RepeatingColumnBlockEnumerator(Worksheet worksheet, int repeatCount)
            {
                _blocks = worksheet.ColumnBlocks;
                _repeatCount = repeatCount;
                // Each repeat shifts by the sheet's full column count. Example: with a MaxCount of
                // M, block [2-4] appears as [2-4] on repeat 0 and as [M+2 to M+4] on repeat 1.
                _sourceWidth = worksheet.Columns.MaxCount;
                this.Reset();
            }
            #endregion // Constructor

            #region IEnumerator<Infragistics.Range<int>> Members

            #region Current
            /// <summary>
            /// Built fresh on each read from the current block and the current repeat's offset.
            /// </summary>
            public Infragistics.Range<int> Current
            {
                get
                {
                    int offset = _indexOfRepeat * _sourceWidth;
                    return new Infragistics.Range<int>(_enumerator.Current.FirstColumnIndex + offset,
                        _enumerator.Current.LastColumnIndex + offset);
                }
            }
            #endregion // Current

            #region Dispose
            /// <summary>
            /// Holds nothing that needs releasing.
            /// </summary>
            public void Dispose()
            {
                
            }
            #endregion // Dispose

            #endregion // IEnumerator<Infragistics.Range<int>> Members

            #region IEnumerator Members

            #region Current
            object System.Collections.IEnumerator.Current
            {
                get { return this.Current; }
            }
            #endregion // Current

            #region MoveNext
            /// <summary>
            /// Moves through the filtered blocks, then through each later repeat. It returns false
            /// once every repeat has been walked.
            /// </summary>
            public bool MoveNext()
            {
                if (_indexOfRepeat < _repeatCount)
                {
                    if (_enumerator.MoveNext())
                    {
                        return true;
                    }

                    // The repeat count grows only after the current walk is exhausted.
                    _indexOfRepeat++;
                    if (_indexOfRepeat < _repeatCount)
                    {
                        // The filter is applied again for each repeat, so each repeat sees the
                        // same blocks.
                        _enumerator = 
                            _blocks.Where(b => !b.CellFormat.EqualsInternal(b.CellFormat.Workbook.CellFormats.DefaultElement)).GetEnumerator();
                        return this.MoveNext();
                    }
                }
                return false;
            }
            #endregion // MoveNext

            #region Reset
            public void Reset()
            {
                _indexOfRepeat = 0;
                // Keeps only blocks whose format is not equal to the workbook's default cell
                // format.
                _enumerator = _blocks.Where(b => 
                    !b.CellFormat.EqualsInternal(b.CellFormat.Workbook.CellFormats.DefaultElement)).GetEnumerator();
            }
            #endregion // Reset

            #endregion // IEnumerator Members
        }
        #endregion // RepeatingColumnBlockEnumerator

        #region RepeatingBlockEnumerator
        /// <summary>
        /// Repeats a fixed list of ranges, shifting each repeat by sourceWidth.
        /// </summary>
        private class RepeatingBlockEnumerator : IEnumerator<Infragistics.Range<int>>
        {
            #region Member Vars

            /// <summary>
            /// Fixed ranges, walked once per repeat.
            /// </summary>
            private readonly List<Infragistics.Range<int>> _blocks;
            private readonly int _repeatCount;
            private readonly int _sourceWidth;
            private IEnumerator<Infragistics.Range<int>> _enumerator;

            private int _indexOfRepeat;

            #endregion // Member Vars

            #region Constructor
            /// <summary>
            /// blocks must be sorted by start for the merge in TargetColumnIndexHelper;
            /// CreateSourceTableBlocks sorts them before passing them in.
            /// </summary>
            internal RepeatingBlockEnumerator(List<Infragistics.Range<int>> blocks, int sourceWidth, int repeatCount)
            {
                _blocks = blocks;
                _repeatCount = repeatCount;
                _sourceWidth = sourceWidth;
                this.Reset();
            }
            #endregion // Constructor

            #region IEnumerator<Infragistics.Range<int>> Members

            #region Current
            /// <summary>
            /// Example: blocks [3-5] with a sourceWidth of 10 and 2 repeats give [3-5] and then
            /// [13-15].
            /// </summary>
            public Infragistics.Range<int> Current
            {
                get
                {
                    int offset = _indexOfRepeat * _sourceWidth;
                    return new Infragistics.Range<int>(_enumerator.Current.Start + offset, _enumerator.Current.End + offset);
                }
            }
            #endregion // Current

            #region Dispose
            public void Dispose()
            {

            }
            #endregion // Dispose

            #endregion // IEnumerator<Infragistics.Range<int>> Members

            #region IEnumerator Members

            #region Current
            object System.Collections.IEnumerator.Current
            {
                get { return this.Current; }
            }
            #endregion // Current

            #region MoveNext
            /// <summary>
            /// The same pattern as RepeatingColumnBlockEnumerator, over a fixed list with no
            /// filter.
            /// </summary>
            public bool MoveNext()
            {
                if (_indexOfRepeat < _repeatCount)
                {
                    if (_enumerator.MoveNext())
                    {
                        return true;
                    }

                    // The repeat count grows only after the list has been walked to its end.
                    _indexOfRepeat++;
                    if (_indexOfRepeat < _repeatCount)
                    {
                        // A new list enumerator for the next repeat.
                        _enumerator =
                            _blocks.GetEnumerator();
                        return this.MoveNext();
                    }
                }
                return false;
            }
            #endregion // MoveNext

            #region Reset
            public void Reset()
            {
                _indexOfRepeat = 0;
                _enumerator = _blocks.GetEnumerator();
            }
            #endregion // Reset

            #endregion // IEnumerator Members
        }
        #endregion // RepeatingBlockEnumerator

        #region TargetColumnIndexHelper
        /// <summary>
        /// Works out which target columns in a row need visiting: data cells, formatted column
        /// blocks and source table spans.
        /// </summary>
        private class TargetColumnIndexHelper
        {
            /// <summary>
            /// The target range whose columns are chosen.
            /// </summary>
            private readonly SpreadsheetCellRange _targetRange;
            private readonly CellRegionMapBase _sourceRegionMap;
            /// <summary>
            /// A single range covering the whole target width.
            /// </summary>
            private readonly Infragistics.Range<int>[] _targetRangeBlock;
            private readonly bool _considerColumnBlockFormatting;
            private readonly bool _considerSourceTableFormatting;

            /// <summary>
            /// considerColumnBlockFormatting adds formatted column blocks to the merge.
            /// considerSourceTableFormatting adds table spans of the source row.
            /// </summary>
            internal TargetColumnIndexHelper(SpreadsheetCellRange targetRange, CellRegionMapBase sourceRegionMap, bool considerColumnBlockFormatting, bool considerSourceTableFormatting)
            {
                _targetRange = targetRange;
                _sourceRegionMap = sourceRegionMap;
                _considerColumnBlockFormatting = considerColumnBlockFormatting;
                _considerSourceTableFormatting = considerSourceTableFormatting;
                // Built once and returned as it is by GetAllColumnsInRange.
                _targetRangeBlock = new Infragistics.Range<int>[]{ new Infragistics.Range<int>(targetRange.FirstColumn, targetRange.LastColumn)};
            }

            /// <summary>
            /// Returns the column spans of every source-sheet table whose rows include sourceRow,
            /// in source column numbers.
            /// </summary>
            internal List<Infragistics.Range<int>> CreateSourceTableBlocks(WorksheetRow sourceRow)
            {
                var tables = sourceRow.Worksheet.Tables;

                List<Infragistics.Range<int>> ranges = new List<Infragistics.Range<int>>();

                int rowIndex = sourceRow.Index;
                // Tables are listed in collection order and sorted below.
                for (int i = 0; i < tables.Count; i++)
                {
                    var rowData = tables[i].WholeTableAddress;
                    // A table is included only when the source row lies between its first and last
                    // row, inclusive.
                    if (rowData.FirstRowIndex <= rowIndex && rowData.LastRowIndex >= rowIndex)
                        ranges.Add(new Infragistics.Range<int>(rowData.FirstColumnIndex, rowData.LastColumnIndex));
                }

                // Table spans are sorted by start because the merge walk expects them in ascending
                // order.
                if (ranges.Count > 1)
                    ranges.Sort(Infragistics.Range<int>.StartComparer);

                // An empty list when no table spans this row.
                return ranges;
            }

            /// <summary>
            /// Used when the paste is not a row selection: every column of the target range is
            /// visited.
            /// </summary>
            internal IList<Infragistics.Range<int>> GetAllColumnsInRange()
            {
                return _targetRangeBlock;
            }

            /// <summary>
            /// Turns the ascending column indexes from the merge into ranges of consecutive
            /// columns. No range is yielded when there are no indexes.
            /// </summary>
            internal IEnumerable<Infragistics.Range<int>> GetTargetColumnsForSelectedRow(WorksheetRow sourceRow, 
                WorksheetRow targetRow)
            {
                // Joins consecutive column indexes into ranges. Example: 3,4,5,8 gives [3-5] and
                // [8-8].
                int? start = null;
                int? last = null;
                foreach (var index in this.GetTargetColumnsForSelectedRowImpl(sourceRow, targetRow))
                {
                    // The first index opens a range.
                    if (start == null)
                    {
                        start = last = index;
                        continue;
                    }

                    // int? arithmetic is safe here, because last is set as soon as start is.
                    if (index == last + 1)
                    {
                        last = index;
                        continue;
                    }

                    // A gap closes the open range, and the new index opens the next one.
                    yield return new Infragistics.Range<int>(start.Value, last.Value);
                    start = last = index;
                }

                // Yields the last open range, if any.
                if (start != null)
                    yield return new Infragistics.Range<int>(start.Value, last.Value);
            }

            /// <summary>
            /// Merges the target columns of source data cells, target data cells, formatted column
            /// blocks and table spans into one ascending, duplicate-free stream.
            /// </summary>
            private IEnumerable<int> GetTargetColumnsForSelectedRowImpl(WorksheetRow sourceRow,
                WorksheetRow targetRow)
            {
                // Starting at -1 lets column 0 be the first value yielded.
                int current = -1;
                // Number of whole repeats of the source width across the target.
                int width = _targetRange.Width / _sourceRegionMap.SourceWidth;
                // Source data cells mapped onto target columns across every whole repeat.
                SourceRowColumnIndexEnumerator sourceRepeatingEnumerator = new SourceRowColumnIndexEnumerator(
                    sourceRow, _sourceRegionMap, _targetRange.FirstColumn, width);

                // find any cells in the source.
                if (!sourceRepeatingEnumerator.MoveNext())
                    sourceRepeatingEnumerator = null;

                // find any cells in the target.
                IEnumerator<CellDataContext> targetCellsEnumerator =
                    targetRow.GetCellsWithData(_targetRange.FirstColumn, _targetRange.LastColumn).GetEnumerator();

                // An enumerator is set to null once it is empty or exhausted, and the merge then
                // ignores it.
                if (!targetCellsEnumerator.MoveNext())
                    targetCellsEnumerator = null;

                IEnumerator<Infragistics.Range<int>> repeatingBlockEnumerator = null;
                IEnumerator<Infragistics.Range<int>> repeatingTargetBlocksEnumerator = null;
                // Formatted column blocks take part only when formats are copied.
                if (_considerColumnBlockFormatting)
                {
                    // find any blocks in the target row.
                    repeatingTargetBlocksEnumerator = new RepeatingColumnBlockEnumerator(targetRow.Worksheet, 1);

                    if (!repeatingTargetBlocksEnumerator.MoveNext())
                        repeatingTargetBlocksEnumerator = null;
                    
                    // find any blocks in the source row.
                    repeatingBlockEnumerator = new RepeatingColumnBlockEnumerator(sourceRow.Worksheet, width);

                    if (!repeatingBlockEnumerator.MoveNext())
                        repeatingBlockEnumerator = null;
                }

                // Table spans take part only when LoadFromWorkbook found covered tables.
                IEnumerator<Infragistics.Range<int>> repeatingSourceTableBlockEnumerator = null;
                if (_considerSourceTableFormatting)
                {
                    // find any blocks in the source row.
                    repeatingSourceTableBlockEnumerator = new RepeatingBlockEnumerator(
                        this.CreateSourceTableBlocks(sourceRow), _sourceRegionMap.SourceWidth, width);

                    if (!repeatingSourceTableBlockEnumerator.MoveNext())
                        repeatingSourceTableBlockEnumerator = null;
                }

                // A k-way merge that on each step yields the smallest column greater than current
                // among all sources.
                int next;
                // Each pass yields one column, or ends when no source has a column beyond current.
                while (true)
                {
                    // int.MaxValue means that no candidate has been found yet in this pass.
                    next = int.MaxValue;

                    // Skips source columns at or before current, so duplicates are dropped.
                    while (sourceRepeatingEnumerator != null)
                    {
                        if (sourceRepeatingEnumerator.Current > current)
                        {
                            next = sourceRepeatingEnumerator.Current;
                            break;
                        }
                        if (!sourceRepeatingEnumerator.MoveNext())
                            sourceRepeatingEnumerator = null;
                    }

                    // The target cells compete with the source candidate, and the smaller column
                    // wins.
                    while (targetCellsEnumerator != null)
                    {
                        if (targetCellsEnumerator.Current.ColumnIndex > current)
                        {
                            if (targetCellsEnumerator.Current.ColumnIndex < next)
                            {
                                next = targetCellsEnumerator.Current.ColumnIndex;
                            }
                            break;
                        }

                        if (!targetCellsEnumerator.MoveNext())
                        {
                            targetCellsEnumerator = null;
                        }
                    }

                    // Block enumerators can lower next further, for example to current + 1 inside
                    // a block.
                    if (_considerColumnBlockFormatting)
                    {
                        ProcessColumnBlockEnumerator(current, ref repeatingTargetBlocksEnumerator, ref next);
                        ProcessColumnBlockEnumerator(current, ref repeatingBlockEnumerator, ref next);
                    }

                    if (_considerSourceTableFormatting)
                    {
                        ProcessColumnBlockEnumerator(current, ref repeatingSourceTableBlockEnumerator, ref next);
                    }

                    // Example: source data at 4 and 9, target data at 6 and a formatted block
                    // [7-8] yield 4, 6, 7, 8 and 9. These become the ranges [4-4] and [6-9].
                    if (next != int.MaxValue)
                    {
                        current = next;
                        yield return current;
                    }
                    else
                    {
                        yield break;
                    }
                }
            }

            /// <summary>
            /// Lowers next when a block holds a column between current and next, and discards
            /// blocks that end at or before current.
            /// </summary>
            private static void ProcessColumnBlockEnumerator(int current, ref IEnumerator<Infragistics.Range<int>> columnsEnumerator, ref int next)
            {
                while (columnsEnumerator != null)
                {
                    // Inside a block every column is yielded, so the next column is simply
                    // current+1.
                    if (columnsEnumerator.Current.ContainsInclusive((short)(current + 1)))
                    {
                        next = current + 1;
                        break;
                    }

                    // A block starting after next cannot lower it, so the block is kept for later
                    // passes.
                    if (columnsEnumerator.Current.Start > next)
                    {
                        break; // we're looking at a future region.
                    }

                    // A block containing next leaves next unchanged, and the block is kept.
                    if (columnsEnumerator.Current.ContainsInclusive(next))
                    {
                        break;
                    }

                    // A block that starts before next and ends after current moves next to its
                    // first unvisited column.
                    if (columnsEnumerator.Current.Start < next && columnsEnumerator.Current.End > current)
                    {
                        next = Math.Max(current + 1, columnsEnumerator.Current.Start);
                        break;
                    }
                    // A block that lies wholly at or before current is passed over.
                    if (!columnsEnumerator.MoveNext())
                        columnsEnumerator = null;
                }
            }
        }
        #endregion // TargetColumnIndexHelper
    }
}
