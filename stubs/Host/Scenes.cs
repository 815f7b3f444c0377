// Stand-in for the Unity player's scene files (not Unity's scenes): each declaration names only the
// objects whose behaviours must run without being looked up, in the order their Start must run, and the
// paths that start hidden. Everything else the scripts look up is made by the engine stand-in's scene.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    static readonly string[] Windows = {
        "AcceEquipWindow", "ArchiveWindow", "BatchDismantleWindow", "CodeInputWindow", "CoordWondow", "DebugWindow",
        "FusionWindow", "GuideWindow", "HelpWindow", "MareiWindow", "MessageWindow", "OtherGameWindow", "RankingWindow",
        "RecodeWindow", "ReincarnationWindow", "RemovalWindow", "SettingWindow", "SubMenuWindow", "SynthesisWindow",
        "TermWindow",
    };

    /// <summary>Objects (path and components, in order) and hidden paths of each scene.</summary>
    static readonly Dictionary<string, Tuple<Tuple<string, Type[]>[], string[]>> declarations =
        new Dictionary<string, Tuple<Tuple<string, Type[]>[], string[]>> {
        { "Loading", Declare(new[] {
                Obj("LoadingManager", typeof(LoadingManager)),
                Obj("Main Camera", typeof(Camera), typeof(CameraCtrl)),
            }, "Canvas/Background/Image", "Canvas/Background/CompanyName") },
        { "Prologue", Declare(new[] {
                Obj("Canvas/Curtain", typeof(Animator), typeof(FadeAnim)),
                Obj("Canvas/Curtain/Text", typeof(Animator), typeof(FadeAnim)),
                Obj("PrologueViewer", typeof(AudioSource), typeof(PrologueViewer)),
                Obj("Main Camera", typeof(Camera), typeof(CameraCtrl)),
            }, "Canvas/NameInputWindow") },
        { "Main", Declare(new[] {
                Obj("Audio", typeof(AudioCtrl)),
                Obj("Audio/Bgm", typeof(AudioSource)),
                Obj("Audio/Se", typeof(AudioSource)),
                Obj("GameViewer", typeof(Gv), typeof(InvokeCtrl), typeof(Communication), typeof(LeaveBonus)),
                Obj("AppCInitObj", typeof(AppCInit)),
                Obj("Main Camera", typeof(Camera), typeof(CameraCtrl)),
                Obj("Canvas/Menu/CharaPanel/Status/Viewport/Content/General/LvUp10Button", typeof(HideButton)),
            }, MainHidden()) },
    };

    static Tuple<string, Type[]> Obj(string path, params Type[] components) { return Tuple.Create(path, components); }

    static Tuple<Tuple<string, Type[]>[], string[]> Declare(Tuple<string, Type[]>[] objects, params string[] hidden)
    {
        return Tuple.Create(objects, hidden);
    }

    static string[] MainHidden()
    {
        var hidden = new List<string> {
            "Canvas/NameInputWindow", "Canvas/Top/DebugButton", "Canvas/Menu/EquipmentPanel", "Canvas/Menu/ExchangePanel",
            "Canvas/Menu/ShopPanel", "Canvas/Menu/GachaPanel", "Canvas/Menu/SubMenuPanel", "Canvas/Menu/CharaPanel/Pet",
            "Canvas/Menu/CharaPanel/Pet/Viewport/Content/Equipment/Pet2",
            "Canvas/Menu/CharaPanel/Pet/Viewport/Content/Equipment/Pet3",
            "Canvas/Menu/CharaPanel/Status/Viewport/Content/General/LvUp10Button", "Canvas/Menu/ShopPanel/Message/Text",
            // Marks and messages whose picture or text lives in the scene; the scripts switch them on and off.
            "Canvas/Menu/GachaPanel/ErrorMessage", "Canvas/Window/ReincarnationWindow/Background/Ng",
            "Canvas/Menu/CharaPanel/Pet/Viewport/Content/Detail/LvMaxImage", "Canvas/Top/ArchiveButton/NewIcon",
            "Canvas/Menu/ButtonList/ShopButton/NewIcon",
        };
        foreach (var w in new[] { "SynthesisWindow", "FusionWindow" }) {
            hidden.Add("Canvas/Window/" + w + "/Background/Msg");
            hidden.Add("Canvas/Window/" + w + "/Background/Msg2");
        }
        // The exchange shows its Item tab first; the other tabs wait until they are chosen.
        foreach (var tab in new[] { "BookContent", "PotionContent", "LoginCoinContent" }) {
            hidden.Add("Canvas/Menu/ExchangePanel/ItemList/Viewport/Content/" + tab);
        }
        // The equipment panel opens on its weapon list (EquipmentViewer's panelType starts at Weapon).
        foreach (var c in new[] { "ArmorContent", "ShieldContent", "AccesoryContent" }) {
            hidden.Add("Canvas/Menu/EquipmentPanel/ItemList/Viewport/Content/" + c);
        }
        foreach (var w in Windows) { hidden.Add("Canvas/Window/" + w); }
        return hidden.ToArray();
    }

    /// <summary>The paths the scene declares hidden at its start.</summary>
    public static string[] Hidden(string name)
    {
        Tuple<Tuple<string, Type[]>[], string[]> d;
        return name != null && declarations.TryGetValue(name, out d) ? d.Item2 : new string[0];
    }

    /// <summary>Builds a declared scene (Player.SceneBuilder); an undeclared name is only reported.</summary>
    public static void Build(string name)
    {
        Tuple<Tuple<string, Type[]>[], string[]> d;
        if (!declarations.TryGetValue(name, out d)) {
            Console.WriteLine("scene asked for: " + name + " (not declared)");
            return;
        }
        foreach (var path in d.Item2) { GameObject.Find(path).SetActive(false); }
        foreach (var o in d.Item1) {
            var go = GameObject.Find(o.Item1);
            foreach (var t in o.Item2) { go.AddComponent(t); }
        }
    }
}
