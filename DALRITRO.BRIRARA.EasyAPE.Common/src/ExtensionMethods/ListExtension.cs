/*
 * Joins a list of strings with newline separators and returns an empty string for a null or empty
 * list.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods
{
    public static class ListExtension
    {
        public static string ListToMultilineString(this List<string> blockDiagramResult)
        {
            if (blockDiagramResult == null || !blockDiagramResult.Any())
                return string.Empty;

            var result = string.Empty;
            foreach (var element in blockDiagramResult)
            {
                result += element + "\n";
            }
            // Removes the newline added after the last element, so a list holding a and b gives a,
            // newline, b. A null element adds only its newline.
            return result.Remove(result.Length - 1);            
        }
    }
}
