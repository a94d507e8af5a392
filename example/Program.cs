/*
 * Plays the whole game once for the hero given as the only argument. Each scene's objects are
 * built by Scenes, time is run forward with Simulation.RunSeconds between the player's actions,
 * and the state the game's scripts leave behind is printed. GameObject.Find gives null for an
 * inactive or prefab object, so each lookup by name throws unless its target is active in the
 * scene at that moment.
 */
using System.Linq;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

/// <summary>
/// The start: plays the game's scenes for the hero named on the command line, doing the engine's
/// and the player's part, and prints what the scripts produce.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // The comparison is case-sensitive, so "Girl" or a second argument prints the usage line
        // and exits with 1.
        if (args.Length != 1 || (args[0] != "girl" && args[0] != "boy"))
        {
            WriteLine("usage: dotnet run --project example -- girl|boy");
            return 1;
        }
        CharacterType hero = args[0] == "girl" ? CharacterType.Girl : CharacterType.Boy;

        MainMenuController menu = Scenes.BuildMenu();
        Simulation.RunSeconds(1);
        // The credits object was made inactive with alpha 0, so it is activated before its
        // CanvasAlphaLerp is asked to show it.
        menu.HideMainMenu();
        menu.creditMenu.SetActive(true);
        menu.creditMenu.GetComponent<CanvasAlphaLerp>().MakeVisible();
        menu.InCreditMenu(true);
        Simulation.RunSeconds(1);
        Scenes.PressEscape();
        WriteLine($"Menu: credits shown, then Escape: credits active {menu.creditMenu.activeSelf}, main menu alpha {Alpha(menu.mainMenu)}");
        menu.ShowCharacterSelectionMenu();
        Simulation.RunSeconds(1);
        // The girl's label is the right one and the boy's the left. Find reaches them only while
        // the hero-selection panel, made inactive in Scenes.BuildMenu, is active again, since
        // objects under an inactive parent are skipped.
        Text label = GameObject.Find(hero == CharacterType.Girl ? "LowerRightText" : "LowerLeftText").GetComponent<Text>();
        label.GetComponent<TextSelectionController>().Select();
        Scenes.ClickHero(hero);
        Simulation.RunSeconds(1);
        WriteLine($"Hero selection: label {label.color}, hero {CharacterSelectionController.Instance.chosenCharacterType}");
        // This is fetched while the panel is still active. After Escape the button is read through
        // this reference, because Find cannot reach an object under an inactive parent.
        Button start = GameObject.Find("Btn_StartLevel").GetComponent<Button>();
        Scenes.PressEscape();
        WriteLine($"Escape: hero selection active {menu.characterSelection.activeSelf}, label {label.color}, start button on {start.interactable}");
        // The hero is chosen again after Escape, and it is this choice that is printed next.
        menu.ShowCharacterSelectionMenu();
        Scenes.ClickHero(hero);
        Simulation.RunSeconds(1);
        float[] flakes = Object.FindObjectsOfType<SnowMover>().Select(f => f.transform.position.y).ToArray();
        WriteLine($"Chosen hero {CharacterSelectionController.Instance.chosenCharacterType}; {flakes.Length} flakes at heights {string.Join(", ", flakes.Select(y => y.ToString("F0")))}");
        WriteLine($"Sleep timeout {Screen.sleepTimeout}, title scale {GameObject.Find("Title").transform.localScale}");

        SceneManager.LoadScene("Comics");
        ComicsScroller comics = Scenes.BuildComics();
        Simulation.RunSeconds(4);
        ComicsController pages = GameObject.Find("ComicsController").GetComponent<ComicsController>();
        string shown = string.Join(", ", pages.boyObjects.Concat(pages.girlObjects).Where(p => p.activeSelf).Select(p => p.name));
        WriteLine($"Comics: pages {shown}; comic stopped at {comics.comicsRect.position}, canvas alpha {Alpha(comics.canvasToShow.gameObject)}");

        SceneManager.LoadScene("Level");
        Scenes.BuildLevel();
        Simulation.RunSeconds(0.1f);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        DialogueZone npc = Object.FindObjectsOfType<DialogueZone>().Single();
        // Both avatars start inactive, so a found BoyAvatar means it was switched on; otherwise
        // GirlAvatar is printed without being checked.
        WriteLine($"Level: hero {player.name}, avatar shown {(GameObject.Find("BoyAvatar") != null ? "BoyAvatar" : "GirlAvatar")}, NPC {npc.gameObject.name} says \"{string.Join(" ", npc.Dialogue)}\"");
        WriteLine($"Knocked back: velocity {player.GetComponent<Rigidbody2D>().velocity}");
        foreach (string name in new[] { "IcecreamPink", "IcecreamBlue" })
        {
            // PickItem runs the ice-cream's Pick and then deactivates it, so the "still there"
            // check reads False. Health began at 50 of a 100 maximum (Scenes.Hero).
            GameObject.Find(name).GetComponent<IcecreamSmall>().PickItem(player);
            WriteLine($"Picked {name}: points {GameManager.Instance.Points}, health {player.GetComponent<Health>().CurrentHealth}, tint {GameObject.Find("Level Manager").GetComponent<IcecreamColor>().iceCreamColor}, still there {GameObject.Find(name) != null}");
        }
        Simulation.RunSeconds(2);
        WriteLine($"Two seconds on: velocity {player.GetComponent<Rigidbody2D>().velocity}");

        SceneManager.LoadScene("Boss");
        (GameObject secondStage, GameObject endGame) = Scenes.BuildBoss();
        Simulation.RunSeconds(0.1f);
        WriteLine($"Boss says: {GameObject.Find("SnowmanDialogueZone").GetComponent<DialogueZone>().Dialogue[0].Replace("\n", " ")}");
        // Each stage is paired with the dialogue object whose deactivation is tested and the
        // template that replaces it on defeat. The second stage is found as
        // "SnowmanSecondStage(Clone)" because Instantiate adds that suffix to the copy's name.
        foreach ((string stage, string dialogue, GameObject next) in new[] { ("Snowman", "FirstDialogue", secondStage), ("SnowmanSecondStage(Clone)", "SecondDialogue", endGame) })
        {
            Boss($"{stage} during {dialogue}", stage);
            GameObject.Find(dialogue).SetActive(false);
            Simulation.RunSeconds(0.1f);
            Boss("After it", stage);
            Scenes.Defeat(GameObject.Find(stage), next);
            Simulation.RunSeconds(0.1f);
        }
        WriteLine($"Platforms moving: {string.Join(", ", GameObject.Find("Platforms").GetComponent<PlatformController>().platforms.Select(p => p.enabled))}");
        Simulation.RunSeconds(0.4f);
        WriteLine($"Fading out: FadeCanvas alpha {Alpha(GameObject.Find("FadeCanvas"))}");
        Simulation.RunSeconds(1);
        WriteLine($"Scene loaded: {Simulation.SceneLoaded}");

        Text score = Scenes.BuildEndGame();
        Simulation.RunSeconds(0.1f);
        WriteLine($"EndGame: {score.text.Replace("\n", " ")}");

        SceneManager.LoadScene("Menu");
        Scenes.BuildMenu();
        Simulation.RunSeconds(0.1f);
        WriteLine($"Menu again: {Object.FindObjectsOfType<CharacterSelectionController>().Length} hero choice, {CharacterSelectionController.Instance.chosenCharacterType}");
        Scenes.PressEscape();
        WriteLine($"Escape on the main menu: quit asked {Simulation.QuitAsked}");
        return 0;
    }

    /// <summary>
    /// This throws if the object has no CanvasGroup. It uses two decimals, so an alpha of 0.5
    /// prints as 0.50.
    /// </summary>
    private static string Alpha(GameObject gameObject)
    {
        return gameObject.GetComponent<CanvasGroup>().alpha.ToString("F2");
    }

    /// <summary>
    /// Reports whether the first Player-tagged object's weapon is permitted, and whether the
    /// stage's AIWalk and AIShootOnSight, both made disabled in Scenes.Stage, are now enabled.
    /// </summary>
    private static void Boss(string when, string stage)
    {
        GameObject snowman = GameObject.Find(stage);
        bool weapon = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterHandleWeapon>().AbilityPermitted;
        WriteLine($"{when}: weapon permitted {weapon}, walks {snowman.GetComponent<AIWalk>().enabled}, shoots {snowman.GetComponent<AIShootOnSight>().enabled}");
    }
}
