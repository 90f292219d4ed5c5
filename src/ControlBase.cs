/*
 * Shared base for units. It holds stats, a buff list, a skill queue and a state machine, and runs
 * them each frame. Each kind of buff effect has its own processor: the unit filters its buffs by
 * type, lets the processor transform a data object, then applies the result in a virtual Apply
 * method. Subclasses supply Create and MakeDecision and must call Init before the first Update,
 * since Update uses the processors and state machine that Init builds. Damage, heals and new buffs
 * arrive from outside through the Take methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.PlayerLoop;
using UnityEngine.UI;
using UnityEngine.Rendering;

public abstract class ControlBase : MonoBehaviour
{
    public string ID;

    //属性
    public float attackParam = 1f;

    /// <summary>
    /// These are base values. HandleContinuous copies normalMoveSpeed, normalAttackParam and
    /// normalAttackSpeed into the live fields each frame, so buff changes are rebuilt every frame
    /// rather than added up.
    /// </summary>
    public float normalAttackParam = 1f;

    /// <summary>
    /// Live value, rewritten each frame; the state classes treat positive infinity as a stun.
    /// </summary>
    [Header("攻击速度")] public float attackSpeed = 1f;

    [Header("正常状态速度")] public float normalAttackSpeed = 1f;

    [Header("移动速度")] public float moveSpeed = 1f;

    [Header("正常状态速度")] public float normalMoveSpeed = 1f;

    /// <summary>
    /// Divisor for the shield bar in Update.
    /// </summary>
    [Header("最大护盾")] public float maxShield = 3000;

    [Header("血量")] public int hp;
    [Header("最大血量")] public int maxHp;

    public Slider hpSlider;

    [Header("护盾")] public float shield;
    public Slider shieldSlider;
    public Transform headPosition;

    public Transform footPosition;

    public Transform bodyPosition;

    public Transform weaponPosition;

    public SpriteRenderer SpriteRenderer;

    public SPUM_Prefabs Spum;

    [Header("HP增加/关卡")]
    public float HPAddByStage;
    [Header("伤害增加/关卡")]
    public float AttackAddByStage;
    [Header("攻击力")]
    public int AttackPower;
    /// <summary>
    /// Buffs tick down in ProcessBuffTime and leave in RemoveTimeoutBuff. GetBuffList hands out
    /// this same list, not a copy.
    /// </summary>
    private List<IBuff> buffList = new List<IBuff>();  //buff列表

    protected SortingGroup sortingGroup;

    protected CharacterStateMachine CharacterStateMachine;

    protected Dictionary<CharacterEnum, BaseCharacterControState<ControlBase>> CharacterStateStateMachineDic;

    protected float controlTimer;

    /// <summary>
    /// Filled by CastSkill. A non-empty queue makes the Idle state switch to Attack, and a
    /// cast-skill buff can clear it.
    /// </summary>
    protected Queue<int> skillsQueue = new Queue<int>();      //技能队列

    private ContinuousBuffProcessor continuousBuffProcessor;

    private GetAttackBuffProcessor getAttackBuffProcessor;

    private AddBuffProcessor addBuffProcessor;

    private CastSkillBuffProcessor castSkillBuffProcessor;

    private CauseDemageBuffProcessor causeDemageBuffProcessor;

    private BuffAnimationController buffAnimationController;

    /// <summary>
    /// Colour tween of the last hit flash. It is completed before a new one starts, so flashes do
    /// not overlap.
    /// </summary>
    private Tween tween;

    public abstract void MakeDecision();

    public abstract ControlBase Create(Vector3 position, EnemyType unitid);

    protected void Init()
    {
        continuousBuffProcessor = new ContinuousBuffProcessor();
        getAttackBuffProcessor = new GetAttackBuffProcessor();
        addBuffProcessor = new AddBuffProcessor();
        castSkillBuffProcessor = new CastSkillBuffProcessor();
        buffAnimationController = new BuffAnimationController();
        causeDemageBuffProcessor = new CauseDemageBuffProcessor();
        // ID is a fresh GUID written as 32 hex digits without hyphens.
        ID = System.Guid.NewGuid().ToString("N");
        this.CharacterStateMachine = new CharacterStateMachine();
        // The state table is built first because the state machine takes it in Init, with Idle as
        // the starting state. Subclasses can override the table.
        InitCharacterStateStateMachineDic();
        this.CharacterStateMachine.Init(this, CharacterStateStateMachineDic, CharacterEnum.Idle);
    }

    public virtual void InitCharacterStateStateMachineDic()
    {
        this.CharacterStateStateMachineDic = new Dictionary<CharacterEnum, BaseCharacterControState<ControlBase>>();
        this.CharacterStateStateMachineDic.Add(CharacterEnum.Idle, new CharacterControIdleState());
        this.CharacterStateStateMachineDic.Add(CharacterEnum.Run, new CharacterControRunState());
        this.CharacterStateStateMachineDic.Add(CharacterEnum.Attack, new CharacterControAttackState());
        this.CharacterStateStateMachineDic.Add(CharacterEnum.Death, new CharacterControDeathState());
        this.CharacterStateStateMachineDic.Add(CharacterEnum.Dizziness, new DizzinessState());
    }

    public void ChangeCharacterState(CharacterEnum characterEnum)
    {

        this.CharacterStateMachine.ChangeState(characterEnum);
    }

    public virtual void Update()
    {
        // While the stage is over, buffs, states, sorting and bars all stop updating.
        if (GameControl.isStageOver)
        {
            return;
        }

        // Cast-skill and continuous buffs act on this frame's values before rest times drop and
        // expired buffs are removed, so a buff still acts on the frame its time runs out.
        HandleCastSkill();

        HandleContinuous();

        ProcessBuffTime();

        RemoveTimeoutBuff();

        HandleBuffAnimation();

        if (this.CharacterStateMachine != null)
        {

            this.CharacterStateMachine.Breathe();
        }

        // Units lower on screen draw in front. For example, a foot at y 0.5 gives order (2 - 0.5)
        // * 100 = 150, and one at y 1.0 gives 100.
        this.sortingGroup.sortingOrder = (int)((2f - footPosition.transform.position.y) * 100f);

        // The cast to float keeps the ratio from being cut to 0 by integer division.
        hpSlider.value = (float)hp / maxHp;

        shieldSlider.value = shield / maxShield;
    }
    public virtual void CastSkill(int skillId)
    {
        skillsQueue.Enqueue(skillId);
    }

    public bool CheckQueue()
    {
        return skillsQueue.Count != 0;
    }

    protected void ProcessBuffTime()
    {

        foreach (var item in this.buffList)
        {
            var time = item.GetRestTime() - Time.deltaTime;
            item.SetRestTime(time);

        }
    }

    protected void RemoveTimeoutBuff()
    {

        // Expired buffs are gathered first and removed afterwards, because removing from a List
        // while enumerating it throws.
        var removeList = new List<IBuff>();
        foreach (var item in this.buffList)
        {
            if (item.GetRestTime() <= 0)
            {
                removeList.Add(item);
            }
        }

        foreach (var item in removeList)
        {

            this.buffList.Remove(item);
        }
    }


    protected PropertyProcessorData CreatePropertyProcessData()
    {
        return new PropertyProcessorData(
            this.normalMoveSpeed,
            this.normalAttackParam,
            this.normalAttackSpeed,
            0f
            );
    }



    protected virtual void ApplyPropertyProcessData(PropertyProcessorData data)
    {
        this.moveSpeed = data.moveSpeed;
        this.attackParam = data.attackParam;
        this.attackSpeed = data.attackSpeed;
        // Back-off moves the unit along its local right axis at a tenth of backOffSpeed per
        // second. It only applies while the unit is left of the spawner's farthest enemy point.
        if (data.backOffSpeed != 0 && transform.position.x < EnemySpawner.instance.enemyFarestPosition.position.x)
        {
            this.transform.Translate(Vector3.right * Time.deltaTime * data.backOffSpeed / 10);

        }



    }

    protected void HandleContinuous()
    {
        var data = CreatePropertyProcessData();
        var list = BuffFilter.GetEffectBuff(this.buffList, BuffType.Continuous);
        var afterData = this.continuousBuffProcessor.ProcessBuff(data, list);
        ApplyPropertyProcessData(afterData);
    }

    protected virtual void ApplyGetDemageProcessData(DemageProcessorData data)
    {
        // A hit with hp damage flashes the sprite red and fades it back to white over one second.
        if (data.demage > 0 && this.SpriteRenderer != null)
        {
            this.tween?.Complete();

            SpriteRenderer.color = Color.red;
            tween = SpriteRenderer.DOColor(Color.white, 1);

        }
        if (data.demage > 0 || data.shieldDemage > 0)
        {
            // Any actual damage is passed back to the caster, whose cause-damage buffs are then
            // run on the same data.
            data.caster.TakeCauseDemage(data);
        }

        this.hp -= data.demage;
        // The shield absorbs shieldDemage; whatever it cannot absorb comes off hp, clamped to
        // 0..maxHp. Example: shield 50 and shieldDemage 80 take 30 more from hp and leave the
        // shield at 0. An equal hit also lands here and just empties the shield.
        if (this.shield > data.shieldDemage)
        {
            this.shield -= data.shieldDemage;
        }
        else
        {
            this.hp += (int)(this.shield - data.shieldDemage);
            this.hp = Mathf.Clamp(this.hp, 0, this.maxHp);
            this.shield = 0;
        }
    }

    protected void HandleGetDemage(DemageProcessorData data)
    {
        var list = BuffFilter.GetEffectBuff(this.buffList, BuffType.GetDemage);
        var demageProcessData = this.getAttackBuffProcessor.ProcessBuff(data, list);
        ApplyGetDemageProcessData(demageProcessData);

    }

    protected void HandleCauseDemage(DemageProcessorData data)
    {

        var list = BuffFilter.GetEffectBuff(this.buffList, BuffType.CauseDemage);
        this.causeDemageBuffProcessor.ProcessBuff(data, list);

    }



    protected virtual void ApplyAddBuffProcessData(BuffProcessorData data)
    {
        // A null buff in the processed data adds nothing.
        if (data.buff == null)
        {
            return;
        }
        var buff = data.buff;

        this.buffList.Add(buff);
    }

    protected void HandleAddBuff(BuffProcessorData data)
    {

        var list = BuffFilter.GetEffectBuff(this.buffList, BuffType.AddBuff);
        var buffData = this.addBuffProcessor.ProcessBuff(data, list);
        ApplyAddBuffProcessData(buffData);
    }


    protected virtual void ApplyAddBuffProcessData(CureProcessorData data)
    {
        // Flat heal first, then a share of maxHp, each capped at maxHp. Example: maxHp 1000, hp
        // 500, value 100 and percentageValue 0.1 give 600, then 700.
        this.hp = Mathf.Min(this.hp + data.value, this.maxHp);

        this.hp = Mathf.Min((int)(this.hp + this.maxHp * data.percentageValue), this.maxHp);
    }
    protected void HandleCure(CureProcessorData data)
    {
        ApplyAddBuffProcessData(data);
    }

    protected CastSkillProcessorData CreateCastSkillProcessData()
    {


        // Starts with no queue reset; only cast-skill buffs can turn it on.
        return new CastSkillProcessorData(false);
    }

    protected virtual void ApplyCastSkillProcessData(CastSkillProcessorData data)
    {
        // A cast-skill buff that sets resetSkillQueue drops every queued skill.
        if (data.resetSkillQueue == true)
        {
            this.skillsQueue.Clear();
        }
    }


    protected void HandleCastSkill()
    {
        var castSkillProcessorData = CreateCastSkillProcessData();
        var list = BuffFilter.GetEffectBuff(this.buffList, BuffType.CastSkill);
        var changeCastSkillProcessorData = this.castSkillBuffProcessor.ProcessBuff(castSkillProcessorData, list);
        ApplyCastSkillProcessData(changeCastSkillProcessorData);
    }

    protected void HandleBuffAnimation()
    {
        this.buffAnimationController.ProcessAnimation(this, this.buffList);
    }

    protected void ClearBuffAnimation()
    {
        this.buffAnimationController.ClearBuffAnimation();
    }

    public void TakeCauseDemage(DemageProcessorData demageProcessData)
    {
        HandleCauseDemage(demageProcessData);
    }
    public void TakeGetDemage(DemageProcessorData demageProcessData)
    {
        HandleGetDemage(demageProcessData);
    }
    public void TakeCure(CureProcessorData cureProcessorData)
    {
        HandleCure(cureProcessorData);
    }

    public void TakeBuff(BuffProcessorData buffProcessorData)
    {
        HandleAddBuff(buffProcessorData);
    }

    public List<IBuff> GetBuffList()
    {
        return this.buffList;
    }

    public void ClearControllerEffect()
    {
        ClearBuffAnimation();
    }
    #region States
    public virtual void Attack()
    {
    }

    public virtual void Run()
    {
    }

    /// <summary>
    /// Clears buff animations and spawns the death effect at the foot. Subclasses extend this for
    /// their own removal steps.
    /// </summary>
    public virtual void Death()
    {
        ClearBuffAnimation();
        EffectUtils.TakeEffect(this, "Character/EnemyDead", ControlSkeletonEnum.Foot);
    }

    public virtual void Idle()
    {

    }
    #endregion
}
