/*
 * Tests of unit mechanics in the training battle: attack timing, damage display and death, cures,
 * stun, knockback, immunities, element shields, damage reduction, bars and sorting. The units are
 * looked up by name each time they are used, and buffs are applied directly through BuffUtil.
 * Damage happens through typed casts or direct calls. CountingBuff records how many hits its owner
 * deals.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class UnitTests
{
    /// <summary>
    /// These properties search the scene on every read, so after a fresh start they return the new
    /// unit, or null if the unit has died.
    /// </summary>
    private static ControlBase Dummy => TestScene.Unit("TestEnemy");

    private static ControlBase Caster => TestScene.Unit("TestCastSkillEnemy");

    private static void StartTraining()
    {
        TestScene.Start();
        TestScene.Run("click BattleButton", "wait 0.02");
    }

    /// <summary>
    /// Only a text whose direct parent is the unit counts, so damage numbers on other units are
    /// ignored.
    /// </summary>
    private static bool HasText(ControlBase unit, string text) =>
        Object.FindObjectsOfType<Text>().Any(t => t.text == text && t.transform.parent == unit.transform);

    /// <summary>
    /// Registers for the cause-damage hook and counts each call. It returns the data unchanged, so
    /// damage values are not affected.
    /// </summary>
    private class CountingBuff : BuffBase
    {
        public int Count;

        public CountingBuff() : base(10f, null, BuffType.CauseDemage)
        {
        }

        public override DemageProcessorData ProcessCauseDemage(DemageProcessorData data)
        {
            Count++;
            return data;
        }
    }

    [Fact]
    public void EnemyAttackStateRunsAttackHalfASecondAfterItIsEntered()
    {
        StartTraining();
        Assert.Equal(CharacterEnum.Idle, Program.State(TestScene.Player));
        var caster = Caster;
        // The queued skill 2 must hit between 0.46 s and 0.52 s after the Attack state is entered,
        // even though the state reads Idle at once.
        caster.CastSkill(2);
        caster.ChangeCharacterState(CharacterEnum.Attack);
        Assert.Equal(CharacterEnum.Idle, Program.State(caster));
        TestScene.Run("wait 0.46");
        Assert.Equal(1000, TestScene.Player.hp);
        TestScene.Run("wait 0.06");
        Assert.Equal(940, TestScene.Player.hp);
    }

    [Fact]
    public void DamageFlashesRedShowsTheNumberRunsCasterBuffsAndKills()
    {
        StartTraining();
        var counting = new CountingBuff();
        // On the player, the buff sees the player's outgoing hits, so one cast must count exactly
        // 1.
        BuffUtil.TakeBuff(TestScene.Player, counting);
        var dummy = Dummy;
        TestScene.Run("cast 2", "wait 0.02");
        Assert.Equal(140, dummy.hp);
        // A hit turns the sprite red (green channel near 0) and shows -60 under the unit. Both are
        // cleared within 1 s.
        Assert.True(dummy.SpriteRenderer.color.g < 0.1f);
        Assert.True(HasText(dummy, "-60"));
        Assert.Equal(1, counting.Count);
        TestScene.Run("wait 1");
        Assert.Equal(Color.white, dummy.SpriteRenderer.color);
        Assert.False(HasText(dummy, "-60"));

        // The two casts kill the dummy. A dead unit is deactivated, its collider is turned off,
        // its state is Death, it is dropped from the manager's list, and a death effect is left
        // behind.
        TestScene.Run("cast 6", "cast 6", "wait 0.06");
        Assert.False(dummy.gameObject.activeSelf);
        Assert.False(dummy.GetComponent<BoxCollider>().enabled);
        Assert.Equal(CharacterEnum.Death, Program.State(dummy));
        Assert.DoesNotContain(dummy, SingletonMono<UnitManager>.Instance.GetCurrentUserControl());
        Assert.NotNull(TestScene.Find("EnemyDead"));
    }

    [Fact]
    public void CureAddsTheValueThenTheShareOfMaxHpEachCapped()
    {
        StartTraining();
        var player = TestScene.Player;
        player.hp = 500;
        TestScene.Run("cast 11", "wait 0.02");
        // Skill 11 heals 500 to 560. A direct TakeCure adds the value and then the share of maxHp,
        // capped at maxHp: 950 + 30 + 100 stops at 1000, and 500 + 100 + 0.1 × 1000 gives 700.
        Assert.Equal(560, player.hp);
        player.hp = 950;
        CureUtil.TakeCure(player, 30, 0.1f);
        Assert.Equal(1000, player.hp);
        player.hp = 500;
        CureUtil.TakeCure(player, 100, 0.1f);
        Assert.Equal(700, player.hp);

        TestScene.Run("cast 2", "wait 0.02");
        CureUtil.TakeCure(Dummy, 30, 0f);
        TestScene.Run("wait 0.02");
        Assert.Equal(110, Dummy.hp);
        // A cure also shows its amount as +30 text under the unit.
        Assert.True(HasText(Dummy, "+30"));
    }

    [Fact]
    public void StoneCastStunsClearsTheQueueAndShowsTheEffectUntilItRunsOut()
    {
        StartTraining();
        var dummy = Dummy;
        dummy.CastSkill(2);
        // Stone skill 3 stuns the dummy: its attack speed becomes infinite and its queued skill 2
        // is dropped. After about 2 s it is Idle again at 1.5, and no buff remains.
        TestScene.Run("cast 3", "wait 0.04");
        Assert.Equal(CharacterEnum.Dizziness, Program.State(dummy));
        Assert.Equal(float.PositiveInfinity, dummy.attackSpeed);
        Assert.False(dummy.CheckQueue());
        Assert.Equal(dummy.transform, TestScene.Find("Dizzy").transform.parent);
        TestScene.Run("wait 2.1");
        Assert.Equal(CharacterEnum.Idle, Program.State(dummy));
        Assert.Equal(1.5f, dummy.attackSpeed);
        Assert.Null(TestScene.Find("Dizzy"));
        Assert.Empty(dummy.GetBuffList());
    }

    [Fact]
    public void WaterCastPushesAnEnemyBackNoFurtherThanTheFarthestPoint()
    {
        StartTraining();
        var dummy = Dummy;
        // Each water cast pushes the dummy back by about 1: from 2.5 to 3.5. Two more casts end at
        // 4.5 rather than 5.5, so 4.5 is the limit, and the player never moves.
        TestScene.Run("cast 1", "wait 0.6");
        Assert.InRange(dummy.transform.position.x, 3.45f, 3.55f);
        TestScene.Run("cast 1", "wait 0.6", "cast 1", "wait 0.6");
        Assert.InRange(dummy.transform.position.x, 4.45f, 4.55f);
        Assert.Equal(-2f, TestScene.Player.transform.position.x);
    }

    [Fact]
    public void ImmunitiesRefuseOnlyWhatTheyName()
    {
        StartTraining();
        var control = Dummy;
        var backOff = Caster;
        // ImmuneControlBuff refuses both the stun and the knockback, while ImmuneBackOffBuff
        // refuses only the knockback. Both units still accept DecreaseDemageBuff.
        BuffUtil.TakeBuff(control, new ImmuneControlBuff(control));
        BuffUtil.TakeBuff(backOff, new ImmuneBackOffBuff(backOff));
        foreach (var unit in new[] { control, backOff })
        {
            BuffUtil.TakeBuff(unit, new DizzyBuff());
            BuffUtil.TakeBuff(unit, new BackOffBuff());
            BuffUtil.TakeBuff(unit, new DecreaseDemageBuff());
        }
        Assert.DoesNotContain(control.GetBuffList(), buff => buff is DizzyBuff || buff is BackOffBuff);
        Assert.Contains(control.GetBuffList(), buff => buff is DecreaseDemageBuff);
        Assert.Contains(backOff.GetBuffList(), buff => buff is DizzyBuff);
        Assert.DoesNotContain(backOff.GetBuffList(), buff => buff is BackOffBuff);
        Assert.Contains(backOff.GetBuffList(), buff => buff is DecreaseDemageBuff);
    }

    [Fact]
    public void ShieldBuffsIgnoreOnlyTheirElement()
    {
        // Each case pairs a shield with the skill id it must block and another id that must still
        // cause damage. The training scene restarts per case, so hp begins at 200 each time.
        var cases = new (System.Func<ControlBase, IBuff> shield, int ignored, int other)[]
        {
            (unit => new IgnoreFireShieldBuff(unit), 2, 1),
            (unit => new IgnoreWaterShieldBuff(unit), 1, 3),
            (unit => new IgnoreStoneShieldBuff(unit), 3, 2),
        };
        foreach (var (shield, ignored, other) in cases)
        {
            StartTraining();
            var dummy = Dummy;
            BuffUtil.TakeBuff(dummy, shield(dummy));
            TestScene.Run("cast " + ignored, "wait 0.02");
            Assert.Equal(200, dummy.hp);
            TestScene.Run("cast " + other, "wait 0.02");
            Assert.True(dummy.hp < 200);
        }
    }

    [Fact]
    public void DefenceSkillHalvesTheCastersDamageWhileItLasts()
    {
        StartTraining();
        // After the enemy's skill 4, the same cast 6 takes 50 from the caster but 100 from the
        // dummy. Once 5 s have passed, skill 2 deals its full 60 to the dummy (100 to 40).
        TestScene.Run("cast 4 TestCastSkillEnemy", "wait 2.1");
        Assert.Contains(Caster.GetBuffList(), buff => buff is DecreaseDemageBuff);
        TestScene.Run("cast 6", "wait 0.02");
        Assert.Equal(150, Caster.hp);
        Assert.Equal(100, Dummy.hp);
        TestScene.Run("wait 5", "cast 2", "wait 0.02");
        Assert.Equal(40, Dummy.hp);
    }

    [Fact]
    public void BarsShowHpAndShieldAndSortingFollowsTheFeet()
    {
        StartTraining();
        var dummy = Dummy;
        dummy.shield = 1500;
        TestScene.Run("cast 2", "wait 0.02");
        // The hp bar shows 140 / 200 = 0.7. The sort order is 150 at the unit's foot position.
        Assert.Equal(0.7f, dummy.hpSlider.value, 3);
        Assert.Equal(0.5f, dummy.shieldSlider.value, 3);
        Assert.Equal(150, dummy.GetComponent<SortingGroup>().sortingOrder);

        // DemageUtil is internal: the shield damage it is given reaches the unit.
        typeof(ControlBase).Assembly.GetType("DemageUtil").GetMethod("TakeDemage")
            .Invoke(null, new object[] { dummy, TestScene.Player, 0, 2, false, 300 });
        // The unit's shield drops from 1500 by the 300 passed in.
        Assert.Equal(1200f, dummy.shield);
    }
}
