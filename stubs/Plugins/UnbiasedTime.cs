// Stand-in for the UnbiasedTime plug-in (not the plug-in itself): the device's local time. Offset is
// how far the device's clock is set ahead (the host's and tests' way of letting hours pass).
using System;

public class UnbiasedTime
{
    static readonly UnbiasedTime instance = new UnbiasedTime();

    public static UnbiasedTime Instance { get { return instance; } }

    public TimeSpan Offset { get; set; }

    public DateTime Now() { return DateTime.Now + Offset; }
}
