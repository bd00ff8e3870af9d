/*
 * Converts between a DateTime and seconds since the 1970 epoch, and both directions measure from
 * that epoch converted to local time.
 */
using System;

namespace Project_habSock3t.Components
{
    class UnixTimestamp
    {
        public static double FromDateTime(DateTime _DateTime)
        {
            TimeSpan SinceEpoch = _DateTime - new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            return SinceEpoch.TotalSeconds;
        }

        public static DateTime ToDateTime(double Timestamp)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime().AddSeconds(Timestamp);
        }
    }
}
