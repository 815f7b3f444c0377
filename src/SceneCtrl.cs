/*
 * Loads scenes by enum name, so Type.Main loads the scene called Main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class SceneCtrl {

	public enum Type {
		Loading			,	//	0
		Prologue		,	//	1
		Main			,	//	2
	}

	public static void Load(Type type){
		SceneManager.LoadScene( type.ToString() );
	}
}
