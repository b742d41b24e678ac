/*
 * Admin user roles numbered 1, 2 and 4, each a distinct power of two.
 */
namespace SysDB.Dtos
{
    public enum AdminUser_RoleEnum
    {
        超级管理员 = 1,
        普通员工 = 2,
        大客户 = 4,
    }

}
