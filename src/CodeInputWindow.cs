/*
 * Implements a code-entry window that grants a one-time reward for a recognized code and remembers
 * which codes have been used. The known codes live in a dictionary that maps each code to a
 * claimed flag. That dictionary is restored from, and written back to, one save string of
 * "key,value;" entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 予約コード入力ウィンドウ
/// </summary>
public class CodeInputWindow : Window {

    const string SAVE_CODE = "SAVE_CODE";
    const char SD1 = ',';
    const char SD2 = ';';

    // singletonパターン
    static CodeInputWindow instance = null;
    CodeInputWindow() {
        rewords = new Dictionary<string, bool>();
        rewords.Add(reservationCode, false);
        // 復元
        string actives = SaveDataCtrl.GetString(SAVE_CODE, string.Empty);
        if (actives != string.Empty) {
            string[] act = actives.Split(SD2);
            // The saved string ends with the separator, so Split leaves an empty last element,
            // which the loop skips. Saved keys that are not already in the dictionary are ignored.
            for (int i = 0; i < act.Length - 1; i++) {
                string[] save = act[i].Split(SD1);
                if (rewords.ContainsKey(save[0])) {
                    rewords[save[0]] = bool.Parse(save[1]);
                }
            }
        }
        code = Bg.Find("InputField").GetComponent<InputField>();
        message = Bg.Find("Message").GetComponent<Text>();
        Bg.Find("OkButton").GetComponent<Button>().onClick.AddListener(delegate {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            // Unknown codes, claimed codes and new codes each get their own message; only a new
            // code reaches GetItem.
            if (rewords.ContainsKey(code.text)) {
                if (!rewords[code.text]) {
                    message.text = GetItem(code.text);
                } else {
                    message.text = "すでにしゅとくずみの\n「コード」です";
                }
            } else {
                message.text = "まちがった「コード」が\nにゅうりょくされました。";
            }
        });
    }
    public static CodeInputWindow Ins {
        get {
            // 存在しない場合は新しく生成
            if (instance == null) {
                instance = new CodeInputWindow();
            }
            return instance;
        }
    }
    public void DestroyIns() {
        instance = null;
    }

    protected override string WinName { get { return "CodeInputWindow"; } }

    // 予約ユーザ
    string saveFormat = "{0}" + SD1 + "{1}" + SD2;
    string reservationCode = "aYkfo4a63b";
    Dictionary<string, bool> rewords;

    InputField code;
    Text message;

    /// <summary>
    /// Resets the input field and the message text.
    /// </summary>
    protected override void AfterShowWindow() {
        message.text = string.Empty;
        code.text = string.Empty;
    }

    string GetItem(string key) {
        string message = string.Empty;
        if (key == reservationCode) {
            // 予約報酬
            Cdm.Ins.Diamond += 300;
            message = "よやくとくてんの\n「ダイヤ300こ」を\nかくとくしました！";
        } else {
            Debug.Log("未実装:" + key);
        }
        // The key is marked claimed even when it has no reward branch. The whole dictionary is
        // then serialized again, so the save string holds every known code.
        rewords[key] = true;
        string actives = string.Empty;
        foreach (KeyValuePair<string, bool> act in rewords) {
            actives += string.Format(
                saveFormat,
                act.Key,
                act.Value.ToString()
            );
        }
        // 取得済みを保存
        SaveDataCtrl.SetString(SAVE_CODE, actives);
        return message;
    }
}
