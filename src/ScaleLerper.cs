/*
 * Changes the object's local scale from its starting value to endXscale by endYscale, keeping z.
 * The change runs as a coroutine that Unity starts from the IEnumerator Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleLerper : MonoBehaviour
{
    private Vector3 startScale;
    private Vector3 endScale;

    public float endXscale = 1.7f;
    public float endYscale = 1.7f;
    public float speed = 2f;

    IEnumerator Start()
    {
        startScale = transform.localScale;
        endScale = new Vector3(endXscale, endYscale, startScale.z);

        return ScaleLerp(startScale, endScale, speed);
    }

    public IEnumerator ScaleLerp(Vector3 a, Vector3 b, float time)
    {
        float i = 0;
        // The rate is speed divided by time, and Start passes speed as time. With the default
        // speed of 2 the rate is 1, so the change lasts about one second. The last step may push i
        // past 1, and Vector3.Lerp clamps it to b.
        float rate = 1 / time * speed;
        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            transform.localScale = Vector3.Lerp(a, b, i);
            yield return null;
        }
    }
}
