/*
 * Units of time, from milliseconds up to years, for date intervals.
 */
namespace ZalraRia
{
    public enum DateIntervals
    {
        Millisecond,
        Second,
        Minute,
        Hour,
        Day,
        Week,
        Month,
        Quarter,
        Year
    }
}
