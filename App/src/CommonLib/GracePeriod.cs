/*
 * Returns a fixed count of 15 as the grace period length.
 */
namespace CommonLib
{
    //# 宽限期天数
    public static class GracePeriod
    {
        public static int GetDays()
        {
            return 15;
        }
    }
}
