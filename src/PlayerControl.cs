using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// The player's unit: it casts the skills queued on it at their own level, and at hp 0 the stage
/// is lost.
/// </summary>
public class PlayerControl : ControlBase
{
    public override ControlBase Create(Vector3 position, EnemyType unitid)
    {
        var player = Instantiate(SingletonMono<UnitManager>.Instance.playerPrefab, position, Quaternion.identity);
        player.tag = "GamePlayer";
        player.Init();
        SingletonMono<UnitManager>.Instance.AddPlayer(player);
        return player;
    }

    private void Start()
    {
        sortingGroup = GetComponent<SortingGroup>();
    }

    public override void MakeDecision()
    {
    }

    public override void Update()
    {
        base.Update();
        if (hp <= 0 && !GameControl.isStageOver)
        {
            ChangeCharacterState(CharacterEnum.Death);
        }
    }

    /// <summary>
    /// Casts one queued skill, then goes back to Idle; an unknown id is logged and cast as nothing.
    /// </summary>
    public override void Attack()
    {
        if (CheckQueue())
        {
            int skillId = skillsQueue.Dequeue();
            ISkill skill = SingletonMono<SkillManager>.Instance.GetSkill(skillId);
            if (skill == null)
            {
                Debug.LogError("Skill is Null!!" + skillId);
            }
            else
            {
                skill.EnemyCast(this, skill.GetSkillLevel());
            }
        }
        ChangeCharacterState(CharacterEnum.Idle);
    }

    public override void Death()
    {
        base.Death();
        SingletonMono<UnitManager>.Instance.RemovePlayer(this);
        GameControl.isStageOver = true;
        Debug.Log("失败！");
    }
}
