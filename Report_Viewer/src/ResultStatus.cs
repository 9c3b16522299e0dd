/*
 * Ranks a result as Ok, Warn or Error, with None for no status.
 */
namespace Report_Viewer.Calculation
{
    public enum ResultStatus
    {
        None,
        Ok,
        Warn,
        Error
    }
}
