/// <summary>
/// Map kinds, numbered 0 to 4 in the order declared.
/// </summary>
public enum MapType
{
    Field,
    Desert,
    SnowMountain,
    Cave,
    LavaCave,
}
