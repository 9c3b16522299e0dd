/*
 * Extension methods that project a calculation project DTO into two smaller DTOs: one for a
 * project overview and one for project settings.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    public static class DtoMappings
    {
        /// <summary>
        /// Maps the project to project overview.
        /// </summary>
        /// <param name="project">The project.</param>
        public static CalcProjectOverviewDTO MapProject(this CalcProjectDTO project)
        {
            // CustomerName is read through project.Customer, so a project with a null Customer
            // throws here. IsCheckedOut is set to false whatever the source holds.
            return new CalcProjectOverviewDTO
            {
                Name = project.Name,
                Id = project.Id,
                CustomerName = project.Customer.Name,
                Module = project.Module,
                IsCheckedOut = false
            };
        }

        /// <summary>
        /// Maps to settings.
        /// </summary>
        /// <param name="s">The project.</param>
        public static CalcProjectSettingsDTO MapToSettings(this CalcProjectDTO s)
        {
            // Only the operating ranges and the global variable values are carried into the
            // settings DTO.
            return new CalcProjectSettingsDTO()
            {
                OperatingRanges = s.OperatingRanges,
                GlobalVariableValues = s.GlobalVariableValues
            };
        }

       
    }
}
