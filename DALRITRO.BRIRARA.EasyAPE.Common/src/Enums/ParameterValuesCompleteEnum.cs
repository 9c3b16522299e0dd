/*
 * Counts of supplied values, zero, one or two, numbered 0, 1 and 2.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums
{
	public enum ParameterValuesCompleteEnum 
	{ 
		NoValue = 0,
		OneValue,
		TwoValues
	};
}
