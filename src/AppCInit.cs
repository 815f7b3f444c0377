using System.Runtime.CompilerServices;
using UnityEngine;

public class AppCInit : MonoBehaviour
{
    //-----物件-----

    /// <summary>
    /// AppC SDK初期化成功
    /// </summary>
    public bool SucceedAppCInit { get; private set; }

    //-----公共-----

    /// <summary>
    /// Appc設定終了
    /// </summary>
    /// <param name="succeeded">初期化成功か</param>
    public void FinishedSetupAppC(bool succeeded)
    {
        this.SucceedAppCInit = succeeded;
    }

    /// <summary>
    /// 開始時
    /// </summary>
    private void Start()
    {
        // Start resets the flag, so a result reported before Start runs is overwritten to false.
        this.SucceedAppCInit = false;
    }
}
