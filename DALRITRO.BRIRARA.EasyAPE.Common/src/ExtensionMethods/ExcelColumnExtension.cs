/*
 * Turns a 1-based column number into spreadsheet column letters by repeated division by 26, with
 * digits running from 1 to 26.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods
{
    public static class ExcelColumnExtension
    {
        public static string GetExcelColumnName(this int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = string.Empty;
            while (dividend > 0)
            {
                // Subtracting 1 first makes a remainder of 26 map to Z. For 28: modulo 1 gives B,
                // then (28-1)/26 = 1 gives A, so the result is AB. Zero or a negative number
                // returns an empty string.
                var modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }
    }
}
