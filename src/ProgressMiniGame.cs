using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The door and terminal mini-games: a progress bar on the mini-game's panel fills over a few
/// seconds, then the game calls TPS. Each mini-game keeps the start method that TPS names.
/// </summary>
public class ProgressMiniGame : MonoBehaviour
{
    public TPS myTps;
    public Image progressBar;
    public float duration = 3f;   // seconds to fill the bar

    protected void StartProgress(Action whenDone)
    {
        StartCoroutine(FillProgressBar(whenDone));
    }
    IEnumerator FillProgressBar(Action whenDone)
    {
        progressBar.fillAmount = 0;
        while (progressBar.fillAmount < 1)
        {
            yield return null;
            progressBar.fillAmount += Time.deltaTime / duration;
        }
        whenDone();
    }
}
