/*
 * Pairs a user name with the id, name and description of a calculation mode.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class CalculationModeSigningUserDTO
    {
        public string Name { get; set; }
        public string CalculationModeId { get; set; }
        public string CalculationModeName { get; set; }
        public string CalculationModeDescription { get; set; }
    }
}
