/*
 * Tests of skill casting in the training battle that checkpoint 1 opens, with the player facing
 * TestEnemy and TestCastSkillEnemy. A line such as "cast 2" casts for the player, and "cast 2
 * TestCastSkillEnemy" casts for that enemy. The waits let hits, walls and effects appear or expire
 * before the checks. Reflection calls EnemyControl's private skill roll, and Output captures
 * console text for unknown ids.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SkillTests
{
    private static void StartTraining()
    {
        TestScene.Start();
        TestScene.Run("click BattleButton", "wait 0.02");
    }

    [Fact]
    public void PlayerCastHitsTheFrontEnemyOrAllWithItsEffects()
    {
        StartTraining();
        // Skill 2 hits only the front enemy, for 60 (200 to 140), and leaves its trigger and
        // effect objects. Skill 5 then hits both enemies for 80: 140 to 60, and 200 to 120.
        TestScene.Run("cast 2", "wait 0.02");
        Assert.Equal(140, TestScene.Unit("TestEnemy").hp);
        Assert.Equal(200, TestScene.Unit("TestCastSkillEnemy").hp);
        Assert.NotNull(TestScene.Find("FIRESkillTrigger"));
        Assert.NotNull(TestScene.Find("FireLow"));
        TestScene.Run("cast 5", "wait 0.02");
        Assert.Equal(60, TestScene.Unit("TestEnemy").hp);
        Assert.Equal(120, TestScene.Unit("TestCastSkillEnemy").hp);
    }

    [Fact]
    public void EnemyCastHurtsThePlayerAndUnknownIdsCastNothing()
    {
        StartTraining();
        // An enemy cast needs the longer 2.1 s wait before its 60 damage reaches the player.
        TestScene.Run("cast 2 TestCastSkillEnemy", "wait 2.1");
        Assert.Equal(940, TestScene.Player.hp);

        var output = TestScene.Output("cast 99", "cast 99 TestCastSkillEnemy", "wait 2.1");
        // Splitting on the message and subtracting one counts its occurrences: one for the
        // player's cast and one for the enemy's, with no hp or state change.
        Assert.Equal(2, output.Split("Skill is Null!!99").Length - 1);
        Assert.Equal(940, TestScene.Player.hp);
        Assert.Equal(200, TestScene.Unit("TestEnemy").hp);
        Assert.Equal(CharacterEnum.Idle, Program.State(TestScene.Player));
    }

    [Fact]
    public void DefenseHighCallsACatWallForTheCastersSide()
    {
        StartTraining();
        // Skill 20 puts a 500 hp wall on the caster's side at x = -1, and the opposing unit lists
        // it as a target. The enemy's cast puts its own wall at x = 2.1.
        TestScene.Run("cast 20", "wait 0.04");
        var wall = Object.FindObjectOfType<CatWallControl>();
        Assert.DoesNotContain(Object.FindObjectsOfType<UnityEngine.UI.Text>(), text => text.name == "ShootText");
        Assert.Equal("GamePlayer", wall.tag);
        Assert.Equal(500, wall.hp);
        Assert.Equal(-1f, wall.transform.position.x, 3);
        Assert.Contains(wall, SingletonMono<UnitManager>.Instance.GetAgainstUnit(TestScene.Unit("TestEnemy")));

        TestScene.Run("cast 20 TestCastSkillEnemy", "wait 2.1");
        var enemyWall = Object.FindObjectsOfType<CatWallControl>().Single(unit => unit != wall);
        Assert.Equal("GameEnemy", enemyWall.tag);
        Assert.Equal(2.1f, enemyWall.transform.position.x, 3);
        Assert.Equal(3, SingletonMono<UnitManager>.Instance.GetUserControlCount());
    }

    [Fact]
    public void EnemySkillListHoldsEveryIdTheEnemiesLookUpAndRollsAnAttackAtEveryLevel()
    {
        StartTraining();
        var skills = SingletonMono<SkillManager>.Instance;
        // The enemy skill list must hold the ids 1 to 23, in this order.
        Assert.Equal(Enumerable.Range(1, 23), skills.GetAllEnemySkill().Select(skill => skill.GetId()));
        foreach (var id in new[] { 1, 2, 5, 6, 9, 15, (int)SkillEnum.NormalAttack, (int)SkillEnum.PoisonSmoke })
        {
            Assert.NotNull(skills.GetEnemySkill(id));
        }
        var roll = typeof(EnemyControl).GetMethod("CaculateEnemySkill", BindingFlags.Instance | BindingFlags.NonPublic);
        var enemy = SingletonMono<UnitManager>.Instance.GetUnit(EnemyType.EndlessEnemy);
        foreach (var level in new[] { 1, 5, 10, 15, 20, 40 })
        {
            var rolled = (System.Collections.Generic.List<ISkill>)roll.Invoke(enemy, new object[] { level });
            // Integer division sets the roll size: level 1 gives 2, level 5 gives 3, level 20
            // gives 6, and level 40 gives 2 + 8 = 10, the cap. Every roll must include an attack
            // skill.
            Assert.Equal(Mathf.Clamp(2 + level / 5, 2, 10), rolled.Count);
            Assert.Contains(rolled, skill => skill.GetSkillType() == SkillType.Attack);
        }
    }

    [Fact]
    public void EffectsRemoveThemselvesAndTheFinalEffectGoesWhenTheBattleEnds()
    {
        StartTraining();
        // The BlockBreak effect is loaded directly and must remove itself between 0.44 s and 0.48
        // s. Skill 16's two water-stone effects must be gone within about 3 s.
        ResourceManager.Instance.LoadEffect(ResourceConst.BLOCK_BREAK, Vector3.zero, Quaternion.identity);
        TestScene.Run("cast 16", "wait 0.44");
        Assert.NotNull(TestScene.Find("BlockBreak"));
        Assert.Equal(2, Object.FindObjectsOfType<WaterStoneEffect>().Length);
        TestScene.Run("wait 0.04");
        Assert.Null(TestScene.Find("BlockBreak"));
        TestScene.Run("wait 2.6");
        Assert.Empty(Object.FindObjectsOfType<WaterStoneEffect>());

        // Skill 21's two effects do not time out, and closing the battle must remove them.
        TestScene.Run("cast 21", "wait 0.04");
        Assert.Equal(2, Object.FindObjectsOfType<FinalSkillEffect>().Length);
        TestScene.Run("click BattleBackButton");
        Assert.Empty(Object.FindObjectsOfType<FinalSkillEffect>());
    }
}
