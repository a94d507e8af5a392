/// <summary>
/// Lists two character kinds, Girl and Boy, with implicit values zero and one.
/// </summary>
public enum CharacterType
{
    Girl,
    Boy
}
