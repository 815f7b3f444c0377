using UnityEngine;

public class FadeAnim : MonoBehaviour
{
    //-----变量-----

    /// <summary>アニメーター</summary>
    private Animator anim;

    //-----系统-----

    /// <summary>
    /// 開始時
    /// </summary>
    void Start()
    {
        // anim is set only in Start; SetTrigger needs Start to have run first.
        this.anim = this.GetComponent<Animator>();
    }

    //-----公共-----

    /// <summary>
    /// トリガーを設定
    /// </summary>
    /// <param name="t">トリガー</param>
    public void SetTrigger(Trigger t)
    {
        // Enum names are passed as strings, so they must match the Animator trigger parameter
        // names exactly.
        this.anim.SetTrigger(t.ToString());
    }

    //-----结构/类-----

    /// <summary>
    /// トリガーの種類
    /// </summary>
    public enum Trigger
    {
        FadeIn,
        FadeOut,
    }
}
