/*
 * Integration tests of the battle screen. Each test calls StartBattle, which rebuilds the game on
 * an empty save at a chosen checkpoint and opens the battle with a click. The test then advances
 * time, zeroes enemy hp or clicks buttons through typed lines, and checks the units present, their
 * hp, positions and buffs, and the saved crystals and checkpoint. Private fields and methods of
 * EnemyControl are read through reflection. Every test starts with TestScene.Start because the
 * scene, the engine loop and the save are shared static state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BattleTests
{
    /// <summary>
    /// TestScene.Start deletes every saved value before setting the checkpoint, so any crystals or
    /// levels changed earlier are back to their defaults. The 0.02 s wait gives the first wave time
    /// to spawn before any assertion reads the units.
    /// </summary>
    private static void StartBattle(int checkpoint)
    {
        TestScene.Start(checkpoint);
        TestScene.Run("click BattleButton", "wait 0.02");
    }

    /// <summary>
    /// Assert.Equal on arrays compares element by element in order, so the name lists checked
    /// against this rely on the order in which the engine returns the units.
    /// </summary>
    private static string[] UnitNames() => Object.FindObjectsOfType<ControlBase>().Select(unit => unit.name).ToArray();

    /// <summary>
    /// Zeroing hp skips damage rules entirely, and one shared 0.04 s wait lets all of the listed
    /// deaths, and any wave change they cause, be handled together. A name with no live unit makes
    /// TestScene.Unit return null, which throws here.
    /// </summary>
    private static void KillEnemies(params string[] names)
    {
        foreach (var name in names)
        {
            TestScene.Unit(name).hp = 0;
        }
        TestScene.Run("wait 0.04");
    }

    [Fact]
    public void OpeningTheBattleStartsTheStageOfTheSavedCheckpointAndClosingClearsIt()
    {
        StartBattle(2);
        // Checkpoint 2 opens with three slimes against the player, with the player at x = -2 and
        // the first slime at x = 2.5.
        Assert.Equal(new[] { "Player", "SlimeNormalEnemy", "SlimeFastEnemy", "SlimePinkEnemy" }, UnitNames());
        Assert.Equal(-2f, TestScene.Player.transform.position.x);
        Assert.Equal(2.5f, TestScene.Unit("SlimeNormalEnemy").transform.position.x);
        Assert.Equal("Desert", TestScene.Find("Background").GetComponent<UnityEngine.UI.RawImage>().texture.name);
        TestScene.Run("click BattleBackButton");
        // Closing the battle removes every unit, and clicking Battle again spawns the same
        // four-unit opening wave.
        Assert.Empty(Object.FindObjectsOfType<ControlBase>());
        TestScene.Run("click BattleButton");
        Assert.Equal(4, UnitNames().Length);
    }

    [Fact]
    public void EveryEnemyTypeSpawnsThroughItsCreateScaledToTheLevelWithItsImmunity()
    {
        StartBattle(3);
        var units = SingletonMono<UnitManager>.Instance;
        // Each type listed here must carry exactly one buff, and it must be one of the types given
        // for it. Every enemy type not listed must spawn with no buffs at all.
        var immunities = new Dictionary<EnemyType, Type[]>
        {
            { EnemyType.CatWall, new[] { typeof(ImmuneControlBuff) } },
            { EnemyType.EndlessEnemy, new[] { typeof(ImmuneControlBuff) } },
            { EnemyType.DragonEnemy, new[] { typeof(ImmuneControlBuff) } },
            { EnemyType.DemonKingEnemy, new[] { typeof(ImmuneControlBuff) } },
            { EnemyType.GoblinKingEnemy, new[] { typeof(ImmuneBackOffBuff) } },
            { EnemyType.DummyKingEnemy, new[] { typeof(ImmuneBackOffBuff) } },
            { EnemyType.ArcherEnemy, new[] { typeof(ImmuneBackOffBuff) } },
            { EnemyType.ShieldEnemy, new[] { typeof(IgnoreFireShieldBuff), typeof(IgnoreWaterShieldBuff), typeof(IgnoreStoneShieldBuff) } },
        };
        foreach (EnemyType type in Enum.GetValues(typeof(EnemyType)))
        {
            // The count is read again before each Create, so the +1 check covers only this one
            // spawn.
            int count = units.GetUserControlCount();
            var unit = units.GetUnit(type).Create(new Vector3(3f, 0.5f, 0f), type);
            (unit as CatWallControl)?.SetCamp(false);
            Assert.Equal(count + 1, units.GetUserControlCount());
            Assert.Equal("GameEnemy", unit.tag);
            int prefabHp = Resources.Load<ControlBase>("SPUM/SPUM_Units/" + type).hp;
            // Most types get the prefab hp times 0.1 × 2 + 1 = 1.2, truncated, so a prefab with
            // 100 hp gives 120. CatWall keeps its prefab hp, and EndlessEnemy is fixed at 2600.
            int expectedHp = type == EnemyType.CatWall ? prefabHp : type == EnemyType.EndlessEnemy ? 2600 : (int)(prefabHp * (0.1f * 2 + 1));
            Assert.Equal(expectedHp, unit.maxHp);
            var buffs = unit.GetBuffList().Select(buff => buff.GetType()).ToList();
            if (immunities.TryGetValue(type, out var expected))
            {
                // Assert.Single fails on zero buffs or on more than one, and the buff it returns
                // must be one of the expected types.
                Assert.Contains(Assert.Single(buffs), expected);
            }
            else
            {
                Assert.Empty(buffs);
            }
        }
    }

    [Fact]
    public void AMeleeEnemyWalksUpToThePlayerAndHitsIt()
    {
        StartBattle(2);
        // After 4 s the slime has walked from 2.5 to about 0.5 and has not yet hit the player.
        TestScene.Run("wait 4");
        Assert.Equal(1000, TestScene.Player.hp);
        var slime = TestScene.Unit("SlimeNormalEnemy");
        Assert.InRange(slime.transform.position.x, 0.4f, 0.6f);
        TestScene.Run("wait 8");
        // The slime stops between -1.95 and -1.9, just short of the player at -2, and by then it
        // has dealt damage.
        Assert.InRange(slime.transform.position.x, -1.95f, -1.9f);
        Assert.True(TestScene.Player.hp < 1000);
    }

    [Fact]
    public void ASkillPickingEnemyKeepsToItsDpsBandAndCooldowns()
    {
        StartBattle(3);
        // Raising hp keeps the player alive for the whole 30 s, so the enemy attacks throughout
        // the measured time.
        TestScene.Player.hp = TestScene.Player.maxHp = 1000000;
        var king = (EnemyControl)TestScene.Unit("DummyKingEnemy");
        TestScene.Run("wait 30");
        float dps = TestScene.Get<float>(king, "cumulativeAttackPower") / TestScene.Get<float>(king, "aliveTime");
        // The allowed band runs from half of dpsMin up to dpsMax plus 150 / 30 = 5 per second.
        Assert.InRange(dps, 0.5f * king.dpsMin, king.dpsMax + 150 / 30f);

        var check = typeof(EnemyControl).GetMethod("CheckLimitSkill", BindingFlags.Instance | BindingFlags.NonPublic);
        bool Check(int id) => (bool)check.Invoke(king, new object[] { id });
        // Skill 1 passes twice in a row, and skill 19 passes and then is refused. Skill 19 is
        // refused again at 9.9 s and passes by 10.1 s, so its cooldown ends between those two
        // times.
        Assert.True(Check(1) && Check(1));
        Assert.True(Check(19));
        TestScene.Run("wait 9.9");
        Assert.False(Check(19));
        TestScene.Run("wait 0.2");
        Assert.True(Check(19));
    }

    [Fact]
    public void TheEndlessEnemyFollowsTheLevel()
    {
        // Each tuple gives a checkpoint with the EndlessEnemy's expected maxHp, dpsMin and skill
        // count. The second pass calls StartBattle again, which resets the scene first.
        foreach (var (level, hp, dpsMin, skillCount) in new[] { (4, 2800, 280, 2), (5, 5000, 430, 3) })
        {
            StartBattle(level);
            var enemy = (EnemyControl)SingletonMono<UnitManager>.Instance.GetUnit(EnemyType.EndlessEnemy).Create(new Vector3(3f, 0.5f, 0f), EnemyType.EndlessEnemy);
            Assert.Equal(hp, enemy.maxHp);
            Assert.Equal(dpsMin, enemy.dpsMin);
            Assert.Equal(dpsMin + 40, enemy.dpsMax);
            var skills = TestScene.Get<List<ISkill>>(enemy, "enemySkill");
            Assert.Equal(skillCount, skills.Count);
            int power = skills.Where(skill => skill.GetSkillType() == SkillType.Attack).Max(skill => skill.GetAIAttackPower());
            // Attack speed is the strongest attack skill's power divided by twice dpsMax, floored
            // at 0.1. At level 4, dpsMax is 320, so an attack power of 640 gives 1.0.
            Assert.Equal(Mathf.Max(0.1f, power / (enemy.dpsMax * 2f)), enemy.attackSpeed);
        }
    }

    [Fact]
    public void BeatenWavesBringTheNextAndTheLastWinsTheStageWithItsReward()
    {
        StartBattle(2);
        KillEnemies("SlimeNormalEnemy", "SlimeFastEnemy", "SlimePinkEnemy");
        // Killing the first wave brings in the second wave of checkpoint 2.
        Assert.Equal(new[] { "Player", "DummyEnemy", "MeleeEnemy", "ShieldEnemy" }, UnitNames());
        KillEnemies("DummyEnemy", "MeleeEnemy", "ShieldEnemy");
        KillEnemies("DestructGoblinEnemy", "ArcherEnemy");
        Assert.False(GameControl.isStageOver);
        // The stage does not end while the CatWall of the third wave is alive.
        KillEnemies("CatWall");
        Assert.True(GameControl.isStageOver);
        // Restart reloads the save, which shows the 200 crystal reward (500 to 700) and the
        // checkpoint advanced to 3.
        TestScene.Restart();
        Assert.Equal(700, UserManager.Instance.GetUserDiamond());
        Assert.Equal(3, UserManager.Instance.GetCheckpoint());
        // StartBattle wipes the save back to 500 crystals, so the 750 read afterwards means the
        // single-boss stage at checkpoint 6 rewards 250.
        StartBattle(6);
        KillEnemies("DemonKingEnemy");
        Assert.Equal(750, UserManager.Instance.GetUserDiamond());
    }

    [Fact]
    public void WhenThePlayerDiesTheStageIsLostAndEveryUnitStops()
    {
        StartBattle(2);
        TestScene.Run("wait 1");
        var slime = TestScene.Unit("SlimeNormalEnemy");
        float x = slime.transform.position.x;
        // The player's death must end the stage, freeze the slime where it stood, and leave the
        // checkpoint and crystals unchanged.
        TestScene.Player.hp = 0;
        TestScene.Run("wait 1");
        Assert.True(GameControl.isStageOver);
        Assert.Equal(CharacterEnum.Death, Program.State(TestScene.Player));
        Assert.Equal(x, slime.transform.position.x);
        Assert.Equal(2, UserManager.Instance.GetCheckpoint());
        Assert.Equal(500, UserManager.Instance.GetUserDiamond());
    }

    [Fact]
    public void ASelfDestructDueWhenTheStageIsLostOrClosedWinsNothing()
    {
        // The same self-destruct scenario runs twice: once ending by the player's death and once
        // by closing the battle.
        foreach (var end in new[] { "lose", "close" })
        {
            StartBattle(2);
            KillEnemies("SlimeNormalEnemy", "SlimeFastEnemy", "SlimePinkEnemy");
            KillEnemies("DummyEnemy", "MeleeEnemy", "ShieldEnemy");
            // DestructGoblinEnemy is left as the only live enemy, so its self-destruct is the
            // thing that could end the stage.
            KillEnemies("ArcherEnemy", "CatWall");
            // Forcing the Attack state starts the self-destruct. The 0.6 s wait below lets it fire
            // after the stage has already ended, and the checks confirm that neither checkpoint
            // nor crystals change.
            TestScene.Unit("DestructGoblinEnemy").ChangeCharacterState(CharacterEnum.Attack);
            if (end == "lose")
            {
                TestScene.Player.hp = 0;
            }
            else
            {
                TestScene.Run("click BattleBackButton");
            }
            TestScene.Run("wait 0.6");
            Assert.Equal(2, UserManager.Instance.GetCheckpoint());
            Assert.Equal(500, UserManager.Instance.GetUserDiamond());
        }
    }
}
