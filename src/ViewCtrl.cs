/*
 * Static shortcuts for activating objects and running DOTween fades and moves on UI elements.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class ViewCtrl {

	public static void SetActive(Transform tr, bool isActive) {
		SetActive( tr.gameObject , isActive );
	}

	public static void SetActive(GameObject go, bool isActive){
		go.SetActive (isActive);
	}

	/// <summary>
	/// Tweens only the alpha channel, from the current color to alpha over time seconds, through
	/// getter and setter lambdas.
	/// </summary>
	public static void ToAlpha(Image img, float alpha, float time){

		// 透明度調整（Image専用ってのがイヤだな）
		DOTween.ToAlpha( () => img.color , color => img.color = color , alpha , time );
	}

	public static void ToAlpha(Text txt , float alpha, float time){

		DOTween.ToAlpha( () => txt.color , color => txt.color = color , alpha , time );
	}

	public static void Move(Transform tr, Vector2 destination, float time){

		// Needs a RectTransform on tr; DOMove tweens the world position, not the anchored
		// position.
		tr.GetComponent<RectTransform> ().DOMove (destination, time);
	}
		
}
