/*
 * Lists the levels at which results can be grouped: channel, product or project, or None.
 */
namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public enum ResultGroupLevel
    {
        None,
        Channel,
        Product,
        Project
    }
}
