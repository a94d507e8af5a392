/*
 * Spawns the companion NPC opposite to the chosen hero at this spawner's position and rotation: a
 * girl NPC for a boy player, a boy NPC for a girl player. Each NPC carries its own dialogue array.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;

public class NPCSpawner : MonoBehaviour
{
    public Character NPCBoy;
    public Character NPCGirl;

    [Multiline]
    public string[] dialogueBoy;
    [Multiline]
    public string[] dialogueGirl;

    private CharacterType chosenChar;

    private void Start()
    {
        chosenChar = GameObject.Find("CharacterSelectionController").GetComponent<CharacterSelectionController>().chosenCharacterType;

        // The dialogues are written onto the referenced characters' DialogueZones before
        // Instantiate, so the spawned copy already has these lines.
        NPCBoy.GetComponentInChildren<DialogueZone>().Dialogue = dialogueBoy;
        NPCGirl.GetComponentInChildren<DialogueZone>().Dialogue = dialogueGirl;

        switch (chosenChar)
        {
            case CharacterType.Boy:
                Instantiate(NPCGirl.gameObject, transform.position, transform.rotation);
                break;

            case CharacterType.Girl:
                Instantiate(NPCBoy.gameObject, transform.position, transform.rotation);
                break;

            default:
                // Any other character type stops the spawn with an exception.
                throw new UnityException("The player selected character type is not supported in current version of NPCspawn.");
        }
    }

    private void Update()
    {

    }
}
