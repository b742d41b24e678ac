/*
 * Payment order states, from None (0) through waiting and failed to succeeded.
 */
namespace SysDB.Dtos
{
    public enum PayOrder_StatusEnum
    {
        None = 0,
        WaitToPay = 1,
        Fail = 2,
        Successed = 3,
    }
}
