/*
 * Drives a level-scaled enemy. Create loads and instantiates an enemy prefab, rolls a random skill
 * set for the current level and hands it to InitEnemy, which scales damage and health and resets
 * the per-life counters. From then on the state machine runs it: Idle waits attackSpeed seconds,
 * MakeDecision picks a skill and queues its id, and Attack dequeues and casts it before returning
 * to Idle. MakeDecision keeps the running damage rate (cumulativeAttackPower over aliveTime)
 * between dpsMin and dpsMax. It also throttles some skills through per-instance cooldowns, which
 * Update counts down each frame along with showing floating health numbers and triggering death.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyControl : ControlBase
{
    public EnemyLevel EnemyLevel;
    public EnemyType EnemyType;
    /// <summary>
    /// Skills MakeDecision chooses from, set once by InitEnemy; subclasses that pass null here also
    /// override MakeDecision.
    /// </summary>
    protected List<ISkill> enemySkill;

    /// <summary>
    /// The EnemyType name is appended to this prefix to form the prefab load path.
    /// </summary>
    protected string EnemyPath = "SPUM/SPUM_Units/";

    /// <summary>
    /// Inspector values for the target damage-per-second band. InitEnemy scales them by level, and
    /// MakeDecision keeps the running rate between them.
    /// </summary>
    [Header("最小dps")]
    public int dpsMin = 0;
    [Header("最大dps")]
    public int dpsMax = 0;

    /// <summary>
    /// Sum of the AI attack power of every skill MakeDecision has queued; divided by aliveTime it
    /// gives the running damage rate.
    /// </summary>
    private float cumulativeAttackPower = 0;

    protected float aliveTime = 0f;
    private ISkill currentSkill;
    /// <summary>
    /// Last health value shown to the player; Update compares it with hp to emit damage or heal
    /// text.
    /// </summary>
    protected int preHp = 0;
    private ShootTextProController shootTextProController;

    /// <summary>
    /// Per-instance cooldowns: maps a skill id to the seconds left before that limited skill may be
    /// picked again.
    /// </summary>
    private Dictionary<int, float> limitSkillCountDownDic = new Dictionary<int, float>();

    /// <summary>
    /// Shared by all enemies: the limited skills and their cooldown in seconds, read by
    /// CheckLimitSkill.
    /// </summary>
    private static Dictionary<int, float> limitSkill
           = new Dictionary<int, float>
           {
               {(int)SkillEnum.LightingDragonQiege,3},
               {(int)SkillEnum.PoisonDragonQiege,3},
               {(int)SkillEnum.SummonTrapRabbit,20},
               {(int)SkillEnum.AbsSpecBuff,20},
               {(int)SkillEnum.BurstStone,10},
               {(int)SkillEnum.DefenseWaterSkill,10},
               {(int)SkillEnum.WaterDefenseSkill,10},
               {(int)SkillEnum.ImmuneBackOff,10},
           };
    /// <summary>
    /// Caches components; Update reads shootTextProController every frame.
    /// </summary>
    private void Start()
    {
        Spum = GetComponent<SPUM_Prefabs>();
        shootTextProController = GetComponent<ShootTextProController>();
        sortingGroup = GetComponent<UnityEngine.Rendering.SortingGroup>();
    }
    /// <summary>
    /// Called on an existing instance to spawn a new one. The skill set is rolled before
    /// instantiation. InitEnemy then runs on the new object's component, so scaling applies to the
    /// prefab's own inspector values. Finally the new enemy is registered with UnitManager.
    /// </summary>
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        //根据Boss阶段生成对应技能

        this.EnemyType = enemyType;
        int level = EnemySpawner.instance.GetLevel();
        List<ISkill> enemySkill = CaculateEnemySkill(level);
        int value = UnityEngine.Random.Range(0, SingletonMono<UnitManager>.Instance.endLessEnemyPrefabs.Length);
        GameObject game = ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString());
        Debug.Log("Enemy load Path:" + EnemyPath + enemyType.ToString());
        GameObject instantiatedObject = GameObject.Instantiate(game, position, EnemySpawner.instance.enemySpawnPosition.rotation);

        EnemyControl enemyControl = instantiatedObject.GetComponent<EnemyControl>();
        enemyControl.InitEnemy(enemySkill);
        SingletonMono<UnitManager>.Instance.AddEnemyControl(instantiatedObject.GetComponent<EnemyControl>());
        return enemyControl;
    }


    protected void InitEnemy(List<ISkill> enemySkill)
    {
        int level = EnemySpawner.instance.GetLevel();
        this.enemySkill = enemySkill;
        // Every stat uses the multiplier bonus * (level - 1) + 1, so level 1 keeps inspector
        // values. With AttackAddByStage 0.1 at level 3 the multiplier is 1.2, and a dpsMax of 100
        // becomes 120.
        dpsMin = (int)(dpsMin * (AttackAddByStage * (level - 1) + 1));
        dpsMax = (int)(dpsMax * (AttackAddByStage * (level - 1) + 1));
        // preHp is set to the scaled health before hp, so the first Update sees no difference and
        // shows no heal text for the scaling.
        preHp = (int)(hp * (HPAddByStage * (level - 1) + 1));
        maxHp = preHp;
        AttackPower = (int)(AttackPower * (AttackAddByStage * (level - 1) + 1));
        hp = preHp;
        aliveTime = 0;
        Init();
    }

    /// <summary>
    /// Replaces the base Death, Idle and Attack states with enemy versions; other states stay as
    /// the base dictionary has them.
    /// </summary>
    public override void InitCharacterStateStateMachineDic()
    {
        base.InitCharacterStateStateMachineDic();
        CharacterStateStateMachineDic[CharacterEnum.Death] = new EnemyDeathState();
        CharacterStateStateMachineDic[CharacterEnum.Idle] = new EnemyIdleState();
        CharacterStateStateMachineDic[CharacterEnum.Attack] = new EnemyAttackState();
    }

    public override void Update()
    {
        base.Update();
        // Health changes from any source appear once per frame as one floating number; for
        // example, hp going from 500 to 420 shows -80.
        if (preHp > hp)
        {
            shootTextProController.CreatShootText($"-{preHp - hp}", transform);
            preHp = hp;
        }
        if (preHp < hp)
        {
            shootTextProController.CreatShootText($"+{hp - preHp}", transform);
            preHp = hp;
        }
        // Returning here means cooldowns and aliveTime stop advancing once hp reaches 0.
        if (hp <= 0)
        {
            GetComponent<BoxCollider>().enabled = false;
            ChangeCharacterState(CharacterEnum.Death);
            return;
        }
        ProcessLimitSkilCountDown();
        aliveTime += Time.deltaTime;
    }

    public void OnDestroy()
    {
    }
    /// <summary>
    /// Makes up to 20 random draws and stops at the first acceptable skill. If none is accepted,
    /// nothing is queued and Idle tries again after the next interval.
    /// </summary>
    public override void MakeDecision()
    {
        int safeLoopTime = 20;
        while (safeLoopTime > 0)
        {
            safeLoopTime--;
            // The range includes Count itself as a "do nothing" slot. With 3 skills, each draw has
            // a 1 in 4 chance of ending the decision without acting.
            int skillIndex = UnityEngine.Random.Range(0, enemySkill.Count + 1);
            if (skillIndex >= enemySkill.Count)
                break;
            currentSkill = enemySkill[skillIndex];
            if (!CheckLimitSkill(currentSkill.GetId()))
            {
                continue;
            }
            // Example: 600 accumulated over 4 seconds gives 150. Above dpsMax, Attack-type skills
            // and anything with positive AI attack power are skipped.
            float curDps = cumulativeAttackPower / aliveTime;
            float aiAttackPower = currentSkill.GetAIAttackPower();
            SkillType skillType = currentSkill.GetSkillType();

            if (curDps > dpsMax && (skillType == SkillType.Attack || aiAttackPower > 0))
            {
                continue;
            }
            // Below dpsMin, and only after the first 5 seconds alive, only Attack-type skills are
            // accepted, so the rate can catch up.
            if (curDps < dpsMin && aliveTime > 5)
            {
                if (skillType != SkillType.Attack)
                {
                    continue;
                }
                skillsQueue.Enqueue(currentSkill.GetId());
                ChangeCharacterState(CharacterEnum.Attack);
            }
            else
            {
                skillsQueue.Enqueue(currentSkill.GetId());
                ChangeCharacterState(CharacterEnum.Attack);
            }
            // Only accepted skills add to the total, so the rate reflects what was actually
            // queued.
            cumulativeAttackPower += aiAttackPower;
            return;
        }
    }

    public override void CastSkill(int skillId)
    {
        base.CastSkill(skillId);
    }


    /// <summary>
    /// Casts at most one queued skill, looked up by id in SkillManager, then switches to Idle after
    /// casting or when the queue is empty.
    /// </summary>
    public override void Attack()
    {
        if (skillsQueue.Count > 0)
        {
            int skillId = skillsQueue.Dequeue();
            ISkill skill = SingletonMono<SkillManager>.Instance.GetEnemySkill(skillId);
            if (skill == null)
            {
                Debug.LogError("Skill is Null!!" + skillId);
                return;
            }
            skill.EnemyCast(this, 1);
        }
        ChangeCharacterState(CharacterEnum.Idle);
    }

    /// <summary>
    /// attackSpeed works as the seconds between decisions; a smaller value means more frequent
    /// skill use.
    /// </summary>
    public override void Idle()
    {
        controlTimer += Time.deltaTime;
        if (controlTimer > attackSpeed)
        {
            controlTimer = 0;
            MakeDecision();
        }
    }

    /// <summary>
    /// Removal from UnitManager and deactivation come before CheckEnemyLeft, so that check runs
    /// after this enemy has left the tracked list.
    /// </summary>
    public override void Death()
    {
        base.Death();
        SingletonMono<UnitManager>.Instance.RemoveEnemyControl(this);
        gameObject.SetActive(false);
        EnemySpawner.instance.CheckEnemyLeft();
    }


    /// <summary>
    /// Rolls a set of distinct skills for the level, drawn from skills whose rank is at or below
    /// the level's five-level band.
    /// </summary>
    protected List<ISkill> CaculateEnemySkill(int level)
    {
        List<ISkill> createdSkill = new List<ISkill>();
        SkillRank rank = SkillRank.None;


        if (level < 5)
        {
            rank = SkillRank.None;
        }
        else if (level >= 5 && level < 10)
        {
            rank = SkillRank.Middle;
        }
        else if (level >= 10 && level < 15)
        {
            rank = SkillRank.High;
        }
        else if (level >= 15 && level < 20)
        {
            rank = SkillRank.Combe;
        }
        else
        {
            rank = SkillRank.Final;
        }

        // Two skills plus one per five levels, capped at 10: level 7 gives 3, level 12 gives 4,
        // level 40 gives 10.
        int canUseSkillCount = Mathf.Clamp(2 + (level / 5), 2, 10);
        Debug.LogError("可使用技能数量:" + canUseSkillCount);
        List<ISkill> allAvailableSkill = GetAllAvailableSkill(rank);
        int safeLoopTime = 100;
        // Whole sets are rerolled, up to 100 times, until one has exactly the required count and
        // at least one Attack-type skill. If the pool holds too few distinct skills, the last
        // attempt's partial set is returned.
        while ((createdSkill.Count != canUseSkillCount || !HaveAttackSkill(createdSkill)) && safeLoopTime > 0)
        {
            if(safeLoopTime <=2)
                Debug.LogError("safeLoopTime <= 2");
            safeLoopTime--;
            createdSkill.Clear();
            int skillSafeLoop = 100;
            // Each draw picks a random pool index and keeps it only if that id is not already
            // chosen, with at most 100 draws per attempt.
            while (createdSkill.Count < canUseSkillCount && skillSafeLoop > 0)
            {
                if(skillSafeLoop <=2)
                    Debug.LogError("skillSafeLoop <= 2" );
                skillSafeLoop--;
                int skillAvailableIndex = UnityEngine.Random.Range(0, allAvailableSkill.Count);
                ISkill curSkill = allAvailableSkill[skillAvailableIndex];
                if (!IsSkillExist(createdSkill, curSkill.GetId()))
                {
                    createdSkill.Add(curSkill);
                }
            }
        }
        Debug.LogError("无尽敌人习得技能:");
        for (int i = 0; i < createdSkill.Count; i++)
        {
            var skill = createdSkill[i];
            Debug.LogError("skillId:" + skill.GetId());
            Debug.LogError("skillLevel:" + skill.GetSkillLevel());
            Debug.LogError("skillDps:" + skill.GetAIAttackPower());

        }
        return createdSkill;
    }

    /// <summary>
    /// Keeps skills whose rank compares at or below the given rank, so higher bands also include
    /// lower-rank skills.
    /// </summary>
    protected List<ISkill> GetAllAvailableSkill(SkillRank skillRank)
    {
        List<ISkill> availableSkill = new List<ISkill>();
        List<ISkill> allSkill = SingletonMono<SkillManager>.Instance.GetAllEnemySkill();
        for (int i = 0; i < allSkill.Count; i++)
        {
            ISkill curSkill = allSkill[i];
            if (curSkill.GetSkillRank() <= skillRank)
            {
                availableSkill.Add(curSkill);
            }
        }
        return availableSkill;
    }

    protected bool IsSkillExist(List<ISkill> existSkill, int skillId)
    {
        for (int i = 0; i < existSkill.Count; i++)
        {
            if (existSkill[i].GetId() == skillId)
            {
                return true;
            }
        }
        return false;
    }

    protected bool HaveAttackSkill(List<ISkill> existSkill)
    {
        for (int i = 0; i < existSkill.Count; i++)
        {
            if (existSkill[i].GetSkillType() == SkillType.Attack)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Base 2000 plus 200 per level, plus 2000 per five levels on every fifth level. Level 7 gives
    /// 3400; level 10 gives 2000 + 2000 + 4000 = 8000.
    /// </summary>
    protected int CaculateEnemyBlood(int level)
    {
        int hp = 2000 + 200 * level + (level % 5 == 0 ? (level / 5) * 2000 : 0);
        Debug.LogError("生成敌人血量:" + hp);
        return hp;
    }

    /// <summary>
    /// Gives a band 40 wide around a center of 100 + 50 per level, plus 100 per five levels on
    /// fifth levels, clamped to 100–1000. Level 5 gives 450, so 430~470; level 20 clamps to 1000,
    /// so 980~1020.
    /// </summary>
    protected void CaculateEnemyDPS(int level, ref int min, ref int max)
    {
        int dpsCenter = Mathf.Clamp((100 + 50 * level + (level % 5 == 0 ? (level / 5) * 100 : 0)), 100, 1000);
        min = dpsCenter - 20;
        max = dpsCenter + 20;
        Debug.LogError("关卡" + level + "生成敌人的Dps区间:" + min + "~" + max);
    }

    /// <summary>
    /// Shortens the decision interval so that the strongest Attack-type skill, repeated back to
    /// back, would reach twice dpsMax, with a floor of 0.1 seconds.
    /// </summary>
    protected void ChangeAttackSpeed()
    {
        int maxAttackPower = 0;
        for (int i = 0; i < enemySkill.Count; i++)
        {
            ISkill skill = enemySkill[i];
            if (skill.GetAIAttackPower() > maxAttackPower && skill.GetSkillType() == SkillType.Attack)
            {
                maxAttackPower = skill.GetAIAttackPower();
            }
        }
        // Example: strongest skill 300, attackSpeed 2 and dpsMax 100 give 150 < 200, so
        // attackSpeed becomes 300 / 200 = 1.5. This must run after InitEnemy, which sets
        // enemySkill and the scaled dpsMax.
        if (maxAttackPower / attackSpeed < dpsMax * 2)
        {
            Debug.LogError("最高伤害技能：" + maxAttackPower + " 最高DPS:" + maxAttackPower / attackSpeed + " DPS允许最高值:" + dpsMax);
            attackSpeed = Mathf.Max(0.1f, maxAttackPower / (dpsMax * 2f));
            normalAttackSpeed = Mathf.Max(0.1f, maxAttackPower / (dpsMax * 2f));
            Debug.LogError("攻速修正:" + attackSpeed);
        }
    }

    /// <summary>
    /// Returns false while the skill is cooling down. A limited skill starts its cooldown at this
    /// check, so it counts even if MakeDecision then skips the skill for DPS reasons. Skills not in
    /// the table always pass.
    /// </summary>
    protected bool CheckLimitSkill(int skillId)
    {
        if (limitSkillCountDownDic.ContainsKey(skillId))
        {
            return false;
        }
        if (limitSkill.ContainsKey(skillId))
        {
            limitSkillCountDownDic.Add(skillId, limitSkill[skillId]);
            return true;
        }
        return true;
    }

    protected void ProcessLimitSkilCountDown()
    {
        // Keys are copied first because changing dictionary entries during enumeration invalidates
        // the enumerator. Expired entries are removed in a separate pass for the same reason.
        List<int> tempRemiveSkill = new List<int>();
        List<int> tempUpdateSkillList = new List<int>();
        foreach (var item in limitSkillCountDownDic)
        {
            tempUpdateSkillList.Add(item.Key);
        }
        for (int i = 0; i < tempUpdateSkillList.Count; i++)
        {
            limitSkillCountDownDic[tempUpdateSkillList[i]] -= Time.deltaTime;
            if (limitSkillCountDownDic[tempUpdateSkillList[i]] <= 0)
            {
                tempRemiveSkill.Add(tempUpdateSkillList[i]);
            }
        }
        for (int i = 0; i < tempRemiveSkill.Count; i++)
        {
            limitSkillCountDownDic.Remove(tempRemiveSkill[i]);
        }
    }
}
