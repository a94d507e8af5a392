/*
 * Eases a CanvasGroup's alpha every frame toward 1 or 0, depending on isVisible. When hidden with
 * andDisable, it switches the object off after a delay. MakeVisible reactivates the object and
 * cancels any disable that is still waiting.
 */
using UnityEngine;
using System.Collections;

public class CanvasFadingController : MonoBehaviour
{
    private CanvasGroup canvas;

    public float speed = 0.5f;
    public bool isVisible;
    public float timeForDisablingGameObject;

    private void Awake()
    {
        canvas = GetComponent<CanvasGroup>();
    }

    private void Update()
    {
        if (isVisible)
        {
            // Lerping from the current alpha by speed * deltaTime closes a fixed share of the gap
            // each frame. With speed 0.5 at 60 fps that is about 0.8% per frame, so alpha
            // approaches 1 but never lands on it exactly.
            canvas.alpha = Mathf.Lerp(canvas.alpha, 1, speed * Time.deltaTime);
        }
        else
        {
            canvas.alpha = Mathf.Lerp(canvas.alpha, 0, speed * Time.deltaTime);
        }
    }

    public void MakeVisible()
    {
        gameObject.SetActive(true);
        // Cancels a DisableGameObject still waiting from an earlier MakeInvisible(true). Without
        // this, that coroutine would switch the panel off right after it was shown.
        StopAllCoroutines();
        canvas.interactable = true;
        isVisible = true;
    }

    public void MakeInvisible(bool andDisable)
    {
        isVisible = false;

        if (andDisable)
        {
            canvas.interactable = false;
            StartCoroutine(DisableGameObject());
        }
    }

    private IEnumerator DisableGameObject()
    {
        // Uses scaled time, so with a time scale of zero the object is never disabled.
        yield return new WaitForSeconds(timeForDisablingGameObject);
        gameObject.SetActive(false);
    }
}
