/*
 * Shows a popup for a newly obtained pet or piece of equipment. Each public Show turns its object
 * into a sprite and seven strings and hands them to the private Show, which plays the get sound,
 * creates the GetWindow prefab under the Canvas and fills its texts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 取得ウィンドウ
/// </summary>
public class GetWindow
{
    public GetWindow()
    {
    }
    /// <summary>
    /// 取得したペットを表示するウィンドウを表示する
    /// </summary>
    /// <param name="pt"></param>
    public static void Show(Pet pt)
    {
        // Pets supply ImageA as their picture; both overloads show Val through ToString rather
        // than NumCvt and read three entries from Options.
        GetWindow.Show(
            pt.ImageA,
            pt.RateString,
            pt.Name,
            pt.ValType.ToString(),
            pt.Val.ToString(),
            pt.Options[0].Description,
            pt.Options[1].Description,
            pt.Options[2].Description
        );
    }
    /// <summary>
    /// 取得した装備品を表示するウィンドウを表示する
    /// </summary>
    /// <param name="eq"></param>
    public static void Show(Equipment eq)
    {
        GetWindow.Show(
            eq.Image,
            eq.RateString,
            eq.Name,
            eq.ValType.ToString(),
            eq.Val.ToString(),
            eq.Options[0].Description,
            eq.Options[1].Description,
            eq.Options[2].Description
        );
    }
    /// <summary>
    /// 取得したものを表示するウィンドウを表示する
    /// </summary>
    private static void Show( 
        Sprite img,
        string rate,
        string name
        ,string  valType
        ,string val
        ,string op1
        ,string op2,string op3)
    {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.GachaGet);

        GameObject prefab = Resources.Load<GameObject>("Prefabs/GetWindow");
        Transform obj = InvokeCtrl.Ins.Inst(prefab);
        Transform parent = obj.Find("Background");
        parent.Find("Frame/Image").GetComponent<Image>().sprite = img;
        parent.Find("Rate").GetComponent<Text>().text = rate;
        parent.Find("Name").GetComponent<Text>().text = name;
        parent.Find("ValueText").GetComponent<Text>().text = valType;
        parent.Find("Value").GetComponent<Text>().text =val;
        parent.Find("Op1").GetComponent<Text>().text = op1;
        parent.Find("Op2").GetComponent<Text>().text = op2;
        parent.Find("Op3").GetComponent<Text>().text = op3;

        //閉じるボタンリスナーセット
        obj.Find("CloseButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            // Closing destroys the popup that this call created.
            InvokeCtrl.Ins.Dest(obj, 0);
        });

        // The Canvas is looked up by name on each call; worldPositionStays false keeps the
        // prefab's own layout.
        obj.SetParent(
          GameObject.Find("Canvas").transform,
          false
          );
    }
}
