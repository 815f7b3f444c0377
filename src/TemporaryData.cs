/*
 * Holds static per-session values: two flags, a latest-version string defaulting to "---", and the
 * running app version, read on each access.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class TemporaryData
{
    public static string LatestGameVersion = "---";
    public static bool IsEpilogue = false;
    public static ObscuredBool IsSpeedMax = false;

    public static string NowGameVersion
    {
        get
        {
            return UnityEngine.Application.version;
        }
    }

    public TemporaryData()
    {
    }
}
