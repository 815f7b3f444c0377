/*
 * Drives a window for rerolling the value of one special effect on the equipment selected in
 * EquipmentViewer. Each time the window is shown it clears its list and adds one row per non-empty
 * option of that equipment. Tapping a row highlights it, remembers its index and shows the value
 * range. DoButton draws a value in that range and hands it to EquipmentManager.Marei. It then
 * refreshes the viewer, reports the new value in a MessageWindow and closes. A selectedOptionIndex
 * of -1 means nothing is chosen, and UnSelect restores that state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MareiWindow : Window
{
    private static MareiWindow instance;
    private Transform content;
    private Button doButton;
    private Text valText;
    private int minVal, maxVal;

    /// <summary>
    /// -1 marks no selection, and the DoButton handler does nothing while it holds.
    /// </summary>
    private int selectedOptionIndex = -1;

    private MareiWindow()
    {
        this.content = Bg.Find("Scroll View/Viewport/Content");
        this.valText = Bg.Find("Val").GetComponent<Text>();
        this.doButton = Bg.Find("DoButton").GetComponent<Button>();
        this.doButton.onClick.AddListener(() =>
        {
            // This guard backs up interactable being false, which AfterShowWindow sets and only a
            // row click undoes.
            if (selectedOptionIndex != -1)
            {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.GachaGet);
                // val is drawn between the minVal and maxVal set by the most recent row click.
                var val = RndCtrl.GetValue(minVal, maxVal);
                EquipmentManager.Ins.Marei(EquipmentViewer.Ins.SelectedEquipmentId, selectedOptionIndex, val);
                EquipmentViewer.Ins.UpdateSelectedItem();
                MessageWindow.Ins.ShowOkWindow("けんまかんりょう！", NumCvt.Long2String(val) + " にへんこうされました。");
                this.SwitchWindow(false);
            }
        });
    }

    public static MareiWindow Ins
    {
        get
        {
            if (instance == null) instance = new MareiWindow();
            return instance;
        }
    }

    public void DestroyIns()
    {
        instance = null;
    }

    protected override string WinName { get { return "MareiWindow"; } }

    protected override void AfterShowWindow()
    {
        // The selection is reset before the list is rebuilt, so a pick from the last opening
        // cannot carry over to different equipment.
        this.UnSelect();
        this.doButton.interactable = false;
        //アイテムを削除
        foreach (Transform tr in content)
        {
            InvokeCtrl.Ins.Dest(tr, 0f);
        }

        var options = EquipmentManager.Ins.GetEq(EquipmentViewer.Ins.SelectedEquipmentId).Options.ToArray();
        var itemPrefab = Resources.Load<GameObject>("Prefabs/RemovalItem");
        for (int i = 0; i < options.Length; i++)
        {
            // Empty effect slots are skipped, but optionIndex keeps the original array index so it still
            // points at the right option.
            if (options[i].BaseId == EquipmentOptionBaseDefine.EO_NONE) continue;
            int optionIndex = i;
            var tr = InvokeCtrl.Ins.Inst(itemPrefab);
            tr.SetParent(content, false);
            tr.Find("Name").GetComponent<Text>().text = options[i].Description;
            tr.GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
                this.UnSelect();
                this.doButton.interactable = true;
                tr.Find("Frame").GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.Red);
                selectedOptionIndex = optionIndex;
                // Reads the option through EquipmentManager again by index, rather than from the
                // options array copied when the list was built.
                var op = EquipmentOptionBaseDefine.Ins.Get(EquipmentManager.Ins.GetEq(EquipmentViewer.Ins.SelectedEquipmentId).Options[optionIndex].BaseId);
                var opVal = EquipmentOptionBaseDefine.Ins.GetOpVal((int)Cdm.Ins.MaxStageNo, EquipmentManager.Ins.GetEq(EquipmentViewer.Ins.SelectedEquipmentId).IsGacha);
                minVal = op.MinValue;
                // The maximum is the option's MaxValue times the factor that GetOpVal derives from
                // the highest stage reached and whether the equipment came from gacha. For
                // example, MinValue 5, MaxValue 10 and a factor of 3 show "5 - 30".
                maxVal = op.MaxValue * opVal;
                valText.text = minVal + " - " + maxVal;
            });
        }
    }

    /// <summary>
    /// Clears the value text and range, drops the selection and paints every row frame white. Row
    /// clicks call this first, so only the tapped row ends up red.
    /// </summary>
    private void UnSelect()
    {
        this.valText.text = string.Empty;
        minVal = 0;
        maxVal = 0;
        selectedOptionIndex = -1;
        foreach (Transform tr in content)
        {
            tr.Find("Frame").GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.White);
        }
    }
}
