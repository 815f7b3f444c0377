using UnityEngine;
using DG.Tweening;

/// Class that handles all examples related to BASICS.
public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

	void Start()
	{
        // Global preferences
        // You can set these anywhere in your game, as long as you do BEFORE using DOTween for the first time
        // (otherwise they will not be applied).
        // I suggest setting them right away at your game Start, as in this example.

        // SAFE MODE prevents all NULL object errors and other minor errors,
        // but is a bit slower and all errors will be silent
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Show some examples
        // Base (looping position-relative movements using different notations)
        cubeA.DOMove(new Vector3(-2, 2, 0), 1)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);    // Looping position-relative moves using the Transform's shortcut method and Vector3 as End Value
        // Same movement as cubeA, but through a getter and setter. SetRelative makes (-2, 2, 0) an
        // offset from the start position, and -1 loops make the yoyo endless.
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);    // Looping position-relative moves using DOTween's approach with custom getter/setter and Vector3 as End Value
    }
}
