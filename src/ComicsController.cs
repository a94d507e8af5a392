/*
 * Shows the comic panels for the selected character by activating either boyObjects or girlObjects
 * at start.
 */
using UnityEngine;

public class ComicsController : MonoBehaviour
{
    public GameObject[] boyObjects;
    public GameObject[] girlObjects;


    void Start()
    {
        // Looks the controller up by object name rather than through Instance, so an active object
        // with exactly that name must carry the component. A character type not listed below
        // throws.
        switch(GameObject.Find("CharacterSelectionController").GetComponent<CharacterSelectionController>().chosenCharacterType)
        {
            case CharacterType.Boy:
                EnableItems(boyObjects);
                break;

            case CharacterType.Girl:
                EnableItems(girlObjects);
                break;

            default:
                throw new UnityException("There is no such character type. Check out ComicsController.cs");
        }
    }

    void EnableItems(GameObject[] items)
    {
        foreach (GameObject g in items)
        {
            g.SetActive(true);
        }
    }
    
}
