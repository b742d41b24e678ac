/*
 * Registration code roles: Normal is 0, AllowRemote is 1, and CY22 is 3.
 */
namespace SysDB.Dtos
{
    public enum SystemRegCode_RoleEnum
    {
        Normal,
        AllowRemote,
        CY22 = 3,
    }
}
