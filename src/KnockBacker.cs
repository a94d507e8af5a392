/*
 * On start, pushes the Player-tagged body away from this object with a single impulse. After
 * secondsTillTurnOffForce real seconds, it sets the player's velocity to zero.
 */
using System.Collections;
using UnityEngine;

public class KnockBacker : MonoBehaviour
{
    private Rigidbody2D playerRb;

    public float thrustX = 200f;
    public float thrustY = 200f;
    public float secondsTillTurnOffForce = 2f;
    private int mult = 1;

    void Start()
    {
        playerRb = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
        Forcing();
    }

    private void Forcing()
    {
        // A player to the left of this object is pushed left (mult -1), otherwise right. When the
        // player is above y = -15, the vertical thrust is dropped, leaving only the horizontal
        // push.
        if (playerRb.transform.position.x < transform.position.x) mult = -1;
        if (playerRb.transform.position.y > -15f) thrustY = 0;

        playerRb.AddForce(new Vector2(thrustX * mult, thrustY), ForceMode2D.Impulse);
        StartCoroutine(DeForceAfterSec(secondsTillTurnOffForce));
    }

    private IEnumerator DeForceAfterSec(float seconds)
    {
        // The realtime wait ignores time scale. Zeroing velocity also cancels any movement the
        // player gained in the meantime.
        yield return new WaitForSecondsRealtime(seconds);
        playerRb.velocity = new Vector2(0, 0);
    }
}
