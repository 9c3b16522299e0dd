/*
 * Summarises a project for listing: its name, the customer name as plain text instead of customer
 * details, the module, the check-out state and the users involved.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcProjectOverviewDTO
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public string CustomerName { get; set; }

        public string Module { get; set; }

        public bool IsCheckedOut { get; set; }

        public UserDTO CheckOutUser { get; set; }

        public UserDTO Owner { get; set; }

        public UserDTO Creator { get; set; }
    }
}
