/*
 * Drives the main menu, character selection and credits panels through their fade components. It
 * maps Escape onto going back: from credits or character selection to the main menu, or quitting
 * from the main menu. canExit and inCreditMenu record which panel is in front. The Show and Hide
 * methods and the two public setters keep these flags current.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    /// <summary>
    /// True while the main menu is the front panel; Escape then quits the application.
    /// </summary>
    private bool canExit;
    private bool inCreditMenu;

    public GameObject mainMenu;
    public GameObject characterSelection;
    public GameObject creditMenu;

    private List<GameObject> nonMainMenuObjects = new List<GameObject>();

    public void ExitPossible(bool bl)
    {
        canExit = bl;
    }

    public void InCreditMenu(bool bl)
    {
        inCreditMenu = bl;
    }

    private void Start ()
    {
        canExit = true;
        inCreditMenu = false;

        nonMainMenuObjects.Add(mainMenu);
        nonMainMenuObjects.Add(characterSelection);

        // Character selection is activated, shown and then hidden with disabling straight away.
        // This leaves it non-interactive and switches it off after its controller's delay.
        // Activating it first means its Awake has run, so its CanvasGroup is cached.
        characterSelection.GetComponent<CanvasGroup>().interactable = false;
        characterSelection.SetActive(true);
        characterSelection.GetComponent<CanvasFadingController>().MakeVisible();
        characterSelection.GetComponent<CanvasFadingController>().MakeInvisible(true);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Credits are checked first. Escape there fades the credits out, deactivates them and
            // brings the main menu back.
            if (inCreditMenu)
            {
                HideCreditMenu();
                canExit = true;
                mainMenu.GetComponent<CanvasFadingController>().MakeVisible();
                inCreditMenu = false;
            }
            else
            {
                if (canExit)
                {
                    Application.Quit();
                }
                else
                {
                    ShowMainMenu();
                }
            }
        }
    }

    public void HideMainMenu()
    {
        mainMenu.GetComponent<CanvasFadingController>().MakeInvisible(true);
    }

    public void HideCharacterSelectionMenu()
    {
        characterSelection.GetComponent<CanvasFadingController>().MakeInvisible(true);
        // These objects are found by name, and GameObject.Find skips inactive objects, so they
        // must be active at this point or the call throws a NullReferenceException. The two
        // character canvases fade without being disabled.
        GameObject.Find("BoyCanvas").GetComponent<CanvasFadingController>().MakeInvisible(false);
        GameObject.Find("GirlCanvas").GetComponent<CanvasFadingController>().MakeInvisible(false);

        GameObject.Find("LowerLeftText").GetComponent<TextSelectionController>().Deselect();
        GameObject.Find("LowerRightText").GetComponent<TextSelectionController>().Deselect();
        // The start button is made non-interactive together with the cleared text highlights.
        GameObject.Find("Btn_StartLevel").GetComponent<UnityEngine.UI.Button>().interactable = false;
    }

    public void HideCreditMenu()
    {
        creditMenu.GetComponent<CanvasAlphaLerp>().MakeInvisible();
        // MakeInvisible fades over fadeDuration and MakeSelfInactive switches the object off after
        // that same duration, so deactivation comes when the fade should be done.
        creditMenu.GetComponent<CanvasAlphaLerp>().MakeSelfInactive();
    }

    public void ShowCharacterSelectionMenu()
    {
        HideMainMenu();
        characterSelection.SetActive(true);
        characterSelection.GetComponent<CanvasFadingController>().MakeVisible();
        // While character selection is shown, Escape returns to the main menu instead of quitting.
        canExit = false;
    }

    public void ShowMainMenu()
    {
        HideCharacterSelectionMenu();
        mainMenu.GetComponent<CanvasFadingController>().MakeVisible();
        canExit = true;
    }
}
