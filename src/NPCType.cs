/// <summary>
/// The two kinds an NPCType value can name: GUARD and DOG.
/// </summary>
public enum NPCType
{
    GUARD,
    DOG
}
