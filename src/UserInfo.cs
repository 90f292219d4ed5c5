/*
 * Plain data for the player's skill levels, crystals and checkpoint.
 */
using System.Collections.Generic;

public class UserInfo
{
    public Dictionary<SkillEnum, int> UserCurrentSkills;
    public long Diamond;
    public int Checkpoint;
}
