/*
 * Replaces built-in UltraWinGrid resource strings with German texts, one key at a time, through
 * the grid library's static Customizer. The single static method takes no input and keeps no
 * state, and each call writes the same key and text pairs, so repeating it is harmless. Because
 * the customizer is static, the texts apply process-wide rather than to one particular grid
 * control.
 */
using Infragistics.Win.UltraWinGrid.Resources;

namespace DALDAREL.Gui.Infragistic.Common
{
    /// <summary>
    /// Only the static method is ever used; an instance adds nothing.
    /// </summary>
    public class Localization
    {
        /// <summary>
        /// Translate and localize the strings for the UI.
        /// </summary>
        public static void LocalizeControlStrings()
        {
            #region Localization
            // Tooltip texts for the clear-filter buttons on the row selector and in each filter
            // cell.
            Customizer.SetCustomizedString("FilterClearButtonToolTip_RowSelector", "Klicken Sie hier um alle Filter zu entfernen.");
            // The {0} placeholder is kept so the grid's formatted value can still be inserted into
            // the tooltip.
            Customizer.SetCustomizedString("FilterClearButtonToolTip_FilterCell", "Klicken Sie hier um den Filter für {0} zu entfernen.");

            // Special entries in the row filter dropdown: all, blanks, non-blanks and custom.
            Customizer.SetCustomizedString("RowFilterDropDownAllItem", "(Alle)");
            Customizer.SetCustomizedString("RowFilterDropDownBlanksItem", "(Leer)");
            Customizer.SetCustomizedString("RowFilterDropDownNonBlanksItem", "(Nicht leer)");
            Customizer.SetCustomizedString("RowFilterDropDownCustomItem", "(Benutzer)");

            // Operator names shown in the filter dropdown; the Match entry offers
            // regular-expression matching.
            Customizer.SetCustomizedString("RowFilterDropDownEquals", "Gleich");
            Customizer.SetCustomizedString("RowFilterDropDownGreaterThan", "Größer als");
            Customizer.SetCustomizedString("RowFilterDropDownGreaterThanOrEqualTo", "Größer oder Gleich");
            Customizer.SetCustomizedString("RowFilterDropDownLessThan", "Kleiner als");
            Customizer.SetCustomizedString("RowFilterDropDownLessThanOrEqualTo", "Kleiner oder Gleich");
            Customizer.SetCustomizedString("RowFilterDropDownLike", "Ähnlich wie");
            Customizer.SetCustomizedString("RowFilterDropDownMatch", "Passt zu Regular Expression");
            Customizer.SetCustomizedString("RowFilterDropDownNotEquals", "Nicht Gleich");
            // Captions for the filter operator list: comparison operators use symbols such as =
            // and >=, while text operators keep German words.
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_Contains", "Enthält");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_DoesNotContain", "Enthält nicht");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_DoesNotEndWith", "Endet nicht mit");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_DoesNotMatch", "Passt nicht zu");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_DoesNotStartWith", "Beginnt nicht mit");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_EndsWith", "Endet mit");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_Equals", "=");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_GreaterThan", ">");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_GreaterThanOrEqualTo", ">=");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_LessThan", "<");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_LessThanOrEqualTo", "<=");
            // Uses the same wording as RowFilterDropDownLike above, so both places read alike.
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_Like", "Ähnlich wie");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_Match", "Passt zu");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_NotEquals", "!=");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_NotLike", "Nicht ähnlich wie");
            Customizer.SetCustomizedString("RowFilterDropDown_Operator_StartsWith", "Beginnt mit");

            // Prompt shown in the empty group-by box.
            Customizer.SetCustomizedString("GroupByBoxDefaultPrompt", "Ziehen Sie eine Überschrift hier her, um danach zu gruppieren ...");

            // Captions for the date buckets used when rows are grouped Outlook style by date.
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_BeyondNextMonth", "Nach nächstem Monat");
            // {0:dddd} is a .NET date format, so this bucket shows the full weekday name in the
            // current culture instead of fixed text; for example a Monday date under a German
            // culture reads Montag.
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_DayOfWeekFormatString", "{0:dddd}");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_EarlierThisMonth", "Früher in diesem Monat");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_LastMonth", "Letzten Monat");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_LastWeek", "Letzte Woche");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_LaterThisMonth", "Später in diesem Monat");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_NextMonth", "Nächsten Monat");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_NextWeek", "Nächste Wochen");
            // Caption for the group of rows that have no date.
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_None", "Kein Datum");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_Older", "Älter");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_ThreeWeeksAgo", "Vor drei Wochen");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_ThreeWeeksAway", "In drei Wochen");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_Today", "Heute");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_TwoWeeksAgo", "Vor zwei Wochen");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_TwoWeeksAway", "In zwei Wochen");
            Customizer.SetCustomizedString("Outlook_GroupByMode_Description_Yesterday", "Gestern");
            #endregion
        }
    }
}
