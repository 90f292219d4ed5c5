/*
 * Holds the player's save data in PlayerPrefs behind a lazily created singleton: crystals as a
 * string, checkpoint as an int, and skill levels as a JSON dictionary keyed by SkillEnum. The
 * first access loads everything; a save without the crystal key is treated as a new player and
 * gets defaults that are written straight back. InitUserSkill builds a fresh set of skill objects,
 * copies levels into them and saves, so GetUserSkill always returns new instances re-read from
 * storage, while SetUserSkill and SetUserDiamond write through at once.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UserManager
{
    /// <summary>
    /// PlayerPrefs keys for saved data and tutorial flags.
    /// </summary>
    public const string USER_SKILL = "UserSkill";
    public const string USER_DIAMOND = "UserDiamond";
    public const string USER_CHECKPOINT = "UserCheckpoint";

    public const string BATTLE_GUIDE = "UserBattleGuide";
    public const string SKILL_GUIDE = "SkillGuide";
    public const string BATTLE_SKILL_GUIDE = "BattleSkillGuide";

    private static UserManager instance;

    public static UserManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Created on first use; the constructor loads the save, so first access reads
                // PlayerPrefs.
                instance = new UserManager();
            }
            return instance;
        }
    }

    private List<ISkill> skillList;

    /// <summary>
    /// Raised by SetUserDiamond with the new total.
    /// </summary>
    public Action<long> DiamondChange;

    private UserInfo userInfo;

    private UserManager()
    {
        FillUserInfoData();
    }

    private void FillUserInfoData()
    {
        userInfo = new UserInfo();
        // The crystal key marks an existing save; without it, every value starts from defaults.
        if (!PlayerPrefs.HasKey(USER_DIAMOND))
        {
            // New players start with 500 crystals at checkpoint 1.
            userInfo.Diamond = 500;
            userInfo.Checkpoint = 1;

            userInfo.UserCurrentSkills = new Dictionary<SkillEnum, int>();
            // Treats SkillEnum values as 1..N with no gaps, so i runs over every name. The
            // eight listed skills start at level 1 and the rest at 0.
            for (int i = 1; i < Enum.GetNames(typeof(SkillEnum)).Length + 1; i++)
            {

                if (i == (int)SkillEnum.WaterLowSkill 
                    || i == (int)SkillEnum.FireLowSkill 
                    || i == (int)SkillEnum.StoneLowSkill
                    || i == (int)SkillEnum.DefenseLowSkill 
                    || i == (int)SkillEnum.WaterMiddleSkill 
                    || i == (int)SkillEnum.FireMiddleSkill
                    || i == (int)SkillEnum.StoneMiddleSkill  
                    || i == (int)SkillEnum.DefenseMiddleSkill)
                {
                    userInfo.UserCurrentSkills[(SkillEnum)i] = 1;
                }
                else
                {
                    userInfo.UserCurrentSkills[(SkillEnum)i] = 0;
                }

            }

            // Builds the skills from the default levels and writes them to USER_SKILL.
            InitUserSkill();

            SetUserDiamond(userInfo.Diamond);

            SetUserCheckPoint(userInfo.Checkpoint);
        }
        else
        {
            userInfo.Checkpoint = PlayerPrefs.GetInt(USER_CHECKPOINT);
            // Crystals are written as a string in SetUserDiamond, as a float loses counts above
            // 2^24; a save written as a float before that is read back through the default.
            userInfo.Diamond = long.Parse(PlayerPrefs.GetString(USER_DIAMOND, ((long)PlayerPrefs.GetFloat(USER_DIAMOND)).ToString()));
            Debug.Log(PlayerPrefs.GetString(USER_SKILL));
            // A skill id missing from this dictionary makes the lookups in InitUserSkill throw.
            userInfo.UserCurrentSkills = JsonObjectSerializer.Instance.Deserialize<Dictionary<SkillEnum, int>>(PlayerPrefs.GetString(USER_SKILL));
            
            InitUserSkill();
        }

        InitUserGuide();
    }

    /// <summary>
    /// Sets each guide flag to "true" only when it was never saved, so flags changed elsewhere are
    /// kept.
    /// </summary>
    private void InitUserGuide()
    {
        if (!PlayerPrefs.HasKey(BATTLE_GUIDE))
        {
            PlayerPrefs.SetString(BATTLE_GUIDE, "true");
        }
        if (!PlayerPrefs.HasKey(SKILL_GUIDE))
        {
            PlayerPrefs.SetString(SKILL_GUIDE, "true");
        }
        if (!PlayerPrefs.HasKey(BATTLE_SKILL_GUIDE))
        {
            PlayerPrefs.SetString(BATTLE_SKILL_GUIDE, "true");
        }
    }

    /// <summary>
    /// Creates the 21 skill objects and gives each its saved level by casting its id to SkillEnum,
    /// then saves the levels back.
    /// </summary>
    private void InitUserSkill()
    {
        skillList = new List<ISkill>();
        skillList.Add(new WaterLowSkill());
        skillList.Add(new FireLowSkill());
        skillList.Add(new StoneLowSkill());
        skillList.Add(new DefenseLowSkill());
        skillList.Add(new WaterMiddleSkill());
        skillList.Add(new FireMiddleSkill());
        skillList.Add(new StoneMiddleSkill());
        skillList.Add(new DefenseMiddleSkill());
        skillList.Add(new WaterHighSkill());
        skillList.Add(new WaterFireSkill());
        skillList.Add(new WaterDefenseSkill());
        skillList.Add(new FireStoneSkill());
        skillList.Add(new FireWaterSkill());
        skillList.Add(new FireDefenseSkill());
        skillList.Add(new StoneHighSkill());
        skillList.Add(new WaterStoneSkill());
        skillList.Add(new StoneDefenseSkill());
        skillList.Add(new DefenseFireSkill());
        skillList.Add(new DefenseWaterSkill());
        skillList.Add(new DefenseHighSkill());
        skillList.Add(new FinalSkill());

        foreach (var item in skillList)
        {
            item.SetSkillLevel(userInfo.UserCurrentSkills[(SkillEnum)item.GetId()]);
        }

        // Writes the merged dictionary back, so entries for ids not in this list stay as loaded.
        SetUserSkill(skillList);
    }

    public long GetUserDiamond()
    {
        return userInfo.Diamond;
    }
    public List<ISkill> GetUserSkill()
    {
        // Reloads levels from storage, so a level set on earlier skill objects but never saved is
        // not seen.
        userInfo.UserCurrentSkills = JsonObjectSerializer.Instance.Deserialize<Dictionary<SkillEnum, int>>(PlayerPrefs.GetString(USER_SKILL));
        InitUserSkill();
        return skillList;
    }

    public int GetCheckpoint()
    {
        return userInfo.Checkpoint;
    }

    /// <summary>
    /// Updates only the listed skills' entries, then serialises the whole dictionary to USER_SKILL.
    /// </summary>
    public void SetUserSkill(List<ISkill> skills)
    {
        foreach (var item in skills)
        {
            userInfo.UserCurrentSkills[(SkillEnum)item.GetId()] = item.GetSkillLevel();
        }
        string skill = JsonObjectSerializer.Instance.Serialize<Dictionary<SkillEnum, int>>(userInfo.UserCurrentSkills);
        Debug.Log("用户技能信息:" + skill);
        PlayerPrefs.SetString(USER_SKILL, skill);
    }

    public void SetUserDiamond(long diamond)
    {
        userInfo.Diamond = diamond;
        PlayerPrefs.SetString(USER_DIAMOND, diamond.ToString());
        // Listeners, such as the detail screen's crystal label, receive the new total.
        DiamondChange?.Invoke(diamond);
    }

    public void SetUserCheckPoint(int checkpoint)
    {
        userInfo.Checkpoint = checkpoint;
        PlayerPrefs.SetInt(USER_CHECKPOINT, checkpoint);
    }
}
