/*
 * UI button handlers that record the Boy or Girl choice on the CharacterSelectionController
 * singleton, which must already exist when they are pressed.
 */
using UnityEngine;

public class CharacterSelectionButtons : MonoBehaviour
{
    public void SelectBoy()
    {
        CharacterSelectionController.Instance.SetCharacterType(CharacterType.Boy);
    }

    public void SelectGirl()
    {
        CharacterSelectionController.Instance.SetCharacterType(CharacterType.Girl);
    }
}
