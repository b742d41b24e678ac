/*
 * User effect types numbered 1 to 4; the default value 0 has no name.
 */
namespace SysDB.Dtos
{
    public enum UserEffect_TypeEnum
    {
        Project = 1,
        Track = 2,
        Vst = 3,
        AdminSetting = 4,
    }
}
