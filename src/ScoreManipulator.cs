/*
 * At start, overwrites the GameManager's points with pointsAfterInitialization when an active
 * object named "New Game Object" exists. Otherwise it does nothing.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;

public class ScoreManipulator : MonoBehaviour
{
    GameObject gmo;
    GameManager gm;
    public int pointsAfterInitialization;

    void Start () {
        gmo = GameObject.Find("New Game Object");

        if (gmo != null)
        {
            gm = gmo.GetComponent<GameManager>();
            gm.SetPoints(pointsAfterInitialization);
        }
	}
}
