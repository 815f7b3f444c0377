/*
 * Spawns short-lived effects such as level-ups, warnings, damage numbers, misses, gold, treasure
 * drops and pickup messages under Canvas/Top, and plays matching sounds. Each effect instantiates
 * a Resources prefab through InvokeCtrl, parents it to top, optionally places it at the character
 * or enemy and schedules its own destruction. InvokeCtrl also runs the delayed or repeated sound
 * calls. Scene objects are found lazily and cached until DestroyIns drops the instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class EffectCtrl {

	// インスタンス
	private static EffectCtrl instance;

	// トップ
	private Transform top;
	private Transform chara;
	private Transform enemy;

	/// <summary>
	/// The transform is found on first use and cached, but its position is read on each call, so
	/// effects follow the current placement.
	/// </summary>
	private Vector2 cPosition {
		get {
			if ( chara == null ) {chara = GameObject.Find( "Main/Background/Chara/Anim" ).transform;}
			return chara.position;
		}
	}
	private Vector2 ePosition {
		get {
			if ( enemy == null ) {enemy = GameObject.Find( "Main/Background/EnemyWait" ).transform;}
			return enemy.position;
		}
	}

	// 外部から呼出す為の静的インスタンス
	public static EffectCtrl Ins {
		get { 
			if (instance == null) {
				instance = new EffectCtrl();
			}
			return instance;
		}
	}

	// コンストラクタをprivateにすることで、外部からのインスタンス化を防ぐ
	private EffectCtrl() {
		// Runs on the first Ins access, so Canvas/Top must exist in the loaded scene by then.
		top = GameObject.Find( "Canvas/Top" ).transform;
	}

	// デストラクタ
	public void DestroyIns() {
		instance = null;
	}

	public void Shake(Transform target){
		iTween.PunchScale( target.gameObject , new Vector3(.3f, .3f, .3f) , 0.3f );
	}

	public void LvUp(){
		Transform tr = InvokeCtrl.Ins.Inst( Resources.Load<GameObject>("Prefabs/Effect/LvUp") );
		// SetParent with false keeps the prefab's local values; the world position is assigned
		// afterwards to put the effect on the character.
		tr.SetParent( top , false );
		tr.position = cPosition;
		InvokeCtrl.Ins.Dest( tr , 0.5f );
	}

	public void Warning(){
		AudioCtrl.Ins.Play( AudioCtrl.Sound.Warning );

		Transform tr = InvokeCtrl.Ins.Inst( Resources.Load<GameObject>("Prefabs/Effect/Warning") );
		tr.SetParent( top , false );
		InvokeCtrl.Ins.Dest( tr , 1 );
	}

	public void DamageToChara( bool isCritical , long dmg ){

		Damage( "DamageChara" , isCritical , dmg , cPosition , ( isCritical ) ? AudioCtrl.Sound.DamageCritical : AudioCtrl.Sound.Damage );
	}

	public void DamageToEnemy( bool isCritical , long dmg ){

		Damage( "DamageEnemy" , isCritical , dmg , ePosition , ( isCritical ) ? AudioCtrl.Sound.DamageEnCritical : AudioCtrl.Sound.DamageEn );
	}

	private void Damage( string name , bool isCritical , long dmg , Vector2 pos, AudioCtrl.Sound so ){
		
		Transform tr = InvokeCtrl.Ins.Inst( Resources.Load<GameObject>("Prefabs/Effect/" + name ) );
		// Damage uses NumCvt's short form, so 1234 shows as 1.2a.
		tr.Find( "Text" ).GetComponent<Text>().text = NumCvt.Long2String( dmg );
		tr.Find( "Text" ).GetComponent<Outline>().effectColor = ( isCritical ) ? ColorCtrl.Get( ColorCtrl.Color.Red ) : ColorCtrl.Get( ColorCtrl.Color.Black );
		tr.Find( "CriticalText" ).GetComponent<Text>().enabled = isCritical;
		tr.SetParent( top , false );
		tr.position = pos;
		AudioCtrl.Ins.Play (so);
		InvokeCtrl.Ins.Dest( tr , 0.5f );
	}

	public void DamageMissToChara(){
		DamageMiss( cPosition );
	}

	public void DamageMissToEnemy(){
		DamageMiss( ePosition );
	}

	private void DamageMiss( Vector2 pos ){
		Transform tr = InvokeCtrl.Ins.Inst( Resources.Load<GameObject>("Prefabs/Effect/DamageMiss") );
		tr.SetParent( top , false );
		tr.position = pos;
		InvokeCtrl.Ins.Dest( tr , 0.5f );
		AudioCtrl.Ins.Play( AudioCtrl.Sound.DamageMiss );
	}

	public void GetGold(){

		Transform tr = InvokeCtrl.Ins.Inst( Resources.Load<GameObject>("Prefabs/Effect/GetGold") );
		tr.SetParent( top , false );
		tr.position = ePosition;
		InvokeCtrl.Ins.Dest( tr , 0.75f );
		int cnt = 0;
		// The Func overload calls the lambda first and waits 0.05 s only while it returns true, so
		// the sound plays 10 times over 0.45 s and stops when cnt reaches 10.
		InvokeCtrl.Ins.Do( 
			() => {
				AudioCtrl.Ins.Play( AudioCtrl.Sound.GetGold );
				cnt++;
				return cnt < 10;
			} , 0.05f );
	}

	public void Reincarnation(){
		
		Transform tr = InvokeCtrl.Ins.Inst( Resources.Load<GameObject>("Prefabs/Effect/Reincarnation") );
		tr.SetParent( top , false );
		InvokeCtrl.Ins.Dest( tr , 1.5f );
		// Waits 0.6 s once before the sound, part way through the 1.5 s effect.
		InvokeCtrl.Ins.Do (
			() => {
				AudioCtrl.Ins.Play( AudioCtrl.Sound.Reincarnation );		
			} , 0.6f );
	}

	public void DropTreasure( Enemy.Types et ){

		Transform tr = InvokeCtrl.Ins.Inst( Resources.Load<GameObject>("Prefabs/Effect/DropTreasure") );
		tr.SetParent( top , false );
		tr.position = ePosition;
		// Bosses and sub-bosses swap in gold or silver sprites; other enemy types keep the
		// prefab's sprite.
		if( et == Enemy.Types.Boss ){
			tr.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Tr/DropTreasureGold");
		}else if( et == Enemy.Types.SubBoss ){
			tr.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Tr/DropTreasureSilver");
		}
		InvokeCtrl.Ins.Dest( tr , 0.75f );
		AudioCtrl.Ins.Play( AudioCtrl.Sound.GetTreasure );
	}

	public void	GetMessage( string gold , string worldStone , string diamond , string equipment = "" , string caveStone = "" ){
		GetMessage( new string[]{ gold , worldStone , diamond , equipment , caveStone } , false );
	}

	public void	GetMessage( string[] data , bool isDrop ){

		int cu = 0;
		string[] trName = new string[]{ "Gold" , "WorldStone" , "Diamond" , "Bag" , "CaveStone" };

		Transform tr = InvokeCtrl.Ins.Inst( Resources.Load<GameObject>("Prefabs/Effect/GetMessage") );

		// Entries map to children by position, so data can hold at most five items; an empty
		// string leaves that child's active state as the prefab set it.
		foreach (var v in data) {
			if( v != string.Empty ){
				Transform now = tr.Find( trName[cu] );
				now.Find( "Text" ).GetComponent<Text>().text = v;
				ViewCtrl.SetActive( now , true );
			}
			cu++;
		}

		tr.SetParent( top , false );

		// Only drop messages move to the enemy; other messages keep the prefab's local placement
		// under top.
		if( isDrop ){
			tr.position = ePosition;
		}

		InvokeCtrl.Ins.Dest( tr , 1 );

		AudioCtrl.Ins.Play( AudioCtrl.Sound.GetGold );
	}
}
