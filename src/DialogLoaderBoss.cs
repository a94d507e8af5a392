/*
 * Builds the boss's one-entry dialogue at start and hands it to the DialogueZone on the same
 * object.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;

public class DialogLoaderBoss : MonoBehaviour
{
    private string[] Dialogue;
    private DialogueZone dialogueZone;
    private CharacterSelectionController selection;
    // Use this for initialization
    void Start()
    {
        Dialogue = new string[1];
        selection = GameObject.Find("CharacterSelectionController").GetComponent<CharacterSelectionController>();

        // The first sentence depends on the chosen character. For an unlisted type, Dialogue[0]
        // stays null, and the append below yields only the second sentence, because concatenating
        // null gives an empty string.
        switch (selection.chosenCharacterType)
        {
            case CharacterType.Boy:
                Dialogue[0] = "Тебе не одолеть меня, Семыч!";
                break;

            case CharacterType.Girl:
                Dialogue[0] = "Тебе не одолеть меня, Ладушка!";
                break;

            default:
                new UnityException("There is no such Character type in DialogLoaderBoss.cs");
                break;
        }

        // The newline puts the second sentence on its own line within the same single dialogue
        // entry.
        Dialogue[0] = Dialogue[0] + "\nСамое вкусное мороженное Снежландии будет моим!";
        dialogueZone = gameObject.GetComponent<DialogueZone>();
        dialogueZone.Dialogue = Dialogue;
    }
}
