/// <summary>
/// Its only value is Up, which ShootTextProController sets on each text it makes.
/// </summary>
public enum TextMoveType
{
    Up,
}
