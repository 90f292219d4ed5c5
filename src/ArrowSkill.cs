/// <summary>
/// The archer's shot: the same plain hit as MeleeSkill, from where the archer stands.
/// </summary>
public class ArrowSkill : MeleeSkill
{
}
