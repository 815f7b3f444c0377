using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 13: the equipment panel, its windows and the rules they rest on.</summary>
public class EquipmentTest : Play
{
    const string Panel = "Canvas/Menu/EquipmentPanel/";
    const string Kinds = Panel + "ButtonList/Viewport/Content/";
    const string Items = Panel + "ItemList/Viewport/Content/";
    const string Menu = Panel + "Menu/Viewport/Content/";
    const string Win = "Canvas/Window/";
    const string Rows = "/Background/Scroll View/Viewport/Content/";

    /// <summary>A press, then the 0.2 s the panel takes to refresh its buttons.</summary>
    static void Tap(string path) { Click(path); Game.Run(0.2f); }

    static EquipmentManager Eqs { get { return EquipmentManager.Ins; } }

    static Equipment Create(int rate, EquipmentBase.Types type, int options = 0)
    {
        return Eqs.CreateEquipment(rate, type, false, options);
    }

    static void OpenTab()
    {
        Tap("Canvas/Menu/ButtonList/EquipmentButton");
        Tap(Win + "GuideWindow/Background/OkButton");
    }

    [Fact]
    public void EquipmentTabEquipsLevelsRefinesPolishesRemovesAndDismantles()
    {
        StartMain();
        Cdm.Ins.Gold = 1000; Cdm.Ins.EqMagicScroll = 10; Cdm.Ins.BraveStone = 100;
        Cdm.Ins.CaveStone = 10; Cdm.Ins.RemovalStone = 10;
        var sword = Create(2, EquipmentBase.Types.Weapon);
        var ring = Create(1, EquipmentBase.Types.Accessory);
        OpenTab();
        Shown(Items + "ArmorContent", false);

        Tap(Kinds + "WeaponButton");
        Tap(Items + "WeponContent/EqItem(Clone)");
        Assert.Equal(sword.Name, Game.Text(Panel + "Detail/Name"));
        Tap(Menu + "EquipButton");
        Assert.Equal((int)sword.Id, CharaManager.Ins.GetEquipmentIds()[0]);
        Shown(Items + "WeponContent/EqItem(Clone)/Icon/Equip");
        Shown(Items + "WeponContent/EqItem(Clone)[0]/Icon/Equip", false);

        var gold = (long)sword.LvUpGold;
        Assert.Equal(gold.ToString(), Game.Text(Menu + "LvUpButton/Gold"));
        Tap(Menu + "LvUpButton");
        Assert.Equal(1000 - gold, (long)Cdm.Ins.Gold);
        Assert.EndsWith("+1", Game.Text(Panel + "Detail/Name"));

        Tap(Menu + "RefineButton");
        Assert.Equal(100 - 2 * 50, (long)Cdm.Ins.BraveStone);
        Assert.Equal(sword.Options[0].Description, Game.Text(Panel + "Detail/Op1"));
        Assert.NotEqual(0, sword.Options[0].BaseId);

        Tap(Menu + "MareiButton");
        Assert.False(Game.Find(Win + "MareiWindow/Background/DoButton").GetComponent<UnityEngine.UI.Button>().interactable);
        Tap(Win + "MareiWindow" + Rows + "RemovalItem(Clone)");
        Tap(Win + "MareiWindow/Background/DoButton");
        Assert.Equal(10 - 2 * 2, (long)Cdm.Ins.CaveStone);
        Assert.EndsWith(sword.Options[0].Val.ToString() + " にへんこうされました。", Game.Text(Win + "MessageWindow/Background/Message"));
        Tap(Win + "MessageWindow/Background/Ok/OkButton");

        Tap(Menu + "RemovalButton");
        Tap(Win + "RemovalWindow" + Rows + "RemovalItem(Clone)");
        Assert.Equal(10 - 3, (long)Cdm.Ins.RemovalStone);
        Assert.Equal(0, sword.Options[0].BaseId);
        Shown(Win + "RemovalWindow", false);

        Tap(Kinds + "AccesorryButton");
        Shown(Items + "WeponContent", false);
        Tap(Items + "AccesoryContent/EqItem(Clone)");
        Tap(Menu + "EquipButton");
        Shown(Win + "AcceEquipWindow");
        Tap(Win + "AcceEquipWindow" + Rows + "AcItem(Clone)[1]");
        Assert.Equal(new[] { (int)sword.Id, 2, 3, 0, (int)ring.Id, 0 }, CharaManager.Ins.GetEquipmentIds());

        Tap(Items + "AccesoryContent/EqItem(Clone)/LockButton");
        Assert.False(Game.Find(Menu + "DismantleButton").GetComponent<UnityEngine.UI.Button>().interactable);
        Tap(Items + "AccesoryContent/EqItem(Clone)/LockButton");
        Tap(Menu + "DismantleButton");
        Tap(Win + "MessageWindow/Background/YesNo/YesButton");
        Assert.Null(Eqs.GetEq(ring.Id));
        Assert.Equal(1L, (long)Cdm.Ins.BraveStone);
        Assert.Equal(0, CharaManager.Ins.GetEquipmentIds()[4]);
        Assert.Null(Game.Find(Items + "AccesoryContent/EqItem(Clone)"));
    }
}
