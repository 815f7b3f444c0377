/*
 * Checks pets through the character panel's pet page and through PetManager calls, using the
 * character's Atk as the measure of what a team pet adds. Add builds pets from save strings and
 * puts them straight into PetList, so their id, kind and level are fixed by the test. Team
 * membership is read from PetManager.Ins.TeamArray, one pet id per slot with 0 for an empty slot.
 * Level costs are checked in brave stones, and restarts go through Restart, which reloads from the
 * save folder.
 */
using Xunit;

/// <summary>Pets on the character tab (team slots, set and take out, level up, release) and their rules.</summary>
public class PetTest : Play
{
    const string P = "Canvas/Menu/CharaPanel/Pet/Viewport/Content/";
    const string Beside = "Main/Background/Chara/Pet/Pet1/A";
    const string List = P + "PetList/Viewport/Content/PetItem(Clone)";
    const string Yes = "Canvas/Window/MessageWindow/Background/YesNo/YesButton";

    /// <summary>
    /// Read through CharaManager.Ins on each use, so after Restart it gives the new instance.
    /// </summary>
    static Chara Ch { get { return CharaManager.Ins.Chara; } }

    /// <summary>A pet as the game saves it: rarity-3 ATK kinds 14 (ホネホネ) and 15, base 100, its roll 5, no options.</summary>
    static Pet Add(int id, int baseId, int lv = 0)
    {
        // Goes through the same constructor as loaded save data, and the pet is added to PetList
        // directly, without Create.
        var pet = new Pet(id + "," + baseId + "," + lv + ",5,0_0#0_0#0_0#");
        PetManager.Ins.PetList.Add(pet);
        return pet;
    }

    static void OpenPetPage()
    {
        Click("Canvas/Menu/CharaPanel/ButtonList/PetButton");
        // The status view being hidden shows the page switched to pets.
        Shown("Canvas/Menu/CharaPanel/Status", false);
    }

    [Fact]
    public void EveryKindReadsBackAtTheRarityItIsDrawnAt()
    {
        // Uses the define tables alone, without starting the game.
        for (int rate = 1; rate <= 5; rate++) {
            foreach (var id in PetBaseDefine.Ins.GetBaseIds(rate)) { Assert.Equal(rate, PetBaseDefine.Ins.Get(id).Rate); }
        }
    }

    [Fact]
    public void APetIsSetInTheTeamAndTakenOut()
    {
        StartMain();
        Add(1, 14);
        long atk = Ch.Atk;
        OpenPetPage();
        // There is a single list row, so the path needs no clone index.
        Click(List + "/Button");
        Assert.Equal("ホネホネ", Game.Text(P + "Equipment/Pet1/Button/Name"));
        // The pet adds its base 100 plus its roll 5, giving 105 on Atk.
        Assert.Equal(atk + 105, Ch.Atk);
        // The sprite beside the character follows the kind in slot 1.
        Assert.Equal("Sprites/En/En14_A", Game.Find(Beside).GetComponent<UnityEngine.SpriteRenderer>().sprite.name);

        Click(P + "Equipment/Pet1/TakeOutButton");
        Assert.Equal("", Game.Text(P + "Equipment/Pet1/Button/Name"));
        // Taking the pet out empties every slot of TeamArray, and Atk returns to the figure read
        // before.
        Assert.Equal(new[] { 0, 0, 0 }, PetManager.Ins.TeamArray);
        Assert.Equal(atk, Ch.Atk);
    }

    [Fact]
    public void APetLevelsUpForBraveStonesAndRaisesTheTeamsTotal()
    {
        StartMain();
        Add(1, 14);
        PetManager.Ins.SetTeam(1);
        long atk = Ch.Atk;
        Cdm.Ins.BraveStone = 3000;
        OpenPetPage();
        Click(P + "Equipment/Pet1/Button");
        // The cost to level 1 is 3² × 300 × 1 = 2700, shown as "2.7a".
        Assert.Equal("2.7a", Game.Text(P + "Detail/LvUpButton/BraveStone"));
        Click(P + "Detail/LvUpButton");
        // 3000 − 2700 = 300.
        Assert.Equal(300L, (long)Cdm.Ins.BraveStone);
        Assert.Equal("ホネホネ +1", Game.Text(P + "Detail/Name"));
        // At +1 the pet's value doubles from 105 to 210, so the team total rises by the 105
        // difference.
        Assert.Equal("210", Game.Text(P + "Detail/Value"));
        Assert.Equal(atk + 105, Ch.Atk);
        // The 300 left is short of the next cost, 3² × 300 × 2 = 5400.
        Assert.NotNull(Game.Click(P + "Detail/LvUpButton"));
    }

    [Fact]
    public void AReleasedPetLeavesTheListAndTheTeamAfterYes()
    {
        StartMain();
        Add(1, 14);
        Add(2, 15);
        PetManager.Ins.SetTeam(1);
        long atk = Ch.Atk;
        OpenPetPage();
        Click(List + "[0]/Frame");
        Click(P + "Detail/OutButton");
        Click("Canvas/Window/MessageWindow/Background/YesNo/NoButton");
        // No keeps both pets.
        Assert.Equal(2, PetManager.Ins.PetList.Count);

        Click(P + "Detail/OutButton");
        Click(Yes);
        // Gives the release time to take effect before the checks.
        Game.Run(0.3f);
        // The pet with id 2 is now first, so pet 1 has left the list.
        Assert.Equal(2, (int)PetManager.Ins.PetList[0].Id);
        Assert.Equal(new[] { 0, 0, 0 }, PetManager.Ins.TeamArray);
        // The sprite may be null once the slot is empty, hence ?.name.
        Assert.NotEqual("Sprites/En/En14_A", Game.Find(Beside).GetComponent<UnityEngine.SpriteRenderer>().sprite?.name);
        Assert.Equal(atk - 105, Ch.Atk);
        // One pet remains of the 20 places.
        Assert.Equal("1/20", Game.Text("Canvas/Menu/CharaPanel/Data/Pet"));
        Assert.Equal("", Game.Text(P + "Detail/Name"));
        // With nothing selected, the release button takes no click.
        Assert.NotNull(Game.Click(P + "Detail/OutButton"));
        // The freed id is given to the next pet, which is not in the team.
        Assert.Equal(1, (int)PetManager.Ins.Create(PetManager.CreateTypes.Nomal).Id);
        Assert.Equal(new[] { 0, 0, 0 }, PetManager.Ins.TeamArray);
    }

    [Fact]
    public void TeamSlotsOpenWithThePetExpansion()
    {
        StartMain();
        Add(1, 14);
        Add(2, 15);
        PetManager.Ins.SetTeam(1);
        OpenPetPage();
        // Only one team slot is open before the expansion.
        Shown(P + "Equipment/Pet2", false);
        Click(List + "[1]/Button");
        Assert.Equal("これいじょうペットをつれていけません。", Game.Text("Canvas/Window/MessageWindow/Background/Message"));
        // The refused pet is not added, and slot 1 keeps pet 1.
        Assert.Equal(new[] { 1, 0, 0 }, PetManager.Ins.TeamArray);
        Click("Canvas/Window/MessageWindow/Background/Ok/OkButton");

        Cdm.Ins.Diamond = 500;
        ShopManager.Ins.Buy(ShopDefine.SP_PET_EXPAND);
        // Switching to the status page and back shows the pet page again after the purchase.
        Click("Canvas/Menu/CharaPanel/ButtonList/StatusButton");
        OpenPetPage();
        Shown(P + "Equipment/Pet2");
        Shown(P + "Equipment/Pet3", false);
        Click(List + "[0]/Button");
        Click(List + "[1]/Button");
        // After the expansion, pet 2 fills the second slot while pet 1 stays in the first, and the
        // third slot is still closed.
        Assert.Equal(new[] { 1, 2, 0 }, PetManager.Ins.TeamArray);
        Assert.Equal("ブロック", Game.Text(P + "Equipment/Pet2/Button/Name"));
    }

    [Fact]
    public void PetLevelCostsRateSquaredTimes300PerLevelUpToTen()
    {
        StartMain();
        Add(1, 14, 9);
        // Level 9 to 10 costs 3² × 300 × 10 = 27000, so one stone less must be refused.
        Cdm.Ins.BraveStone = 3 * 3 * 300 * 10 - 1;
        OpenPetPage();
        Click(List + "/Frame");
        Shown(P + "Detail/LvMaxImage", false);
        Assert.NotNull(Game.Click(P + "Detail/LvUpButton"));

        Cdm.Ins.BraveStone += 1;
        // The row is selected again before the next try.
        Click(List + "/Frame");
        Click(P + "Detail/LvUpButton");
        // 27000 − 27000 = 0.
        Assert.Equal(0L, (long)Cdm.Ins.BraveStone);
        Assert.Equal(10, (int)PetManager.Ins.GetPet(1).Lv);
        Shown(P + "Detail/LvMaxImage");
        Cdm.Ins.BraveStone = 1000000;
        Click(List + "/Frame");
        // At level 10 even a million stones buy no level.
        Assert.NotNull(Game.Click(P + "Detail/LvUpButton"));
    }

    [Fact]
    public void PetsTheirLevelsOptionsAndTeamSurviveARestart()
    {
        StartMain();
        Cdm.Ins.MaxStageNo = 300;
        var pet = PetManager.Ins.Create(PetManager.CreateTypes.Rare, true);
        Add(2, 14);
        Cdm.Ins.BraveStone = 1000000;
        PetManager.Ins.LvUp(2);
        PetManager.Ins.SetTeam(2);
        // The save strings are taken before Restart so that whole records, options included, are
        // compared.
        var saved = new[] { pet.SaveData, PetManager.Ins.GetPet(2).SaveData };
        long atk = Ch.Atk;

        // Restart alone reloads from the save folder; the test does not wait for Main before
        // reading the pets.
        Restart();
        Assert.Equal(saved, new[] { PetManager.Ins.PetList[0].SaveData, PetManager.Ins.PetList[1].SaveData });
        Assert.Equal(new[] { 2, 0, 0 }, PetManager.Ins.TeamArray);
        // Atk read back matches, so the saved team pet's bonus comes back with it.
        Assert.Equal(atk, Ch.Atk);
    }
}
