/*
 * Moves a snowflake with a 3D Rigidbody: a random fall speed set once, plus a sideways swing each
 * physics step. The flake is destroyed once it drops below y = -100.
 */
using UnityEngine;

public class SnowMover : MonoBehaviour
{
    private RectTransform rt;
    private float horizontalRate;

    public float minFallingSpeed = -10f;
    public float maxFallingSpeed = -30f;
    public float minHorizontalSpeed = -150f;
    public float maxHorizontalSpeed = 150f;

    void Start()
    {
        // With the default values, Random.Range picks between -10 and -30, so the flake falls at
        // 10 to 30 units per second.
        GetComponent<Rigidbody>().velocity = new Vector3(0, 1, 0) * Random.Range(minFallingSpeed, maxFallingSpeed);
        horizontalRate = Random.Range(minHorizontalSpeed, maxHorizontalSpeed);
        rt = GetComponent<RectTransform>();
    }

    void Update()
    {
        if (rt.position.y < -100)
        {
            Destroy(gameObject);
        }
    }

    void FixedUpdate()
    {
        // Sin(Time.time) swings between -1 and 1 about every 6.3 seconds. All flakes share that
        // phase and differ only in horizontalRate.
        GetComponent<Rigidbody>().velocity = new Vector3(Mathf.Sin(Time.time) * horizontalRate, GetComponent<Rigidbody>().velocity.y, 0);
    }
}
