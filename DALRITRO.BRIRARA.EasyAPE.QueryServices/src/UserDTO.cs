/*
 * Holds a user's Id, Name and Username as settable strings, with no checks.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class UserDTO
    {
        public string Id { get; set; }
        public String Name { get; set; }
        public string Username { get; set; }
    }
}
