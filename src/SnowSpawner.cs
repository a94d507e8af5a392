/*
 * Every spawnWait seconds, without end, spawns a random snowflake prefab at a random x along the
 * top edge of this RectTransform and parents it to this object.
 */
using System.Collections;
using UnityEngine;

public class SnowSpawner : MonoBehaviour
{
    private Vector3 spawnPosition;
    private RectTransform rt;
    private GameObject snowBall;

    public GameObject[] snowBalls;
    public float spawnWait;

    void Start()
    {
        rt = GetComponent<RectTransform>();
        StartCoroutine(SpawnSnow());
    }

    private IEnumerator SpawnSnow()
    {

        while (true)
        {
            // If snowBalls is empty, Random.Range(0, 0) returns 0 and the indexing throws, which
            // ends the coroutine.
            snowBall = snowBalls[Random.Range(0, snowBalls.Length)];
            // x falls between anchoredPosition.x and that plus the rect width, and y is
            // anchoredPosition.y plus the height. For example, anchor (0, 0) with an 800x600 rect
            // gives x in 0 to 800 and y = 600. The result is passed to Instantiate as a world
            // position.
            spawnPosition = new Vector2(Random.Range(rt.anchoredPosition.x, rt.anchoredPosition.x + rt.rect.width),
                                        rt.anchoredPosition.y + rt.rect.height);
            GameObject newBall = Instantiate(snowBall, spawnPosition, rt.rotation);
            newBall.transform.parent = gameObject.transform;
            yield return new WaitForSeconds(spawnWait);
        }
    }
}
