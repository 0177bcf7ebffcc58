using System;

using ZalraRia.Utility;

namespace ZalraRia.Utility
{
    /// <summary>
    /// 날짜 데이터를 다루기 위한 집합.
    /// </summary>
    public class DateTimeUtility
    {
        /// <summary>
        /// 각 달의 마지막 날짜를 계산.
        /// </summary>
        /// <param name="date">날짜 데이터</param>
        /// <returns>마지막 날짜</returns>
        public static string GetLastDateDay(DateTime date)
        {
            // Goes to the 1st of the next month and back one day, so months of 28 to 31 days and
            // leap years come out right; the day is returned as two digits, e.g. "29".
            DateTime conveteDayOfFirst = DateTime.Parse(date.ToString("yyyy-MM-01"));
            DateTime lastday = conveteDayOfFirst.AddMonths(1);          //다음달로 만든다
            lastday = lastday.AddDays(-1);                              //일을 하루빼면 이번달 마지막 일자가 나온다
            return lastday.ToString("dd");
        }
    }
}
