using MoreMountains.CorgiEngine;
using System;
using UnityEngine;

public class CharactersPreloader : MonoBehaviour
{
    /// <summary>
    /// Boy prefab
    /// </summary>
    public Character boyPrefab;
    /// <summary>
    /// and its avatar for the status bar
    /// </summary>
    public GameObject boyAvatarObject;
    public Character girlPrefab;
    public GameObject girlAvatarObject;

    private Character[] PlayerPrefabs;

    private void Start()
    {

    }

    /// <summary>
    /// Checks out for the chosen character type in the menu and changes player prefad to appropriate one.
    /// </summary>
    public Character[] SetupCharacters(Character[] prefabs)
    {
        // The result is prefabs grown by one slot with the chosen hero's prefab last; a null prefabs
        // gives a one-element array.
        PlayerPrefabs = prefabs;
        ExtendDamnArrayByOne();

        // Needs CharacterSelectionController.Instance to exist; any type other than Boy or Girl
        // throws.
        switch (CharacterSelectionController.Instance.chosenCharacterType)
        {
            case CharacterType.Boy:
                PlayerPrefabs[PlayerPrefabs.Length - 1] = boyPrefab;
                boyAvatarObject.SetActive(true);
                break;

            case CharacterType.Girl:
                PlayerPrefabs[PlayerPrefabs.Length - 1] = girlPrefab;
                girlAvatarObject.SetActive(true);
                break;

            default:
                throw new UnityException("No such type of a character is setup in LevelManagerOverride. Add him.");
        }

        return PlayerPrefabs;
    }

    private void ExtendDamnArrayByOne()
    {
        if (PlayerPrefabs != null)
        {
            Character[] newOne = new Character[PlayerPrefabs.Length + 1];
            // Existing entries keep their indices and the new last slot starts null; e.g. two
            // prefabs become length 3 with index 2 free.
            Array.Copy(PlayerPrefabs, newOne, PlayerPrefabs.Length);
            PlayerPrefabs = newOne;
        }
        else
        {
            PlayerPrefabs = new Character[1];
        }


    }
}
