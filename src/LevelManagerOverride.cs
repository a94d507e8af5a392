using MoreMountains.CorgiEngine;

/// <summary>
/// The level's LevelManager: the CharactersPreloader on the same object adds the hero chosen in the
/// menu to PlayerPrefabs before they are spawned.
/// </summary>
public class LevelManagerOverride : LevelManager
{
    protected override void Awake()
    {
        PlayerPrefabs = GetComponent<CharactersPreloader>().SetupCharacters(PlayerPrefabs);
        base.Awake();
    }
}
