/*
 * Lists the options of the equipment selected in EquipmentViewer and lets the player remove one of
 * them. Each opening destroys the old rows and builds a button for every option whose BaseId is
 * not EO_NONE. A click removes that option by index, refreshes the viewer's selected item and
 * closes the window.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class RemovalWindow : Window{

    private static RemovalWindow instance;

    private Transform content;

    private RemovalWindow(){
        this.content = Bg.Find("Scroll View/Viewport/Content");
        Bg.Find("CancelButton").GetComponent<Button>().onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.CancelButton);
            this.SwitchWindow(false);
        });
    }

    public static RemovalWindow Ins{
        get{
            if (instance == null) instance = new RemovalWindow();
            return instance;
        }
    }

    public void DestroyIns(){
        instance = null;
    }

    protected override string WinName{
        get { return "RemovalWindow"; }
    }

    protected override void AfterShowWindow(){
        foreach (Transform item in this.content){
            InvokeCtrl.Ins.Dest(item);
        }

        var options = EquipmentManager.Ins.GetEq(EquipmentViewer.Ins.SelectedEquipmentId).Options.ToArray();
        var itemPrb = Resources.Load<GameObject>("Prefabs/RemovalItem");
        for(var i = 0; i < options.Length; i++){
            if (options[i].BaseId == EquipmentOptionBaseDefine.EO_NONE) continue;
            // Copy of the loop index for the click handler, because capturing i itself would give
            // every button its final value. It is the position in the full options array, empty
            // slots included, so the index passed to Removal matches the equipment's list.
            var optionIndex = i;
            var item = InvokeCtrl.Ins.Inst(itemPrb);
            item.SetParent(this.content, false);
            item.Find("Name").GetComponent<Text>().text = options[i].Description;
            item.GetComponent<Button>().onClick.AddListener(() => {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
                EquipmentManager.Ins.Removal(EquipmentViewer.Ins.SelectedEquipmentId, optionIndex);
                EquipmentViewer.Ins.UpdateSelectedItem();
                this.SwitchWindow(false);
            });
        }
    }
}
