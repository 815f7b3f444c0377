/*
 * Lets the player combine ten pieces of equipment of one star rate for a chance at a new piece one
 * rate higher. Picking a rate fills the equipment list for that rate and resets the selection.
 * Toggling items fills selectedIds up to ten, and SelectEq refreshes the count, the success
 * percentage and whether the do button is enabled. The do button spends cave stones, rolls against
 * SuccessRate and deletes the selected items whether or not the roll succeeds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SynthesisWindow : Window {
	private static SynthesisWindow instance;

	private Transform eqContent;
	private Transform rateContent;
	private Transform msg;
	private Transform msg2;

	private List<int> selectedIds;

	private Button doButton;
	private Text   valText;
	private Text   cntText;
	private Text   caveStoneText;

	private int selectedRate;

	private SynthesisWindow() {
		this.selectedIds = new List<int>();

		this.rateContent = Bg.Find("RateScroll/Viewport/Content");

		var eqPrefab   = Resources.Load<GameObject>("Prefabs/SyEqButton");
		var ratePrefab = Resources.Load<GameObject>("Prefabs/SyRateButton");
		var stars      = "";

		// Builds six rate buttons whose labels grow by one star each. selectRate copies the loop
		// variable because a for loop shares one variable across iterations, and every closure
		// would otherwise see 7.
		for (var rate = 1; rate <= 6; rate++) {
			var rItem      = InvokeCtrl.Ins.Inst(ratePrefab).transform;
			var selectRate = rate;
			stars = stars + "★";
			rItem.Find("Frame/Text").GetComponent<Text>().text = stars;
			rItem.GetComponent<Button>().onClick.AddListener(() => {
				AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
				this.selectedRate = selectRate;
				// SelectRateContent whitens every rate frame, so the clicked one is turned red
				// only afterwards.
				this.SelectRateContent();
				rItem.Find("Frame").GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.Red);

				this.DeleteEqContent();
				   
				foreach (var eq   in EquipmentManager.Ins.GetEqList(selectRate)) {
					var    eqId   =  (int)eq.Id;
					var    eItem  =  InvokeCtrl.Ins.Inst(eqPrefab).transform;
					eItem.Find("Rate").GetComponent<Text>().text   = eq.RateString;
					eItem.Find("Name").GetComponent<Text>().text   = eq.Name;
					eItem.Find("Icon/Image").GetComponent<Image>().sprite     = eq.Image;
					eItem.Find("LockButton/Image").GetComponent<Image>().sprite = eq.LockImage;
					ViewCtrl.SetActive(eItem.Find("Icon/Equip"), CharaManager.Ins.IsEquip(eqId)); 
					eItem.GetComponent<Button>().onClick.AddListener(() => {
						AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
						var eFrame = eItem.Find("Frame").GetComponent<Image>();
						// Adds only while fewer than ten are picked. Otherwise the click removes
						// the id, which for an unselected item changes nothing but leaves its
						// frame white.
						if (!selectedIds.Contains(eqId) && selectedIds.Count < 10) {
							eFrame.color = ColorCtrl.Get(ColorCtrl.Color.Red);
							this.selectedIds.Add(eqId);
						} else {
							eFrame.color = ColorCtrl.Get(ColorCtrl.Color.White);
							this.selectedIds.Remove(eqId);
						}

						this.SelectEq();
					});

					eItem.SetParent(this.eqContent, false);
				}
			});
			rItem.SetParent(this.rateContent, false);
		}

		// The rate click handlers read this only when they run, which is after this assignment.
		this.eqContent = this.Bg.Find("EqScroll/Viewport/Content");
		this.msg       = this.Bg.Find("Msg");
		this.msg2      = this.Bg.Find("Msg2");
		this.valText   = this.Bg.Find("Val").GetComponent<Text>();
		this.cntText   = this.Bg.Find("Cnt").GetComponent<Text>();
		this.caveStoneText = this.Bg.Find("DoButton/CaveStone").GetComponent<Text>();

		this.doButton  = this.Bg.Find("DoButton").GetComponent<Button>();
		this.doButton.onClick.AddListener(() => {
			if (this.selectedRate == 0) {
				return;
			}

			this.SwitchWindow(false);

			// The cost is taken before the roll, so it is spent on failure too.
			Cdm.Ins.CaveStone -= this.NeedCaveStone;

			var gachaCnt = 0;
			foreach (var eqId in this.selectedIds) {
				if (EquipmentManager.Ins.GetEq(eqId).IsGacha) {
					gachaCnt++;
				}
			}

			if (RndCtrl.GetValue() < (this.SuccessRate / 100.0f)) {		// 成功
				// Three or more gacha items among the ten pass true as the second argument.
				var newEq = EquipmentManager.Ins.CreateEquipment(this.selectedRate + 1, 3 <= gachaCnt, RndCtrl.GetValue(1, 3));
				GetWindow.Show(newEq);
			} else {													// 失敗
				MessageWindow.Ins.ShowOkWindow("しっぱい", "ごうせいに\nしっぱいしました(T_T)");
			}

			foreach (var id in this.selectedIds) {
				EquipmentManager.Ins.Delete(id);
			}
			this.selectedIds.Clear();
		});
	}

	/// <summary>
	/// Starts from the shop item's Val, then adds a base and a share of the items' summed levels,
	/// both of which shrink as the rate grows. The total is capped at 100. Example: rate 3 with ten
	/// items of level 6 gives sumLv 60, so the rate adds 60 + 20 = 80 to Val. With rate 0 only Val
	/// remains.
	/// </summary>
	private int SuccessRate {
		get {
			var value = ShopManager.Ins.GetItem(ShopDefine.SP_SYNTHESIS_BOOK).Val;    // 合成成功率UPアイテム

			var sumLv = 0;
			foreach (var id in this.selectedIds) {
				var eq = EquipmentManager.Ins.GetEq(id);
				sumLv += (int)eq.Lv;
			}

			switch (this.selectedRate) {
			case 1: value += 90 + (sumLv / 2); break;
			case 2: value += 80 + (sumLv / 2); break;
			case 3: value += 60 + (sumLv / 3); break;
			case 4: value += 40 + (sumLv / 3); break;
			case 5: value += 25 + (sumLv / 4); break;
			case 6: value += 10 + (sumLv / 5); break;
			}

			return (100 <= value) ? 100 : value;
		}
	}

	private int NeedCaveStone => this.selectedRate * 10;

	public static SynthesisWindow Ins {
		get  {
			if (instance == null) {
				instance = new SynthesisWindow();
			}
			return instance;
		}
	}

	public void DestroyIns() {
		instance = null;
	}

	protected override string WinName => "SynthesisWindow";

	protected override void AfterShowWindow() {
		EquipmentViewer.Ins.Init();
		this.selectedRate = 0;
		this.SelectRateContent();

		this.DeleteEqContent();
		// Overrides the text SelectEq just wrote, since with no rate picked SuccessRate would
		// still show the shop item's value.
		this.valText.text = "0 %";
	}

	private void SelectRateContent() {
		this.caveStoneText.text = this.NeedCaveStone + "";
		this.selectedIds.Clear();
		this.SelectEq();

		ViewCtrl.SetActive(this.msg, this.NeedCaveStone > Cdm.Ins.CaveStone);
		
		foreach (var r in this.rateContent) {
			(r as Transform).Find("Frame").GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.White);
		}
	}

	private void SelectEq() {
		// Enabled only with exactly ten items and enough cave stones. msg2 stays visible until the
		// count reaches ten.
		this.doButton.interactable = (this.selectedIds.Count == 10) && (Cdm.Ins.CaveStone >= this.NeedCaveStone);
		this.valText.text = this.SuccessRate + " %";
		this.cntText.text = this.selectedIds.Count + " / 10";

		ViewCtrl.SetActive(this.msg2, this.selectedIds.Count != 10);
	}

	private void DeleteEqContent() {
		foreach (Transform e in this.eqContent) {
			InvokeCtrl.Ins.Dest(e.gameObject, 0);
		}
	}
}
