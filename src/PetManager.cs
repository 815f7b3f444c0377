/*
 * Owns the player's pet collection and the three team slots, and stores both through SaveDataCtrl.
 * The singleton constructor rebuilds pets from ';'-terminated Pet.SaveData records. It rebuilds
 * the team from three comma-separated pet ids, where 0 marks an empty slot. Create rolls a rate
 * and option count, builds a pet with the lowest unused id and saves the list. Team and level
 * changes refresh the character before saving.
 */
using System.Collections.Generic;
using System.Linq;

public class PetManager
{
  public enum CreateTypes
  {
    Nomal,
    Rare,
  }

  private const char SD = ';';

  private const string SAVE_PETLIST = "SAVE_PETLIST";
  private const string SAVE_PETTEAM = "SAVE_PETTEAM";

  private static PetManager instance;

  private PetManager()
  {
    PetList = new List<Pet>();
    TeamArray = new int[3];

    var temp = SaveDataCtrl.GetString(SAVE_PETLIST, string.Empty);
    if (temp != string.Empty) {
      var petDatas = temp.Split(SD);
      // Length - 1 skips the empty piece after the trailing ';' that SavePetList writes, so "A;B;"
      // yields two pets.
      for (int i = 0; i < petDatas.Length - 1; i++) {
        PetList.Add(new Pet(petDatas[i]));
      }
    }
    temp = SaveDataCtrl.GetString(SAVE_PETTEAM, string.Empty);
    if (temp != string.Empty) {
      var datas = temp.Split(',');
      // Fills as many slots as the saved string holds, which SavePetTeam always writes as three.
      for (int i = 0; i < datas.Length; i++) {
        TeamArray[i] = int.Parse(datas[i]);
      }
    }

  }
  public static PetManager Ins
  {
    get
    {
      if (instance == null) {
        instance = new PetManager();
      }
      return instance;
    }
  }

  public void DestroyIns()
  {
    instance = null;
  }

  public bool IsAddPet { get; set; }

  public int[] TeamArray { get; private set; }

  public List<Pet> PetList { get; private set; }

  public int PetMaxSize
  {
    get { return 20; }
  }

  public string PetCntString
  {
    get{ return PetList.Count.ToString() + "/" + PetMaxSize.ToString(); }
  }

  public int PetTeamCnt
  {
    // One slot plus the value of SP_PET_EXPAND; SetTeam only fills this many slots, though the
    // array always has three.
    get{ return 1 + ShopManager.Ins.GetItem(ShopDefine.SP_PET_EXPAND).Val; }
  }

  public Pet[] TeamPetArray
  {
    // Empty slots resolve through GetPet(0) to a placeholder pet with id 0.
    get{ return new Pet[] {GetPet(TeamArray[0]), GetPet(TeamArray[1]), GetPet(TeamArray[2])}; }
  }

  public Pet Create(CreateTypes type, bool isDiamond = false)
  {
    int rate = 1;
    var optionCnt = 0;
    var baseOptionIds = new int[3] {0, 0, 0};

    if (type == CreateTypes.Nomal) {
      // The index drawn from each weight array is used directly as the rate or option count, so
      // position n of an array stands for value n.
      rate = RndCtrl.GetIndex(new int[] {0, 30, 50, 15, 5});
      optionCnt = RndCtrl.GetIndex(new int[] {20, 50, 25, 5});
    }
    else if (type == CreateTypes.Rare) {
      rate = RndCtrl.GetIndex(new int[] {0, 0, 20, 50, 25, 5});
      optionCnt = RndCtrl.GetIndex(new int[] {0, 40, 40, 20});
    }

    // Diamond creation forces three options and is also passed to GetOpVal for the option power.
    if (isDiamond) {
      optionCnt = 3;
    }

    // Option slots past the count keep id 0, and an optionCnt of 0 leaves all three at 0.
    if (optionCnt == 1) {
      baseOptionIds = new int[] {EquipmentOptionBaseDefine.Ins.GetRndId(), 0, 0};
    }
    else if (optionCnt == 2) {
      baseOptionIds = new int[] {
        EquipmentOptionBaseDefine.Ins.GetRndId(), EquipmentOptionBaseDefine.Ins.GetRndId(), 0
      };
    }
    else if (optionCnt == 3) {
      baseOptionIds = new int[] {
        EquipmentOptionBaseDefine.Ins.GetRndId(), EquipmentOptionBaseDefine.Ins.GetRndId(), EquipmentOptionBaseDefine.Ins.GetRndId()
      };
    }


    var powBase = EquipmentOptionBaseDefine.Ins.GetOpVal(Cdm.Ins.MaxStageNo, isDiamond);

    // The species is drawn by RndCtrl.GetValue from the ids that PetBaseDefine lists for the
    // rolled rate.
    var pet = new Pet(GetNewId(),
                RndCtrl.GetValue(PetBaseDefine.Ins.GetBaseIds(rate)),
                baseOptionIds,
                powBase);

    PetList.Add(pet);
    IsAddPet = true;

    SavePetList();
    return pet;
  }

  public bool SetTeam(int id)
  {
    var isSet = false;
    // Takes the first empty slot among the first PetTeamCnt slots; when they are all taken it
    // returns false and saves nothing.
    for (int i = 0; i < PetTeamCnt; i++) {
      if (TeamArray[i] == 0) {
        TeamArray[i] = id;
        CharaManager.Ins.Chara.UpdateStatus();
        CharaManager.Ins.IsUpdateChara = true;
        Gm.Ins.Gv.UpdatePetSprite();
        SavePetTeam();
        isSet = true;
        break;
      }
    }
    return isSet;
  }

  public void OutTeam(int index)
  {
    TeamArray[index] = 0;
    CharaManager.Ins.Chara.UpdateStatus();
    CharaManager.Ins.IsUpdateChara = true;
    Gm.Ins.Gv.UpdatePetSprite();
    SavePetTeam();
  }

  public void Out(int id)
  {
    // A pet on the team is cleared from its slot before it leaves the list, so the team keeps no
    // id of a removed pet.
    var i = System.Array.IndexOf(TeamArray, id);
    if (0 <= i) {
      TeamArray[i] = 0;
      Gm.Ins.Gv.UpdatePetSprite();
      SavePetTeam();
    }

    PetList.Remove(GetPet(id));
    SavePetList();
  }

  public bool CanCreate()
  {
    return PetList.Count < PetMaxSize;
  }

  public bool CanLvUp(int id)
  {
    var p = GetPet(id);
    // Both cost and cap are checked: a rate-3 pet at level 9 needs 3*3*300*10 = 27000 stones, and
    // at level 10 it is refused whatever the balance.
    return p.LvUpBraveStone <= Cdm.Ins.BraveStone && !p.IsMaxLv;
  }

  public void LvUp(int id)
  {
    if (CanLvUp(id)) {
      var p = GetPet(id);
      // The cost is read before p.LvUp raises the level, so the current level sets the price.
      Cdm.Ins.BraveStone -= p.LvUpBraveStone;
      p.LvUp();
      CharaManager.Ins.Chara.UpdateStatus();
      CharaManager.Ins.IsUpdateChara = true;
      SavePetList();
    }
  }

  public Pet GetPet(int id)
  {    
    // Id 0 gives a level-0 placeholder of species 0 instead of a list lookup; any other id is
    // searched in PetList, giving null when absent.
    return id == 0 ? new Pet(0, 0, new int[3], 0) : PetList.FirstOrDefault(p => p.Id == id);
  }

  private int GetNewId()
  {
    // Returns the smallest positive id not in use, so ids freed by Out are reused; with ids 1, 2,
    // 4 this returns 3.
    var newId = 1;
    while (true) {
      if (!PetList.Any(pet => pet.Id == newId)) {
        break;
      }
      newId++;
    }
    return newId;
  }

  private void SavePetList()
  {
    var saveData = string.Empty;
    foreach (var pet in PetList) {
      // Each record gets a trailing SD, which the constructor's Length - 1 loop relies on.
      saveData += pet.SaveData + SD;
    }
    SaveDataCtrl.SetString(SAVE_PETLIST, saveData);
  }

  private void SavePetTeam()
  {
    SaveDataCtrl.SetString(SAVE_PETTEAM, TeamArray[0].ToString() + ',' + TeamArray[1].ToString() + ',' + TeamArray[2].ToString());
  }
}
