/*
 * Extension methods that turn result states into WPF brushes and colors: CalculationResultState
 * becomes a Brush for diagram blocks, and ResultStatus becomes a Color. Both throw
 * ArgumentException for values that have no case.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using System.Windows.Media;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    /// <summary>
    /// Contains Extension-Methods to the ResultStatus.
    /// </summary>
    public static class ResultStatusExtension
    {
		/// <summary>
		/// Color the block on Diagramms.
		/// </summary>
		/// <param name="resultStatus">The result status.</param>
		/// <exception cref="System.ArgumentException"></exception>
		public static Brush ToColorBlockDiagram(this CalculationResultState resultStatus)
        {
            switch (resultStatus)
            {	
                case CalculationResultState.Ok:
					// Ok parses a hex color string into a new SolidColorBrush on each call, while
					// the other states return the shared brushes from Brushes.
					return (new BrushConverter().ConvertFrom("#812161") as SolidColorBrush);
				case CalculationResultState.Warning:
					return Brushes.Orange;
				case CalculationResultState.Error:
                    return Brushes.Red;
                case CalculationResultState.Inactive:
                    return Brushes.Gray;
                default:
                    // Any value without a case, such as an integer cast to the enum, throws, and
                    // the message names the value.
                    throw new ArgumentException("Cannot resolve ResultStatus " + resultStatus +
                        " to a Brush.");
            }
        }



		/// <summary>
		/// To the color.
		/// </summary>
		/// <param name="resultStatus">The result status.</param>
		/// <exception cref="System.ArgumentException"></exception>
		public static Color ToColor(this ResultStatus resultStatus)
        {
            switch (resultStatus)
            {
                // None is drawn like Ok.
                case ResultStatus.None:
                case ResultStatus.Ok:
                    return Colors.Black;
				case ResultStatus.Warn:
					return Colors.Orange;
                case ResultStatus.Error:
                    return Colors.Red;
                default:
                    throw new ArgumentException("Cannot resolve ResultStatus " + resultStatus +
                        " to a Brush.");
            }
        }
    }
}
