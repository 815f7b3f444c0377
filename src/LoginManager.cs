/*
 * Grants a daily login bonus of coins and keeps both the coin total and the next eligible time in
 * SaveDataCtrl. The singleton's constructor loads both values. LoginBounus compares the stored
 * time with TimeManager's current time and, when the bonus is due, moves that time forward, adds a
 * random coin amount and saves.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class LoginManager
{
    private const int MIN_BONUS_COIN = 1;
    private const int MAX_BONUS_COIN = 3;

    private const string SAVE_NEXT_TIME = "SAVE_NEXT_TIME";
    private const string SAVE_COIN = "SAVE_COIN";

    private static LoginManager instance;

    private ObscuredInt loginCoin;
    private DateTime nextTime;

    private LoginManager() {
        // With no saved value, the next time defaults to midnight of the date GetAddTime(-1, 0, 0,
        // 0) gives, which is already past, so the first check pays out.
        var dt = TimeManager.Ins.GetAddTime(-1, 0, 0, 0);
        this.nextTime = SaveDataCtrl.GetDateTime(SAVE_NEXT_TIME, new DateTime(dt.Year, dt.Month, dt.Day));
        this.LoginCoin = SaveDataCtrl.GetInt(SAVE_COIN, 0);
    }

    /// <summary>
    /// ログインコイン
    /// </summary>
    public ObscuredInt LoginCoin
    {
        get
        {
            return this.loginCoin;
        }
        // Every assignment, including the += in LoginBounus, is written to save data at once.
        set
        {
            this.loginCoin = value;
            SaveDataCtrl.SetInt(SAVE_COIN, this.loginCoin);
        }

    }

    public static LoginManager Ins
    {
        get
        {
            if (instance == null) instance = new LoginManager();
            return instance;
        }
    }

    public void DestroyIns()
    {
        instance = null;
    }

    /// <summary>
    /// ボーナスを取得できるかチェック
    /// </summary>
    /// <param name="coin">もらえたときに加算させるコイン数</param>
    /// <returns>true:コインを取得した  false:まだコインを取得していない</returns>
    public bool LoginBounus(out int coin)
    {
        coin = 0;
        var ret = false;
        // Eligible once Now reaches nextTime. nextTime is then reset to midnight of the date
        // GetAddTime(1, 0, 0, 0) returns, since the time of day is dropped, so the bonus reopens
        // when that date begins and not a full interval after the claim.
        if (this.nextTime <= TimeManager.Ins.Now)
        {
            ret = true;
            var dt = TimeManager.Ins.GetAddTime(1, 0, 0, 0);
            this.nextTime = new DateTime(dt.Year, dt.Month, dt.Day);
            // The amount is drawn by RndCtrl between MIN_BONUS_COIN and MAX_BONUS_COIN and added
            // to the stored total. The caller receives the same amount through coin.
            coin += RndCtrl.GetValue(MIN_BONUS_COIN, MAX_BONUS_COIN);
            this.LoginCoin += coin;
            Save();
        }
        return ret;
    }

    private void Save()
    {
        SaveDataCtrl.SetDateTime(SAVE_NEXT_TIME, this.nextTime);
        SaveDataCtrl.SetInt(SAVE_COIN, this.LoginCoin);
    }
}
