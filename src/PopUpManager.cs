/*
 * Shows a conversation in a pop-up window. Each call instantiates a PopUpWindow prefab under
 * Canvas/Window, loads the talk list into its TalkCtrl and lets the window's button step through
 * the lines. When TalkCtrl.Next reports no further line, the window is destroyed and the optional
 * callback runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class PopUpManager
{
    private static PopUpManager instance;
    private Transform parent;
    private TalkCtrl tc;

    private PopUpManager()
    {
        parent = GameObject.Find("Canvas/Window").transform;
    }

    public static PopUpManager Ins
    {
        get
        {
            if (instance == null) instance = new PopUpManager();
            return instance;
        }
    }

    public void DestroyIns()
    {
        instance = null;
    }

    public void Show(List<Talk> talkList, Action action = null)
    {
        GameObject res = Resources.Load<GameObject>("Prefabs/PopUpWindow");
        Transform window = InvokeCtrl.Ins.Inst(res);
        Transform background = window.Find("Background");

        // Only the most recent window's TalkCtrl is kept in tc; each button steps its own window's.
        tc = background.Find("TalkSet").GetComponent<TalkCtrl>();
        var talkCtrl = tc;
        tc.Init(talkList);
        // AudioCtrl returns the SE volume as a string, and float.Parse throws if it cannot be read
        // as a number.
        tc.SetVol(float.Parse(AudioCtrl.Ins.GetVolume(AudioCtrl.Type.Se)));
        window.Find("Background/Button").GetComponent<Button>().onClick.AddListener(() => 
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            if (!talkCtrl.Next())
            {
                InvokeCtrl.Ins.Dest(window.gameObject, 0);
                if (action != null) action();
            }
        });
        window.SetParent(parent, false);
    }

    public void Show(int talkId, Action action = null)
    {
        // Talks that TalkManager reports as already shown are skipped entirely, so their callback
        // does not run either.
        if (TalkManager.Ins.IsShowed(talkId))
        {
            return;
        }
        Show(TalkManager.Ins.Get(talkId), action);
    }
}
