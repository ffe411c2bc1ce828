using System;

public class DatesClass
{
    public enum DateInterval
    {
        Month
    }

    /// <summary>
    /// The number of interval boundaries between the two dates, as Visual Basic's DateDiff counts them.
    /// </summary>
    public static long DateDiff(DateInterval interval, DateTime dtFrom, DateTime dtTo)
    {
        return Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, dtFrom, dtTo);
    }
}
