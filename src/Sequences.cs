/*
 * Plays a DOTween sequence on the target: it rises while rotating, then flattens, with a relative
 * X move over the whole run.
 */
using UnityEngine;
using DG.Tweening;

/// Class that handles a Sequences demo
public class Sequences : MonoBehaviour
{
    public Transform target;

	void Start()
	{
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(target.DOMoveY(2, 1));
        mySequence.Join(target.DORotate(new Vector3(0, 135, 0), 1));
        mySequence.Append(target.DOScaleY(0.2f, 1));
        // Duration() is read after both Appends, giving 2 seconds, since the Join adds none.
        mySequence.Insert(0, target.DOMoveX(4, mySequence.Duration()).SetRelative());
        mySequence.SetLoops(4, LoopType.Yoyo);
	}
}
