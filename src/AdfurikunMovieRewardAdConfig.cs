/// <summary>
/// 動画リワード広告の設定
/// </summary>
[System.Serializable]
public class AdfurikunMovieRewardAdConfig
{
    /// <summary>
    /// Per-platform app IDs; Serializable so Unity can show and store them in the inspector.
    /// </summary>
    public string iPhoneAppID;
    public string androidAppID;
}
