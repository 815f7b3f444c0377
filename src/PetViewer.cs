/*
 * Runs the pet tab of the character panel. It links scene objects, found by fixed paths, to
 * PetManager and shows three team slots, a list of owned pets and a detail panel for one selected
 * pet. The shared selectedId holds the pet in the detail panel, and 0 means nothing is selected.
 * Each handler changes selectedId and then re-runs the matching Update methods. UpdateFrame must
 * run before a handler paints its own button red, because it resets every highlight to white.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;

public class PetViewer
{
    private static PetViewer instance;
    /// <summary>
    /// 0 puts UpdateDitail into its empty state, with both detail buttons disabled.
    /// </summary>
    private int selectedId;

    private Transform
        equip, pet2, pet3, petContent,
        dLvMaxImg;
    private Image
        pet1ImgA, pet1ImgB, pet2ImgA,
        pet2ImgB, pet3ImgA, pet3ImgB;
    private Text
        pet1Name, pet2Name, pet3Name,
        dRate, dName, dNext, dValText,
        dVal, dOp1, dOp2, dOp3,
        dLvUpNeed;
    private Button
        dLvUpBtn, dOutBtn;

    private PetViewer()
    {
        // Every lookup uses a fixed hierarchy path. If an object is missing, Find returns null and
        // the next GetComponent or Find call throws, so these paths must match the scene.
        Transform canvas = GameObject.Find("Canvas").transform;
        Transform pet = canvas.Find("Menu/CharaPanel/Pet/Viewport/Content");

        // Equipment
        petContent = pet.Find("PetList/Viewport/Content");
        equip = pet.Find("Equipment");
        Transform pet1 = equip.Find("Pet1");
        // Slot handlers capture the slot index 0, 1 or 2, not a pet id. They act on whichever pet
        // PetManager holds in that slot when clicked.
        pet1.Find("TakeOutButton").GetComponent<Button>().onClick.AddListener(() => PetTakeOutButton(0));
        Transform btn1 = pet1.Find("Button");
        pet1ImgA = btn1.Find("Img/A").GetComponent<Image>();
        pet1ImgB = btn1.Find("Img/B").GetComponent<Image>();
        pet1Name = btn1.Find("Name").GetComponent<Text>();
        btn1.GetComponent<Button>().onClick.AddListener(() => PetButton(0, btn1));
        pet2 = equip.Find("Pet2");
        pet2.Find("TakeOutButton").GetComponent<Button>().onClick.AddListener(() => PetTakeOutButton(1));
        Transform btn2 = pet2.Find("Button");
        pet2ImgA = btn2.Find("Img/A").GetComponent<Image>();
        pet2ImgB = btn2.Find("Img/B").GetComponent<Image>();
        pet2Name = btn2.Find("Name").GetComponent<Text>();
        btn2.GetComponent<Button>().onClick.AddListener(() => PetButton(1, btn2));
        pet3 = equip.Find("Pet3");
        pet3.Find("TakeOutButton").GetComponent<Button>().onClick.AddListener(() => PetTakeOutButton(2));
        Transform btn3 = pet3.Find("Button");
        pet3ImgA = btn3.Find("Img/A").GetComponent<Image>();
        pet3ImgB = btn3.Find("Img/B").GetComponent<Image>();
        pet3Name = btn3.Find("Name").GetComponent<Text>();
        btn3.GetComponent<Button>().onClick.AddListener(() => PetButton(2, btn3));

        // Detail
        Transform detail = pet.Find("Detail");
        dName = detail.Find("Name").GetComponent<Text>();
        dRate = detail.Find("Rate").GetComponent<Text>();
        dNext = detail.Find("Next").GetComponent<Text>();
        dValText = detail.Find("ValueText").GetComponent<Text>();
        dVal = detail.Find("Value").GetComponent<Text>();
        dOp1 = detail.Find("Op1").GetComponent<Text>();
        dOp2 = detail.Find("Op2").GetComponent<Text>();
        dOp3 = detail.Find("Op3").GetComponent<Text>();
        dLvUpNeed = detail.Find("LvUpButton/BraveStone").GetComponent<Text>();
        dLvMaxImg = detail.Find("LvMaxImage");
        dLvUpBtn = detail.Find("LvUpButton").GetComponent<Button>();
        dLvUpBtn.interactable = false;
        dLvUpBtn.onClick.AddListener(() => 
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            EffectCtrl.Ins.Shake(dLvUpBtn.transform);
            // The pet stays selected after the level up, and UpdateDitail re-reads its value, its
            // next cost and whether another level up is allowed.
            PetManager.Ins.LvUp(selectedId);
            UpdateDitail();
        });
        dOutBtn = detail.Find("OutButton").GetComponent<Button>();
        dOutBtn.interactable = false;
        dOutBtn.onClick.AddListener(delegate
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            EffectCtrl.Ins.Shake(dOutBtn.transform);
            // The pet is released only after the player confirms. The no choice passes null and
            // changes nothing.
            MessageWindow.Ins.ShowYesNoWindow(Loc.Ins.Get(LocKey.MW_T_CONFIRM), Loc.Ins.Get(LocKey.MW_M_PET_OUT),
            () =>
            {
                PetManager.Ins.Out(selectedId);
                // Releasing a pet changes the character's stats. The status is recomputed and
                // IsUpdateChara is set before the selection is cleared and the whole tab is
                // redrawn.
                CharaManager.Ins.Chara.UpdateStatus();
                CharaManager.Ins.IsUpdateChara = true;
                selectedId = 0;
                UpdateEquip();
                UpdatePetList();
                UpdateDitail();
                UpdateFrame();
            }, null);
        });
        UpdateEquip();
        UpdatePetList();
        UpdateDitail();
    }

    public static PetViewer Ins
    {
        get
        {
            if (instance == null) instance = new PetViewer();
            return instance;
        }
    }

    /// <summary>
    /// Clears the cached instance, so the next access to Ins builds a new one and looks up the
    /// scene objects again.
    /// </summary>
    public void DestroyIns()
    {
        instance = null;
    }

    public void View()
    {
        // Each opening of the tab clears the selection and the highlight. The owned-pet list is
        // rebuilt only when PetManager flags a new pet.
        selectedId = 0;
        UpdateFrame();
        UpdateDitail();
        if (PetManager.Ins.IsAddPet) UpdatePetList();
        if (PetManager.Ins.PetTeamCnt >= 2) ViewCtrl.SetActive(pet2, true);
        if (PetManager.Ins.PetTeamCnt >= 3) ViewCtrl.SetActive(pet3, true);
    }

    private void UpdateEquip()
    {
        // Reads indices 0 to 2, so TeamArray must hold at least three entries.
        int[] team = PetManager.Ins.TeamArray;

        Pet p1 = PetManager.Ins.GetPet(team[0]);
        pet1ImgA.sprite = p1.ImageA;
        pet1ImgB.sprite = p1.ImageB;
        pet1Name.text = p1.Name;

        Pet p2 = PetManager.Ins.GetPet(team[1]);
        pet2ImgA.sprite = p2.ImageA;
        pet2ImgB.sprite = p2.ImageB;
        pet2Name.text = p2.Name;

        Pet p3 = PetManager.Ins.GetPet(team[2]);
        pet3ImgA.sprite = p3.ImageA;
        pet3ImgB.sprite = p3.ImageB;
        pet3Name.text = p3.Name;

    }

    private void UpdatePetList()
    {
        // Clearing the flag means View skips further rebuilds until PetManager sets it again.
        PetManager.Ins.IsAddPet = false;
        foreach (Transform t in petContent)
        {
            // Old items are passed to InvokeCtrl.Dest, and then one PetItem prefab is instantiated
            // for each entry of PetList.
            InvokeCtrl.Ins.Dest(t, 0);
        }
        GameObject res = Resources.Load<GameObject>("Prefabs/PetItem");
        foreach (Pet p in PetManager.Ins.PetList)
        {
            // The id is copied into a loop local so that each item's handlers keep their own pet
            // id.
            int id = p.Id;
            Transform item = InvokeCtrl.Ins.Inst(res);
            item.Find("Frame/Image/A").GetComponent<Image>().sprite = p.ImageA;
            item.Find("Frame/Image/B").GetComponent<Image>().sprite = p.ImageB;
            item.Find("Frame/Name").GetComponent<Text>().text = p.Name;
            Transform frame = item.Find("Frame");
            frame.GetComponent<ButtonData>().Id = id;
            frame.GetComponent<Button>().onClick.AddListener(() => 
            {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
                EffectCtrl.Ins.Shake(frame);
                selectedId = id;
                UpdateDitail();
                UpdateFrame();
                // This runs after UpdateFrame so the red highlight on the clicked frame is not
                // reset to white.
                frame.GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.Red);
            });
            Transform btn = item.Find("Button");
            btn.GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
                EffectCtrl.Ins.Shake(btn);
                // Only pets not already on the team are added. If SetTeam refuses, a notice about
                // the team limit is shown, and the slots are redrawn in either case.
                if (!PetManager.Ins.TeamArray.Contains(id))
                {
                    if (!PetManager.Ins.SetTeam(id))
                    {
                        MessageWindow.Ins.ShowOkWindow(Loc.Ins.Get(LocKey.MW_T_NOTICE), Loc.Ins.Get(LocKey.MW_M_PET_MAX), null);
                    }
                    UpdateEquip();
                }
            });
            item.SetParent(petContent, false);
        }
    }

    private void UpdateDitail()
    {
        if (selectedId == 0)
        {
            dRate.text = string.Empty;
            dName.text = string.Empty;
            dNext.text = string.Empty;
            dValText.text = string.Empty;
            dVal.text = string.Empty;
            dOp1.text = string.Empty;
            dOp2.text = string.Empty;
            dOp3.text = string.Empty;
            dLvUpNeed.text = string.Empty;
            dLvUpBtn.interactable = false;
            dOutBtn.interactable = false;
            ViewCtrl.SetActive(dLvMaxImg, false);
            return;
        }

        Pet pet = PetManager.Ins.GetPet(selectedId);
        dRate.text = pet.RateString;
        dName.text = pet.Name;
        dNext.text = pet.NextUpVal.ToString();
        dValText.text = pet.ValType.ToString();
        dVal.text = NumCvt.Long2String((long)pet.Val);
        dOp1.text = pet.Options[0].Description;
        dOp2.text = pet.Options[1].Description;
        dOp3.text = pet.Options[2].Description;
        dLvUpNeed.text = NumCvt.Long2String((long)pet.LvUpBraveStone);
        // The level-up button follows CanLvUp, and releasing is always enabled for a selected pet.
        dLvUpBtn.interactable = PetManager.Ins.CanLvUp(selectedId);
        dOutBtn.interactable = true;
        ViewCtrl.SetActive(dLvMaxImg, pet.IsMaxLv);
    }

    private void UpdateFrame()
    {
        foreach (Transform t in equip) t.Find("Button").GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.White);
        foreach (Transform t in petContent) t.Find("Frame").GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.White);
    }

    private void PetButton(int num, Transform btn)
    {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
        EffectCtrl.Ins.Shake(btn);
        // The slot's current team entry becomes the selection. If that entry is 0, the detail
        // panel shows its empty state.
        selectedId = PetManager.Ins.TeamArray[num];
        UpdateDitail();
        UpdateFrame();
        btn.GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.Red);
    }

    private void PetTakeOutButton(int index)
    {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
        // The slot is emptied in PetManager, Gm.Ins.Gv.UpdatePetSprite is called, and the
        // selection is reset before the slots, highlights and detail panel are redrawn.
        PetManager.Ins.OutTeam(index);
        Gm.Ins.Gv.UpdatePetSprite();
        selectedId = 0;
        UpdateEquip();
        UpdateFrame();
        UpdateDitail();
    }
}
