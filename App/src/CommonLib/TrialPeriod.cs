/*
 * Returns the constant 7 as the trial period length.
 */
namespace CommonLib
{
    //# 试用期天数
    public static class TrialPeriod
    {
        public static int GetDays()
        {
            return 7;
        }
    }
}
