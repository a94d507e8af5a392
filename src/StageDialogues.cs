/*
 * Runs a two-stage snowman fight. Each stage first shows a dialogue object and waits until it is
 * deactivated. It then re-enables the player's weapon and turns on the stage's AIWalk and
 * AIShootOnSight. The second stage begins once the first stage object is inactive, and it also
 * sets the platforms moving through PlatformController.
 */
using MoreMountains.CorgiEngine;
using System.Collections;
using UnityEngine;

public class StageDialogues : MonoBehaviour
{
    public PlatformController pc;

    private GameObject player;
    private GameObject firstStage;
    private GameObject secondStage;
    private GameObject firstDialogue;
    private GameObject secondDialogue;

    private bool stageActivated;

    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        player.GetComponent<CharacterHandleWeapon>().AbilityPermitted = false;

        // GameObject.Find sees only active objects, so both dialogues are looked up while still
        // active and only then hidden. Hiding one before the lookup would make Find miss it.
        firstStage = GameObject.Find("Snowman");
        firstDialogue = GameObject.Find("FirstDialogue");
        firstDialogue.SetActive(false);

        secondDialogue = GameObject.Find("SecondDialogue");
        secondDialogue.SetActive(false);

        StartCoroutine(EnableStage(firstStage, firstDialogue));
    }

    void Update()
    {
        // stageActivated makes this branch run only once. The second stage is found by its clone
        // name, so an active "SnowmanSecondStage(Clone)" must exist in that frame.
        if (!firstStage.activeSelf && !stageActivated)
        {
            secondStage = GameObject.Find("SnowmanSecondStage(Clone)");

            if (pc != null)
                pc.EnablePlatformsMoving();

            StartCoroutine(EnableStage(secondStage, secondDialogue));
            stageActivated = true;
        }

        // Once the second stage is inactive, this logs again on every following frame.
        if (stageActivated && !secondStage.activeSelf)
        {
            Debug.Log("GameOver");
        }
    }

    IEnumerator EnableStage(GameObject stage, GameObject dialogue)
    {
        dialogue.SetActive(true);

        while (dialogue.activeSelf) yield return null;

        // Runs only after the dialogue object has been deactivated elsewhere, checked once per
        // frame by the loop above.
        player.GetComponent<CharacterHandleWeapon>().AbilityPermitted = true;
        stage.GetComponent<AIWalk>().enabled = true;
        stage.GetComponent<AIShootOnSight>().enabled = true;
    }
}
