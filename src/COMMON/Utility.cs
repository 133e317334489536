/*
 * Converts DateTime values to and from the long Ticks count kept in the database, returns the
 * current local time, and prepares text for SQL single-quoted literals by swapping each straight
 * quote for a typographic ’.
 */
using System;

namespace PersonalTasks.COMMON
{
    /// <summary>
    /// 工具方法
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// 时间转为数据库中保存的长整数（Ticks），未指定的时间为0
        /// </summary>
        public static long convertDateToLong(DateTime Time)
        {
            return Time.Ticks;
        }

        /// <summary>
        /// 数据库中的长整数转为时间，0为未指定的时间
        /// </summary>
        public static DateTime convertLongToDate(long Time)
        {
            return new DateTime(Time);
        }

        /// <summary>
        /// 当前时间
        /// </summary>
        public static DateTime now()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// 清理放入SQL单引号之间的文本：单引号换为’，不再结束字符串
        /// </summary>
        public static string cleanString(string Str)
        {
            if (Str == null)
            {
                return null;
            }
            // Null passes through unchanged; a value such as it's comes back as it’s.
            return Str.Replace("'", "’");
        }
    }
}
