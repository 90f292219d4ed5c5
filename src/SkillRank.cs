/// <summary>
/// In rising order, so ranks compare with &lt;=.
/// </summary>
public enum SkillRank
{
    None,
    Middle,
    High,
    Combe,
    Final,
}
