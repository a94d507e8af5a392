/*
 * Fades the "FadeCanvas" group from transparent to opaque, then loads the "EndGame" scene through
 * a LevelSelector.
 */
using MoreMountains.CorgiEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndGame : MonoBehaviour
{
    CanvasGroup fadingGroup;
    LevelSelector ls;
    float speed = 2;

    void Start()
    {
        ls = new LevelSelector();
        fadingGroup = GameObject.Find("FadeCanvas").GetComponent<CanvasGroup>();
        StartCoroutine(FadeOut());
    }

    public IEnumerator FadeOut()
    {
        float i = 0;
        // This evaluates left to right as (1 / speed) * speed, which is 1 for any non-zero speed,
        // so i reaches 1 after about one second.
        float rate = 1 / speed * speed;

        while (i < 1)
        {
            i += Time.deltaTime * rate;
            fadingGroup.alpha = Mathf.Lerp(0, 1, i);
            yield return null;
        }

        ls.SetLevelName("EndGame");
        ls.GoToLevel();
    }
}
