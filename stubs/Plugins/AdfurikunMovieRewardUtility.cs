// Stand-in for the Adfurikun rewarded-movie ad component, AdfurikunMovieRewardUtility (not the SDK itself): a movie is always ready;
// playing it reports its end, watched to the end, on a later frame to MovieFinished.
using System;
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
    public Action MovieFinished;

    public bool isPreparedMovieReward() { return true; }

    public void playMovieReward() { StartCoroutine(Play()); }

    IEnumerator Play()
    {
        yield return null;
        if (MovieFinished != null) { MovieFinished(); }
    }
}
