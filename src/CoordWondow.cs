/*
 * Singleton window that lists six image buttons. Picking one sets the character's image id, saves
 * it, refreshes the on-screen sprite and closes the window. The buttons are built once in the
 * constructor. Each time the window opens, AfterShowWindow enables ids 1 to 5 only when their shop
 * item is published and leaves id 0 untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class CoordWondow : Window {

	// インスタンス
	private static CoordWondow instance;
	
	// 外部から呼出す為の静的インスタンス
	public static CoordWondow Ins {
		get { 
			if (instance == null) {
				instance = new CoordWondow();
			}
			return instance;
		}
	}
	
	// デストラクタ
	public void DestroyIns() {
		instance = null;
	}
	
	// コンストラクタをprivateにすることで、外部からのインスタンス化を防ぐ
	private CoordWondow () {

		content = Bg.Find("Scroll View/Viewport/Content");

		GameObject basePrefab = Resources.Load<GameObject> ("Prefabs/CoordButton");

		for(int i = 0 ; i < 6 ; i++){

			// A copy of i so each click handler keeps its own value; capturing i itself would give
			// every button 6.
			int id = i;
			Transform tr = InvokeCtrl.Ins.Inst (basePrefab);
			tr.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Icon/IconCoord"+i.ToString());
			tr.GetComponent<ButtonData>().Id = id;
			tr.GetComponent<Button>().onClick.AddListener (
				() => {
					AudioCtrl.Ins.Play (AudioCtrl.Sound.LvUpButton);

					CharaManager.Ins.Chara.SetImgId (id);
					CharaManager.Ins.Save ();
					GameObject.Find("GameViewer").GetComponent<Gv>().UpdateCharaSprite();

					SwitchWindow(false);

				});
			tr.SetParent (content, false);
		}
			
		Bg.Find("CancelButton").GetComponent<Button>().onClick.AddListener ( () => {
			AudioCtrl.Ins.Play (AudioCtrl.Sound.CancelButton);
			SwitchWindow(false);
		});
	}

	private Transform content;

	protected override string WinName
	{
		get { return "CoordWondow"; }
	}

	// ウィンドウを開いた時の処理
	protected override void AfterShowWindow()
	{
		foreach(Transform child in content){

			int id = child.GetComponent<ButtonData> ().Id;

			if( id != 0 ){
				// Shop item ids are 300 plus the button id; for example, button 3 checks item 303.
				child.GetComponent<Button> ().interactable = ShopManager.Ins.GetItem (300+id).IsPublished;
			}
		}
	}

}
