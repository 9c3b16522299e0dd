using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.Interfaces
{
    /// <summary>
    /// Rights data of the user of the current user context, as the authorization services read it.
    /// </summary>
    public interface IRightsQueryService
    {
        UserDTO GetUser_OF_UserContext();
        bool IsAdministrator();
        List<string> GetRightsSystemKeys();
        List<RightCacheDTO> GetRightsOfCurrentUser();
        List<RightCacheDTO> GetUserRoleRights(string projectId);
    }
}
