/*
 * Finds the GameManager on an active object named "New Game Object" and writes its points into
 * this object's Text. If no manager is found, it only logs a message.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.UI;

public class ScoreLoader : MonoBehaviour
{
    private void Start()
    {
        GameObject gmo = GameObject.Find("New Game Object");
        GameManager gm = gmo != null ? gmo.GetComponent<GameManager>() : null;

        if (gm != null)
        {
            gameObject.GetComponent<Text>().text = $"Ваш счет:\n{gm.Points}";
        }
        else
        {
            Debug.Log("Game manager is not found in scene. Check ScoreLoader.cs");
        }
    }
}
