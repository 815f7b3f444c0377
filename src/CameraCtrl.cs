/*
 * Letterboxes the attached camera once in Awake so its viewport keeps a 9:16 portrait ratio.
 */
using UnityEngine;

public class CameraCtrl : MonoBehaviour {	
	
	private float x_aspect = 9f;
	private float y_aspect = 16f;

	void Awake () {
		
		Camera camera = GetComponent<Camera>();
		
		Rect rect = calcAspect (x_aspect , y_aspect);
		
		camera.rect = rect;
	}

	private Rect calcAspect(float width, float height){
		
		float target_aspect = width / height;
		float window_aspect = (float)Screen.width / (float)Screen.height;
		float scale = window_aspect / target_aspect;
		// レイアウト後のカメラビューポート
		Rect viewportRect = new Rect(0.0f ,0.0f ,1.0f ,1.0f);
		
		// A screen narrower than 9:16 gives a scale below 1: at 1080x2400 the scale is 0.45/0.5625
		// = 0.8, so the view is 0.8 high and starts at y 0.1.
		if( 1.0f > scale ){ // 上下に黒帯を付ける必要がある場合
			viewportRect.x			= 0f;
			viewportRect.y			= ( 1.0f - scale ) / 2.0f;
			viewportRect.width		= 1.0f;
			viewportRect.height 	= scale;
		}
		else{ // 左右に黒帯を付ける必要がある場合
			// Wider screens get side bars instead: 1536x2048 gives a scale of 1.333, a width of
			// 0.75 and an x of 0.125.
			float rectScale			= 1.0f / scale;
			viewportRect.x			= ( 1.0f - rectScale ) / 2.0f;
			viewportRect.y			= 0f;
			viewportRect.width		= rectScale;
			viewportRect.height 	= 1.0f;
		}		
		
		return viewportRect;
	} 
}
