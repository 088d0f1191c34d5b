/*
 * Returns the current UTC time as whole seconds since the Unix epoch.
 */
using System;

namespace CommonLib
{
    //# 当前时间（Unix秒）
    public static class UnixClock
    {
        public static long GetSeconds()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
