/*
 * Current local time formatted three ways; each property reads the clock anew, so two reads can
 * differ.
 */
using System;

namespace DXFCK.Util
{
    /// <summary>
    /// 現在時刻の文字列
    /// </summary>
    public static class TimeStamp
    {
        /// <summary>"HH:mm:ss"</summary>
        public static string hhmmss
        {
            get { return DateTime.Now.ToString("HH:mm:ss"); }
        }

        /// <summary>"HH:mm:ss ddd yy/MM/dd"</summary>
        public static string hhmmss_week_YYMMDD
        {
            // ddd gives the weekday abbreviation of the current culture, so this text follows the
            // system language.
            get { return DateTime.Now.ToString("HH:mm:ss ddd yy/MM/dd"); }
        }

        /// <summary>"yyyy/MM/dd HH:mm:ss"</summary>
        public static string yyyyMMdd_hhmmss
        {
            get { return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"); }
        }
    }
}
