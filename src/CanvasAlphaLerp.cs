/*
 * Fades a CanvasGroup in or out over fadeDuration using MMFade coroutines. Each method sets
 * interactable first, so a panel that is fading out stops taking input at once. MakeSelfInactive
 * can follow MakeInvisible to switch the object off after the same duration.
 */
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CanvasAlphaLerp : MonoBehaviour
{
    public CanvasGroup groupToManipulate;
    public float fadeDuration;

    public void MakeVisible()
    {
        groupToManipulate.interactable = true;
        StartCoroutine(MMFade.FadeCanvasGroup(groupToManipulate, fadeDuration, 1f));
    }

    public void MakeInvisible()
    {
        groupToManipulate.interactable = false;
        StartCoroutine(MMFade.FadeCanvasGroup(groupToManipulate, fadeDuration, 0f));
    }

    public void MakeSelfInactive()
    {
        StartCoroutine(Deactivate(gameObject, fadeDuration));
    }

    /// <summary>
    /// The wait runs in unscaled time, so the object is still disabled when the time scale is zero.
    /// Deactivating it also stops any fade coroutine still running on it.
    /// </summary>
    private IEnumerator Deactivate(GameObject gm, float time)
    {
        yield return new WaitForSecondsRealtime(time);
        gm.SetActive(false);
    }
}
