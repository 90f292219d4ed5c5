/// <summary>
/// Its only value is None, which ShootTextProController sets on each text.
/// </summary>
public enum TextAnimationType
{
    None,
}
