/*
 * User roles with the same numbering as SystemRegCode_RoleEnum: 0, 1 and 3.
 */
namespace SysDB.Dtos
{
    public enum UserInfo_RoleEnum
    {
        Normal,
        AllowRemote,
        CY22 = 3,
    }

}
