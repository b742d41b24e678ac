/*
 * Resource types numbered 1 to 3; the default value 0 has no name.
 */
namespace SysDB.Dtos
{
    public enum ResInfo_TypeEnum
    {
        发布资源 = 1,
        求资源 = 2,
        教学资源 = 3
    }

}
