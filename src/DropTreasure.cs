/*
 * Keeps a treasure visible for 30 seconds after Show, shakes it on its z axis every 5 seconds and
 * hides it once the time runs out.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class DropTreasure : MonoBehaviour {
  private readonly Vector3 shakeRotation = new Vector3(0f, 0f, 10f);
  private float time5s;
  private float viewTime;

  public void Show() {
    viewTime = 30f;
    ViewCtrl.SetActive(gameObject, true);
  }

  public void Close() {
    ViewCtrl.SetActive(gameObject, false);
  }

  private void Update() {
    if (0f < viewTime) {
      viewTime -= Time.deltaTime;
      // time5s starts at 0, so the first frame after the first Show already drops below zero and
      // shakes at once.
      time5s -= Time.deltaTime;

      if (time5s < 0f) {
        iTween.ShakeRotation(gameObject, shakeRotation, 2f);
        time5s = 5f;
      }
    } else {
      ViewCtrl.SetActive(gameObject, false);
    }
  }
}
