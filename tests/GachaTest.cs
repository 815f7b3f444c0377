/*
 * Draws equipment from the gacha panel with diamonds and checks the two-step flow: a draw button
 * opens a chest, and only clicking the chest's Image pays and adds the piece to the equipment
 * list. Each test compares the diamonds and the list before and after, and reads the chest's
 * window and the panel's labels for what the player sees. The last test fills the bag between the
 * two steps to show that the chest then stays shut and the panel reports the error.
 */
using System.Linq;
using Xunit;

public class GachaTest : Play
{
    const string Buttons = "Canvas/Menu/GachaPanel/ButtonList/Viewport/Content/";
    const string Chest = "Canvas/Gacha(Clone)/";

    [Fact]
    public void ARareDrawTakesTwoHundredDiamondsAndTheChestShowsTheNewWeapon()
    {
        StartMain();
        Cdm.Ins.Diamond = 1000;
        int count = EquipmentManager.Ins.GetEqList().Count;
        Click("Canvas/Menu/ButtonList/GachaButton");
        Click(Buttons + "RareWeaponButton");
        Assert.Equal(1000L, (long)Cdm.Ins.Diamond);                 // paid when the chest opens
        Click(Chest + "Image");
        var eq = EquipmentManager.Ins.GetEqList().Last();
        Assert.Equal(count + 1, EquipmentManager.Ins.GetEqList().Count);
        // 1000 − 200 = 800 once the chest is opened.
        Assert.Equal(800L, (long)Cdm.Ins.Diamond);
        Assert.Equal(EquipmentBase.Types.Weapon, eq.Type);
        // A rare piece's Rate lies in 3..6, both ends included.
        Assert.InRange(eq.Rate, 3, 6);
        Assert.Equal(eq.Name, Game.Text(Chest + "GetWindow/Background/Name"));
        Assert.Equal("800", Game.Text("Canvas/Menu/GachaPanel/Diamond"));
        Assert.NotNull(Game.Click(Chest + "Image"));                // a chest opens once
        Click(Chest + "CloseButton");
        // Closing removes the chest object itself rather than hiding it.
        Assert.Null(Game.Find(Chest));
    }

    [Fact]
    public void AnSRareDrawTakesSixHundredAndTheButtonsFollowTheDiamondsLeft()
    {
        StartMain();
        Cdm.Ins.Diamond = 799;
        Click("Canvas/Menu/ButtonList/GachaButton");
        Click(Buttons + "sRareShieldButton");
        Click(Chest + "Image");
        var eq = EquipmentManager.Ins.GetEqList().Last();
        // 799 − 600 = 199.
        Assert.Equal(199L, (long)Cdm.Ins.Diamond);
        Assert.Equal(EquipmentBase.Types.Shield, eq.Type);
        Assert.InRange(eq.Rate, 6, 8);
        // No option of the sRare piece is left with BaseId 0.
        Assert.DoesNotContain(eq.Options, o => o.BaseId == 0);
        Assert.NotNull(Game.Click(Buttons + "RareArmorButton"));    // 199 is short of 200
        // 199 is also short of the sRare price of 600.
        Assert.NotNull(Game.Click(Buttons + "sRareAccesorryButton"));
    }

    [Fact]
    public void AFullBagStopsTheDrawAndShowsTheError()
    {
        StartMain();
        Cdm.Ins.Diamond = 1000;
        Click("Canvas/Menu/ButtonList/GachaButton");
        Shown("Canvas/Menu/GachaPanel/ErrorMessage", false);
        Click(Buttons + "RareAccesorryButton");
        // The chest is already on screen while the bag is filled to its limit.
        while (EquipmentManager.Ins.CanGetEq()) { EquipmentManager.Ins.CreateEquipment(1, false, 0); }
        Click(Chest + "Image");                                     // the chest stays shut
        Assert.Equal(1000L, (long)Cdm.Ins.Diamond);
        // No piece was added, so the bag stays at 20 of 20.
        Assert.Equal("20/20", EquipmentManager.Ins.GetBagSize());
        Click(Chest + "CloseButton");

        Click("Canvas/Menu/ButtonList/GachaButton");
        // Reopening the panel with a full bag shows the error and refuses further draws.
        Shown("Canvas/Menu/GachaPanel/ErrorMessage");
        Assert.NotNull(Game.Click(Buttons + "RareWeaponButton"));
    }
}
