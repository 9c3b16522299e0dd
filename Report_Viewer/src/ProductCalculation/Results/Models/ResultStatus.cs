/*
 * Ranks a result as Ok, Warn or Error, with None for no status.
 */
namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public enum ResultStatus
    {
        None,
        Ok,
        Warn,
        Error
    }
}
