/// <summary>
/// Skill kinds; WaterDefenseSkill is marked Cure, and every other skill shown is marked Attack.
/// </summary>
public enum SkillType
{
    Attack,
    Defense,
    Cure,
    Summon,
}
