/*
 * Component wrapper that forwards a Sound request to the shared AudioCtrl instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class AudioPlayer : MonoBehaviour {
	
	public void Play(AudioCtrl.Sound so){
		AudioCtrl.Ins.Play (so);
	}
}
