/// <summary>
/// The anchors on a unit where effects are placed.
/// </summary>
public enum ControlSkeletonEnum
{
    Head,
    Foot,
    Body,
    Weapon,
}
