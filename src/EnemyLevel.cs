/// <summary>
/// Four enemy levels, Wolf, Tiger and Ghost, with UnKnown as the last value.
/// </summary>
public enum EnemyLevel
{
    Wolf,
    Tiger,
    Ghost,
    UnKnown,
}
