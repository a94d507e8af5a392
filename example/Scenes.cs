/*
 * Creates each scene's objects in code and performs the player's clicks and key presses. The Build
 * methods wire the fields the game's scripts read and return the objects Program inspects. Make,
 * Hidden and Panel give the common shapes: a named object with one component, an inactive object,
 * and a canvas panel with a fading controller. Templates are handed to Simulation.MakePrefab, and
 * Defeat clones one with Object.Instantiate.
 */
using System.Collections.Generic;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects each of the game's scenes holds, as Unity would load them, in the order
/// their Starts must run; and does what the player does.
/// </summary>
public static class Scenes
{
    public static MainMenuController BuildMenu()
    {
        Make<CharacterSelectionController>("CharacterSelectionController");
        // The main menu starts shown (alpha 1) and the hero selection hidden (alpha 0); see Panel.
        GameObject mainMenu = Panel("MainMenu", null, true);
        GameObject selection = Panel("CharacterSelection", null, false);
        selection.AddComponent<CharacterSelectionButtons>();
        Panel("BoyCanvas", selection, true);
        Panel("GirlCanvas", selection, true);
        // Both labels start white and carry (1, 0.8, 0) as their color after selection, which
        // Program prints back.
        foreach (string label in new[] { "LowerLeftText", "LowerRightText" })
        {
            Text text = Make<Text>(label, selection);
            text.color = new Color(1, 1, 1, 1);
            text.gameObject.AddComponent<TextSelectionController>().colorAfterSelection = new Color(1, 0.8f, 0, 1);
        }
        Make<Button>("Btn_StartLevel", selection);
        // The panel is deactivated only after its children are made. This takes the labels and the
        // start button out of the scene too, because activeInHierarchy checks each parent.
        selection.SetActive(false);

        CanvasAlphaLerp credits = Make<CanvasAlphaLerp>("Credits");
        // The credits start inactive at alpha 0 and fade over 0.5 s once shown.
        credits.groupToManipulate = credits.gameObject.AddComponent<CanvasGroup>();
        credits.groupToManipulate.alpha = 0;
        credits.fadeDuration = 0.5f;
        credits.gameObject.SetActive(false);

        SnowMover flake = Make<SnowMover>("Snowflake");
        // Adding a RectTransform replaces the flake's plain Transform (see GameObject.Attach).
        flake.gameObject.AddComponent<RectTransform>();
        flake.gameObject.AddComponent<Rigidbody>();
        Simulation.MakePrefab(flake.gameObject);
        RectTransform snowArea = Make<RectTransform>("Snow");
        // anchoredPosition writes position, so the area sits at (-400, 0, 0) and is 800 wide and
        // 300 high.
        snowArea.anchoredPosition = new Vector2(-400, 0);
        snowArea.rect = new Rect { width = 800, height = 300 };
        SnowSpawner spawner = snowArea.gameObject.AddComponent<SnowSpawner>();
        spawner.snowBalls = new[] { flake.gameObject };
        spawner.spawnWait = 0.5f;

        Make<ScreenSavingDisabler>("ScreenSavingDisabler");
        Make<ScaleLerper>("Title");
        // The controller is made last and wired to the three panels; Program reads these same
        // fields back.
        MainMenuController menu = Make<MainMenuController>("MainMenuController");
        menu.mainMenu = mainMenu;
        menu.characterSelection = selection;
        menu.creditMenu = credits.gameObject;
        return menu;
    }

    public static ComicsScroller BuildComics()
    {
        ComicsController comics = Make<ComicsController>("ComicsController");
        comics.boyObjects = new[] { Hidden("BoyPage") };
        comics.girlObjects = new[] { Hidden("GirlPage") };
        ComicsScroller scroller = Make<ComicsScroller>("ComicsScroller");
        scroller.comicsRect = Make<RectTransform>("Comic");
        scroller.comicsRect.gameObject.AddComponent<Rigidbody2D>();
        scroller.canvasToShow = Panel("ComicsCanvas", null, false).GetComponent<CanvasFadingController>();
        scroller.speed = 10;
        return scroller;
    }

    /// <summary>
    /// The "Level Manager" of a level, with the boy and girl hero prefabs and their avatars.
    /// </summary>
    public static LevelManagerOverride BuildLevelManager()
    {
        GameObject manager = new GameObject("Level Manager");
        CharactersPreloader preloader = manager.AddComponent<CharactersPreloader>();
        preloader.boyPrefab = Hero("Boy");
        preloader.girlPrefab = Hero("Girl");
        preloader.boyAvatarObject = Hidden("BoyAvatar");
        preloader.girlAvatarObject = Hidden("GirlAvatar");
        manager.AddComponent<IcecreamColor>();
        // This is added after the CharactersPreloader, which its Awake fetches with GetComponent.
        // PlayerPrefabs starts empty, so LevelManager.Awake spawns only what SetupCharacters
        // returns. The object's name lets Program find its IcecreamColor.
        LevelManagerOverride level = manager.AddComponent<LevelManagerOverride>();
        level.PlayerPrefabs = new Character[0];
        return level;
    }

    public static void BuildLevel()
    {
        BuildLevelManager();
        Make<ScoreManipulator>("ScoreManipulator");
        NPCSpawner npcs = Make<NPCSpawner>("NPCSpawner");
        npcs.transform.position = new Vector3(10, 0, 0);
        npcs.NPCBoy = Npc("Boy NPC");
        npcs.NPCGirl = Npc("Girl NPC");
        npcs.dialogueBoy = new[] { "Я Семыч." };
        npcs.dialogueGirl = new[] { "Я Ладушка." };
        // Pink carries 10 points and 30 health, and blue carries 20 and 40. Each adds one
        // ice-cream.
        Icecream("IcecreamPink", 10, 30, new Color(1, 0.5f, 0.7f, 1));
        Icecream("IcecreamBlue", 20, 40, new Color(0.4f, 0.7f, 1, 1));
        // The KnockBacker stands at x = -5. That is left of the heroes, who are spawned at the
        // Level Manager's position, the origin.
        Make<KnockBacker>("KnockBacker").transform.position = new Vector3(-5, 0, 0);
        Make<MyOwnPooler>("ObjectPooler");
        Make<DialogLoader>("DialogLoader");
    }

    /// <summary>
    /// The boss level; gives the prefabs that come in when a stage is defeated.
    /// </summary>
    public static (GameObject secondStage, GameObject endGame) BuildBoss()
    {
        BuildLevelManager();
        Make<DialogueZone>("SnowmanDialogueZone").gameObject.AddComponent<DialogLoaderBoss>();
        Stage("Snowman");
        // Only the first stage stays in the scene. The second becomes a template that Defeat
        // clones when the first is beaten.
        GameObject secondStage = Stage("SnowmanSecondStage");
        Simulation.MakePrefab(secondStage);
        // These are plain markers; Program deactivates each by name to end its dialogue stage.
        new GameObject("FirstDialogue");
        new GameObject("SecondDialogue");
        PlatformController platforms = Make<PlatformController>("Platforms");
        platforms.platforms = new List<PathMovement> { Make<PathMovement>("Platform1"), Make<PathMovement>("Platform2") };
        // Both platforms start disabled, and Program prints their enabled flags after the second
        // stage.
        platforms.platforms.ForEach(p => p.enabled = false);
        Make<StageDialogues>("StageDialogues").pc = platforms;
        // FadeCanvas starts transparent, and Program later prints its alpha.
        Make<CanvasGroup>("FadeCanvas").alpha = 0;
        GameObject endGame = Make<EndGame>("EndGame").gameObject;
        Simulation.MakePrefab(endGame);
        return (secondStage, endGame);
    }

    public static Text BuildEndGame()
    {
        Text score = Make<Text>("Score");
        score.text = "Ваш счет:";
        score.gameObject.AddComponent<ScoreLoader>();
        return score;
    }

    /// <summary>
    /// The player defeats a boss stage: it goes away and the next one comes in.
    /// </summary>
    public static void Defeat(GameObject stage, GameObject next)
    {
        // The stage is deactivated first, so Find no longer returns it. The next one is then
        // cloned at its position and rotation.
        stage.SetActive(false);
        Object.Instantiate(next, stage.transform.position, stage.transform.rotation);
    }

    /// <summary>
    /// A click on the boy or the girl in the hero selection.
    /// </summary>
    public static void ClickHero(CharacterType hero)
    {
        // CharacterSelection must be active, or Find gives null and the call throws.
        CharacterSelectionButtons buttons = GameObject.Find("CharacterSelection").GetComponent<CharacterSelectionButtons>();
        if (hero == CharacterType.Girl)
        {
            buttons.SelectGirl();
        }
        else
        {
            buttons.SelectBoy();
        }
    }

    public static void PressEscape()
    {
        Simulation.PressKey(KeyCode.Escape);
        // Each press is followed by a second of run time.
        Simulation.RunSeconds(1);
    }

    private static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        return gameObject.AddComponent<T>();
    }

    private static GameObject Hidden(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// Both alpha (1 or 0) and isVisible follow visible, so the group and its controller agree from
    /// the start.
    /// </summary>
    private static GameObject Panel(string name, GameObject parent, bool visible)
    {
        CanvasGroup group = Make<CanvasGroup>(name, parent);
        group.alpha = visible ? 1 : 0;
        CanvasFadingController fading = group.gameObject.AddComponent<CanvasFadingController>();
        fading.isVisible = visible;
        fading.speed = 5;
        fading.timeForDisablingGameObject = 0.5f;
        return group.gameObject;
    }

    private static Character Hero(string name)
    {
        Character hero = Make<Character>(name);
        // Heroes are tagged Player, which Program looks up, and they start at 50 of 100 health.
        hero.gameObject.tag = "Player";
        hero.gameObject.AddComponent<Rigidbody2D>();
        hero.gameObject.AddComponent<CharacterHandleWeapon>();
        Health health = hero.gameObject.AddComponent<Health>();
        health.CurrentHealth = 50;
        health.MaximumHealth = 100;
        Simulation.MakePrefab(hero.gameObject);
        return hero;
    }

    private static Character Npc(string name)
    {
        Character npc = Make<Character>(name);
        npc.gameObject.AddComponent<DialogueZone>();
        Simulation.MakePrefab(npc.gameObject);
        return npc;
    }

    private static void Icecream(string name, int points, int health, Color color)
    {
        IcecreamSmall icecream = Make<IcecreamSmall>(name);
        icecream.icecreamToAdd = 1;
        icecream.pointsToAdd = points;
        icecream.healthToGive = health;
        icecream.iceCreamColor = color;
    }

    private static GameObject Stage(string name)
    {
        // Both AI components start disabled. Program prints whether they are enabled during and
        // after each dialogue.
        AIWalk walk = Make<AIWalk>(name);
        walk.enabled = false;
        walk.gameObject.AddComponent<AIShootOnSight>().enabled = false;
        return walk.gameObject;
    }
}
