/*
 * Keeps the chosen character type in a single instance that survives scene loads, so later scenes
 * can read which hero was picked.
 */
using UnityEngine;

public class CharacterSelectionController : MonoBehaviour
{
    private static CharacterSelectionController instance;

    public static CharacterSelectionController Instance
    {
        get
        {
            return instance;
        }
    }

    public CharacterType chosenCharacterType = CharacterType.Boy;

    public void SetCharacterType(CharacterType chosen)
    {
        chosenCharacterType = chosen;
    }

    private void Awake()
    {
        // The first instance to run Awake becomes the singleton. Any later copy destroys its own
        // game object.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != instance)
        {
            Destroy(gameObject);
        }
    }
}
