/*
 * Gives plain classes access to Unity's Instantiate, Destroy and coroutines by routing them
 * through the InvokeCtrl component on the GameViewer object. The Action overloads wait first and
 * then act, either once or repeatedly when isLoop is set. The Func<bool> overload acts first and
 * keeps waiting between calls while it returns true.
 */
using System;
using UnityEngine;
using System.Collections;

public class InvokeCtrl : MonoBehaviour {

	// インスタンス
	private static InvokeCtrl instance;

	// 外部から呼出す為の静的インスタンス
	public static InvokeCtrl Ins {
		get { 
			if (instance == null) {
				instance = GameObject.Find("GameViewer").GetComponent<InvokeCtrl>();
			}
			return instance;
		}
	}

	public Transform Inst( GameObject prefab ){
		return Instantiate( prefab ).transform;
	}

	public void Dest(Transform tr, float delay = 0f){
		Dest( tr.gameObject , delay );
	}

	public void Dest(GameObject go, float delay = 0f){
		Destroy( go , delay );
	}

	public void Stop( Coroutine c ){
		StopCoroutine( c );
	}

	public Coroutine Do( IEnumerator ie ){
		return StartCoroutine ( ie );
	}

	public Coroutine Do( Action action ){

		return Do( action , 0f , false );
	}
	
	public Coroutine Do (Action action, float waitTime){
		
		return Do( action , waitTime , false );
	}

	public Coroutine Do (Action action, float waitTime , bool isLoop){
		
		// A looping coroutine ends only through Stop with the returned handle, or when the
		// GameViewer object is disabled or destroyed.
		return StartCoroutine ( DoProcess (action, waitTime , isLoop ) );
	}
	
	private IEnumerator DoProcess (Action action, float waitTime , bool isLoop ){
		do
        {
        	// Even with a waitTime of 0, the action runs after a yield rather than inside the Do
        	// call.
        	yield return new WaitForSeconds( waitTime );
            action();
        }
        while (isLoop);
	}

	public Coroutine Do(Func<bool> funk, float waitTime){
		
		return StartCoroutine ( DoProcess ( funk , waitTime ) );
	}
	
	private IEnumerator DoProcess(Func<bool> func, float waitTime) {
		while( func() ){
			yield return new WaitForSeconds( waitTime );
		}
	}
}
