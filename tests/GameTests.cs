using System.IO;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scripts through the example's scenes on a cleared engine stand-in.
/// </summary>
public class GameTests : MMEventListener<IcecreamsSmallEvent>
{
    private IcecreamsSmallEvent lastIcecreamEvent;

    /// <summary>
    /// xUnit makes a new instance for every test, so this wipes the static engine state that an
    /// earlier test left behind.
    /// </summary>
    public GameTests()
    {
        Simulation.Clear();
    }

    void MMEventListener<IcecreamsSmallEvent>.OnMMEvent(IcecreamsSmallEvent icecreamEvent)
    {
        lastIcecreamEvent = icecreamEvent;
    }

    [Fact]
    public void EscapeClosesCreditsThenLeavesHeroSelectionAndQuitsOnlyOnTheMainMenu()
    {
        MainMenuController menu = Scenes.BuildMenu();
        Simulation.RunSeconds(1);
        menu.creditMenu.SetActive(true);
        menu.creditMenu.GetComponent<CanvasAlphaLerp>().MakeVisible();
        menu.InCreditMenu(true);
        Simulation.RunSeconds(1);
        Assert.Equal(1, menu.creditMenu.GetComponent<CanvasGroup>().alpha);

        // The first Escape only closes the open credits; QuitAsked staying false shows that it did
        // not reach the main menu's quit.
        Scenes.PressEscape();
        Assert.False(menu.creditMenu.activeSelf);
        Assert.False(Simulation.QuitAsked);
        menu.creditMenu.SetActive(true);
        menu.creditMenu.GetComponent<CanvasAlphaLerp>().MakeVisible();
        Assert.True(menu.creditMenu.GetComponent<CanvasGroup>().interactable);

        menu.ShowCharacterSelectionMenu();
        Text label = GameObject.Find("LowerLeftText").GetComponent<Text>();
        label.GetComponent<TextSelectionController>().Select();
        Simulation.RunSeconds(1);
        Assert.True(label.color.b < 0.1f);
        Scenes.PressEscape();
        Assert.False(menu.characterSelection.activeSelf);
        Assert.True(label.color.b > 0.8f);
        Assert.False(menu.characterSelection.GetComponentInChildren<Button>().interactable);
        Assert.False(Simulation.QuitAsked);

        Scenes.PressEscape();
        Assert.True(Simulation.QuitAsked);
    }

    [Fact]
    public void TheHeroChoiceOutlivesASceneLoadAndASecondController()
    {
        ChooseHero(CharacterType.Girl);
        // Using == instead of Assert.NotNull goes through Unity's Object equality, where a
        // destroyed object compares equal to null.
        Assert.False(CharacterSelectionController.Instance == null);

        // Building the menu again adds a second controller; a few frames later exactly one is
        // expected to remain, still holding Girl.
        Scenes.BuildMenu();
        Simulation.RunSeconds(0.1f);
        Assert.Single(Object.FindObjectsOfType<CharacterSelectionController>());
        Assert.Equal(CharacterType.Girl, CharacterSelectionController.Instance.chosenCharacterType);
    }

    [Fact]
    public void TheLevelSpawnsTheChosenHeroAndShowsItsAvatar()
    {
        ChooseHero(CharacterType.Girl);
        LevelManagerOverride level = Scenes.BuildLevelManager();
        Simulation.RunSeconds(0.1f);
        // Unity names an instantiated copy after its source plus "(Clone)", so this checks that
        // the girl prefab was spawned as the only player.
        Assert.Equal("Girl(Clone)", Assert.Single(level.Players).gameObject.name);
        Assert.NotNull(GameObject.Find("GirlAvatar"));
        Assert.Null(GameObject.Find("BoyAvatar"));

        CharactersPreloader preloader = level.GetComponent<CharactersPreloader>();
        // The chosen hero's prefab is expected to be appended to the given array, so two boys
        // become boy, boy, girl, and null acts as an empty array.
        Character[] two = { preloader.boyPrefab, preloader.boyPrefab };
        Assert.Equal(new[] { preloader.boyPrefab, preloader.boyPrefab, preloader.girlPrefab }, preloader.SetupCharacters(two));
        Assert.Equal(new[] { preloader.girlPrefab }, preloader.SetupCharacters(null));
        CharacterSelectionController.Instance.SetCharacterType((CharacterType)7);
        Assert.Throws<UnityException>(() => preloader.SetupCharacters(null));
    }

    [Fact]
    public void TheComicShowsTheHerosPagesSlidesToMinus29AndFadesTheCanvasIn()
    {
        ChooseHero(CharacterType.Boy);
        ComicsScroller scroller = Scenes.BuildComics();
        Simulation.RunSeconds(4);
        ComicsController comics = GameObject.Find("ComicsController").GetComponent<ComicsController>();
        Assert.All(comics.boyObjects, page => Assert.True(page.activeSelf));
        Assert.All(comics.girlObjects, page => Assert.False(page.activeSelf));
        Assert.InRange(scroller.comicsRect.position.x, -29.2f, -29f);
        Assert.True(scroller.canvasToShow.GetComponent<CanvasGroup>().alpha > 0.9f);
    }

    [Fact]
    public void TheOtherHeroComesAsAnNpcWithItsDialogue()
    {
        ChooseHero(CharacterType.Boy);
        Scenes.BuildLevel();
        Simulation.RunSeconds(0.1f);
        NPCSpawner spawner = GameObject.Find("NPCSpawner").GetComponent<NPCSpawner>();
        Assert.Equal(spawner.dialogueGirl, GameObject.Find("Girl NPC(Clone)").GetComponent<DialogueZone>().Dialogue);
        Assert.Null(GameObject.Find("Boy NPC(Clone)"));
    }

    [Fact]
    public void TheBossAddressesEachHeroByName()
    {
        // Each hero needs an engine of its own, so the loop clears Simulation itself; the
        // constructor clears only once per test.
        foreach ((CharacterType hero, string name) in new[] { (CharacterType.Boy, "Семыч"), (CharacterType.Girl, "Ладушка") })
        {
            Simulation.Clear();
            ChooseHero(hero);
            Scenes.BuildBoss();
            Simulation.RunSeconds(0.1f);
            string line = GameObject.Find("SnowmanDialogueZone").GetComponent<DialogueZone>().Dialogue[0];
            Assert.StartsWith($"Тебе не одолеть меня, {name}!\n", line);
        }
    }

    [Fact]
    public void EachBossStageWaitsForItsDialogueAndTheSecondBringsThePlatforms()
    {
        ChooseHero(CharacterType.Girl);
        (GameObject secondStage, _) = Scenes.BuildBoss();
        Simulation.RunSeconds(0.1f);
        CharacterHandleWeapon weapon = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterHandleWeapon>();
        GameObject snowman = GameObject.Find("Snowman");
        Assert.False(weapon.AbilityPermitted);
        Assert.False(snowman.GetComponent<AIWalk>().enabled);

        // Deactivating the dialogue object is how the test ends it; a few frames later the hero
        // may use its weapon and the snowman shoots, while the first platform stays off.
        GameObject.Find("FirstDialogue").SetActive(false);
        Simulation.RunSeconds(0.1f);
        Assert.True(weapon.AbilityPermitted);
        Assert.True(snowman.GetComponent<AIShootOnSight>().enabled);
        PlatformController platforms = GameObject.Find("Platforms").GetComponent<PlatformController>();
        Assert.False(platforms.platforms[0].enabled);

        // Defeating the snowman is expected to switch every platform on and bring in a clone of
        // the second-stage prefab, which waits for its own dialogue before walking.
        Scenes.Defeat(snowman, secondStage);
        Simulation.RunSeconds(0.1f);
        Assert.True(platforms.platforms.TrueForAll(p => p.enabled));
        GameObject second = GameObject.Find("SnowmanSecondStage(Clone)");
        Assert.False(second.GetComponent<AIWalk>().enabled);
        GameObject.Find("SecondDialogue").SetActive(false);
        Simulation.RunSeconds(0.1f);
        Assert.True(second.GetComponent<AIWalk>().enabled);
    }

    [Fact]
    public void AnIcecreamRaisesItsEventAddsPointsGivesCappedHealthAndTints()
    {
        MMEventManager.AddListener(this);
        ChooseHero(CharacterType.Girl);
        Scenes.BuildLevel();
        Simulation.RunSeconds(0.1f);
        GameObject hero = GameObject.FindGameObjectWithTag("Player");
        IcecreamSmall pink = GameObject.Find("IcecreamPink").GetComponent<IcecreamSmall>();
        pink.PickItem(hero);
        Assert.Equal(IcecreamsSmallMethods.Add, lastIcecreamEvent.IcecreamsSmallMethod);
        Assert.Equal(pink.icecreamToAdd, lastIcecreamEvent.Icecreams);
        // Pink is expected to give 10 points and leave health at 80; blue adds 20 more points and
        // health reaches 100, the cap named in the test.
        Assert.Equal(10, GameManager.Instance.Points);
        Assert.Equal(80, hero.GetComponent<Health>().CurrentHealth);
        Assert.Equal(pink.iceCreamColor, GameObject.Find("Level Manager").GetComponent<IcecreamColor>().iceCreamColor);
        Assert.False(pink.gameObject.activeSelf);

        GameObject.Find("IcecreamBlue").GetComponent<IcecreamSmall>().PickItem(hero);
        Assert.Equal(30, GameManager.Instance.Points);
        Assert.Equal(100, hero.GetComponent<Health>().CurrentHealth);
    }

    [Fact]
    public void TheKnockBackPushesAwayRisesOnlyLowDownAndStopsAfterTwoSeconds()
    {
        // From the origin the expected push is (200, 0); with the level manager moved to (-10,
        // -15) it is (-200, 200), up and to the left.
        foreach ((Vector3 start, Vector2 push) in new[] { (new Vector3(0, 0, 0), new Vector2(200, 0)), (new Vector3(-10, -15, 0), new Vector2(-200, 200)) })
        {
            Simulation.Clear();
            ChooseHero(CharacterType.Boy);
            Scenes.BuildLevel();
            // The move happens before the first frame, so Awake and Start already see the new
            // position.
            GameObject.Find("Level Manager").transform.position = start;
            Simulation.RunSeconds(0.02f);
            Rigidbody2D hero = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
            Assert.Equal(push, hero.velocity);
            // The push still holds after about 1.92 s of play and is gone by about 2.12 s,
            // bracketing the two-second end.
            Simulation.RunSeconds(1.9f);
            Assert.Equal(push, hero.velocity);
            Simulation.RunSeconds(0.2f);
            Assert.Equal(new Vector2(0, 0), hero.velocity);
        }
    }

    [Fact]
    public void TheLevelResetsTheScoreAndTheEndShowsIt()
    {
        ChooseHero(CharacterType.Boy);
        GameManager.Instance.SetPoints(50);
        Scenes.BuildLevel();
        Simulation.RunSeconds(0.1f);
        Assert.Equal(0, GameManager.Instance.Points);
        GameManager.Instance.SetPoints(30);
        SceneManager.LoadScene("EndGame");
        Text score = Scenes.BuildEndGame();
        Simulation.RunSeconds(0.1f);
        Assert.Equal("Ваш счет:\n30", score.text);

        // With everything destroyed and no hero chosen, the end scene is expected to show only the
        // label and to log that the game manager is missing.
        Simulation.Clear();
        // Console output goes to a StringWriter while the scene runs and is put back before the
        // asserts, so the log text can be searched.
        TextWriter output = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        score = Scenes.BuildEndGame();
        Simulation.RunSeconds(0.1f);
        System.Console.SetOut(output);
        Assert.Equal("Ваш счет:", score.text);
        Assert.Contains("Game manager is not found", log.ToString());
    }

    [Fact]
    public void EndGameFadesInThenLoadsTheEndGameScene()
    {
        ChooseHero(CharacterType.Girl);
        (_, GameObject endGame) = Scenes.BuildBoss();
        Simulation.RunSeconds(0.1f);
        // Instantiating the end-game prefab starts a fade; half a second in, the canvas is about
        // half opaque and the scene is still Level, the one ChooseHero loaded.
        Object.Instantiate(endGame, new Vector3(0, 0, 0), Quaternion.identity);
        Simulation.RunSeconds(0.5f);
        Assert.InRange(GameObject.Find("FadeCanvas").GetComponent<CanvasGroup>().alpha, 0.4f, 0.6f);
        Assert.Equal("Level", Simulation.SceneLoaded);
        Simulation.RunSeconds(0.6f);
        Assert.Equal("EndGame", Simulation.SceneLoaded);
    }

    [Fact]
    public void FlakesSpawnAlongTheTopEdgeFallAndGoBelowMinus100()
    {
        Scenes.BuildMenu();
        // One frame spawns exactly one flake on the top edge, at y 300 with x within 400 either
        // way; a second later it has fallen 9 to 30 units.
        Simulation.RunSeconds(0.02f);
        SnowMover flake = Assert.Single(Object.FindObjectsOfType<SnowMover>());
        Assert.InRange(flake.transform.position.x, -400, 400);
        Assert.Equal(300, flake.transform.position.y);
        Simulation.RunSeconds(1);
        Assert.InRange(flake.transform.position.y, 270, 291);

        // Just below -100, one frame is expected to destroy the flake; == null is used because the
        // reference itself remains after Destroy.
        flake.transform.position = new Vector3(0, -101, 0);
        Simulation.RunSeconds(0.02f);
        Assert.True(flake == null);
    }

    [Fact]
    public void TitleScalesScreenStaysOnAndMakeVisibleCancelsADisable()
    {
        MainMenuController menu = Scenes.BuildMenu();
        Simulation.RunSeconds(1.1f);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(1.7f, GameObject.Find("Title").transform.localScale.x, 3);
        new GameObject("ScreenSleeps").AddComponent<ScreenSavingDisabler>().disableSleeping = false;
        Simulation.RunSeconds(0.02f);
        Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);

        CanvasFadingController mainMenu = menu.mainMenu.GetComponent<CanvasFadingController>();
        // MakeVisible right after MakeInvisible(true) is expected to cancel the pending disable,
        // so the menu is still active a second later.
        mainMenu.MakeInvisible(true);
        mainMenu.MakeVisible();
        Simulation.RunSeconds(1);
        Assert.True(menu.mainMenu.activeSelf);
    }

    /// <summary>
    /// One frame runs Awake and Start on the menu before the click stores the choice; loading Level
    /// then destroys every object that is neither kept on load nor a prefab, and sets SceneLoaded.
    /// </summary>
    private static void ChooseHero(CharacterType hero)
    {
        Scenes.BuildMenu();
        Simulation.RunSeconds(0.02f);
        Scenes.ClickHero(hero);
        SceneManager.LoadScene("Level");
    }
}
