/*
 * Tracks which talk IDs the player has already seen and persists that through SaveDataCtrl as one
 * string, for example "0,True;1,False;" for IDs 0 and 1. The constructor first marks every
 * TalkDefine ID as unseen and then overlays the saved flags. Get and Showed each mark an ID as
 * seen and rewrite the whole string.
 */
using System.Collections.Generic;
using UnityEngine;

public class TalkManager
{
    private const string SAVE_TALK_DATA = "SAVE_TALK_DATA";

    private const char SD1 = ',';
    private const char SD2 = ';';
    private string saveFormat = "{0}" + SD1 + "{1}" + SD2;

    Dictionary<int, bool> showedList;

    private static TalkManager instance;
    public static TalkManager Ins
    {
        get
        {
            if (instance == null)
            {
                instance = new TalkManager();
            }
            return instance;
        }
    }

    public void DestroyIns()
    {
        instance = null;
    }

    private TalkManager()
    {
        showedList = new Dictionary<int, bool>();
        foreach (int key in TalkDefine.Ins.TalkList.Keys)
        {
            showedList.Add(key, false);
        }
        string load = SaveDataCtrl.GetString(SAVE_TALK_DATA, string.Empty);
        if (load != string.Empty)
        {
            string[] data = load.Split(SD2);
            // The trailing ';' leaves an empty last element, so the loop stops one short. Saved
            // IDs that are no longer defined are skipped.
            for (int i = 0; i < data.Length - 1; i++)
            {
                string[] value = data[i].Split(SD1);
                int id = int.Parse(value[0]);
                if(showedList.ContainsKey(id))
                {
                    showedList[id] = bool.Parse(value[1]);
                }
            }
        }
    }

    public bool IsShowed(int id)
    {
        if(showedList.ContainsKey(id))
        {
            return showedList[id];
        }
        Debug.Log("未実装:TalkId"+id);
        // An unknown ID reports as already seen.
        return true;
    }

    public List<Talk> Get(int id)
    {
        if(showedList.ContainsKey(id))
        {
            showedList[id] = true;
            string saveStirng = string.Empty;
            foreach(int key in showedList.Keys)
            {
                saveStirng += string.Format(saveFormat, key.ToString(), showedList[key].ToString());
            }
            SaveDataCtrl.SetString(SAVE_TALK_DATA, saveStirng);
        }
        return TalkDefine.Ins.Get(id);
    }

    /// <summary>
    /// Unlike Get, this saves even when the ID is unknown.
    /// </summary>
    public void Showed(int id)
    {
        if(showedList.ContainsKey(id))
        {
            showedList[id] = true;
        }
        string saveStirng = string.Empty;
        foreach (int key in showedList.Keys)
        {
            saveStirng += string.Format(saveFormat, key.ToString(), showedList[key].ToString());
        }
        SaveDataCtrl.SetString(SAVE_TALK_DATA, saveStirng);
    }
}
