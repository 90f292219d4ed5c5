/*
 * Builds the whole game world in code. Prefabs and Resources entries are made once; each call then
 * adds a fresh canvas with entry, skill and battle screens, plus a UnitManager and an
 * EnemySpawner. The canvas stays inactive while the screens are wired and is switched on last.
 * Program.Main calls Build before it reads commands, and Program finds objects by the names given
 * here. GameObject.Find sees only active objects, so the hidden skill and battle screens cannot be
 * clicked until they are shown. Units, stages and effects are made through the Unit, Enemy, Boss,
 * Stage and Effect helpers, which all build on Child.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the Unity scene and its prefabs hold: the entry, skill and battle screens
/// wired as the editor wires them, UnitManager, EnemySpawner with its stages, and the unit,
/// effect, icon and map assets under their Resources paths. Art is blank.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// Set by BuildAssets and used as the sign that the assets already exist, so a second Build
    /// reuses the same prefabs and Resources entries.
    /// </summary>
    private static PlayerControl playerPrefab;

    /// <summary>
    /// Holds only the EndlessEnemy prefab and is handed to UnitManager as its endless list.
    /// </summary>
    private static EnemyControl[] endlessPrefabs;

    public static void Build()
    {
        if (playerPrefab == null)
        {
            BuildAssets();
        }
        var canvas = new GameObject("Canvas");
        // Kept inactive until the end of Build, so the screens go live only once their references
        // are filled in.
        canvas.SetActive(false);
        var ui = canvas.AddComponent<UIController>();
        ui.entryUI = Child(canvas, "EntryUI");
        // The skill and battle screens start hidden, so at first only the entry screen's buttons
        // can be found by name.
        ui.skillUI = Child(canvas, "SkillUI", false);
        ui.battleUI = Child(canvas, "BattleUI", false);
        ButtonOf(ui.entryUI, "SkillButton", "技能", ui.ShowSkillUI);
        ButtonOf(ui.entryUI, "BattleButton", "战斗", ui.ShowbattleUI);
        BuildSkillScreen(ui);

        var game = ui.battleUI.AddComponent<GameControl>();
        game.background = Add<RawImage>(ui.battleUI, "Background");
        game.playerPosition = Child(ui.battleUI, "PlayerPosition").transform;
        // The player stands at x -2, which is 4.5 to the left of the enemy spawn point at 2.5.
        game.playerPosition.position = new Vector3(-2f, 0.5f, 0f);
        ButtonOf(ui.battleUI, "BattleBackButton", "返回", ui.ShowEntryUI);

        var unitManager = new GameObject("UnitManager").AddComponent<UnitManager>();
        unitManager.playerPrefab = playerPrefab;
        unitManager.endLessEnemyPrefabs = endlessPrefabs;

        var spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        spawner.enemySpawnPosition = Child(spawner.gameObject, "SpawnPoint").transform;
        // Each monster's Position in a wave is added to this point.
        spawner.enemySpawnPosition.position = new Vector3(2.5f, 0.5f, 0f);
        spawner.enemySpawnPosition.rotation = Quaternion.Euler(0f, 180f, 0f);
        spawner.enemyFarestPosition = Child(spawner.gameObject, "FarestPoint").transform;
        // Two units to the right of the spawn point, at x 4.5.
        spawner.enemyFarestPosition.position = new Vector3(4.5f, 0.5f, 0f);
        // Checkpoint n plays index n-1, so checkpoint 2 is the Desert stage with three waves.
        // Rewards grow by 100 per stage, and past checkpoint 5 the LavaCave stage repeats at its
        // repeat reward of 250.
        spawner.stages = new List<StageInfo>
        {
            Stage(MapType.Field, 100, new[] { EnemyType.TestEnemy, EnemyType.TestCastSkillEnemy }),
            Stage(MapType.Desert, 200,
                new[] { EnemyType.SlimeNormalEnemy, EnemyType.SlimeFastEnemy, EnemyType.SlimePinkEnemy },
                new[] { EnemyType.DummyEnemy, EnemyType.MeleeEnemy, EnemyType.ShieldEnemy },
                new[] { EnemyType.DestructGoblinEnemy, EnemyType.ArcherEnemy, EnemyType.CatWall }),
            Stage(MapType.SnowMountain, 300,
                new[] { EnemyType.PumpkinEnemy, EnemyType.DummyKingEnemy },
                new[] { EnemyType.GoblinKingEnemy, EnemyType.EndlessEnemy }),
            Stage(MapType.Cave, 400, new[] { EnemyType.DragonEnemy }),
            Stage(MapType.LavaCave, 500, new[] { EnemyType.DemonKingEnemy }),
        };
        canvas.SetActive(true);
    }

    private static void BuildSkillScreen(UIController ui)
    {
        var screen = ui.skillUI.AddComponent<SkillUpdateUI>();
        screen.SkillPanel = Child(ui.skillUI, "SkillPanel");
        // One overview item for each skill id from 1 to 21, stored at index id-1.
        screen.skillUIItems = new SkillUIItem[21];
        for (int i = 1; i <= 21; i++)
        {
            var item = Add<SkillUIItem>(screen.SkillPanel, "SkillItem" + i);
            item.skillId = i;
            item.Icon = Add<RawImage>(item.gameObject, "Icon" + i);
            item.lockedUI = Child(item.gameObject, "Locked" + i);
            screen.skillUIItems[i - 1] = item;
        }
        ButtonOf(ui.skillUI, "SkillBackButton", "返回", ui.ShowEntryUI);

        // The detail view starts hidden; its children are active inside it.
        var detail = screen.skillDetailUI = Add<SkillDetailUI>(ui.skillUI, "SkillDetailUI");
        detail.gameObject.SetActive(false);
        // Passing null adds no listener here, so this builder gives these buttons no handler.
        detail.closeBtn = ButtonOf(detail.gameObject, "CloseButton", "关闭", null);
        detail.PlayerDiamond = Add<Text>(detail.gameObject, "PlayerDiamond");
        detail.AddDiamond = ButtonOf(detail.gameObject, "AddDiamondButton", "+", null);
        // Built with an empty label because the button's own Text is the one the detail view uses
        // for the cost.
        detail.UpDateSkillLevel = ButtonOf(detail.gameObject, "UpgradeButton", "", null);
        detail.SkillCost = detail.UpDateSkillLevel.GetComponent<Text>();
        detail.SlideText = Label(detail.gameObject, "SlideText", "左右滑动查看更多技能").gameObject;
        // The tip starts hidden, with a CanvasGroup on it and its text as a child.
        detail.SkillTip = Child(detail.gameObject, "SkillTip", false);
        detail.SkillTip.AddComponent<CanvasGroup>();
        detail.skillTipText = Add<Text>(detail.SkillTip, "SkillTipText");
        // The ad offer window starts hidden; its confirm and cancel buttons call the detail view's
        // reward-ad methods.
        detail.AdWindow = Child(detail.gameObject, "AdWindow", false);
        Label(detail.AdWindow, "AdText", "观看广告获得1000水晶");
        ButtonOf(detail.AdWindow, "ConfirmButton", "确定", detail.ConfirmRewardAd);
        ButtonOf(detail.AdWindow, "CancelButton", "取消", detail.CancelRewardAd);

        // The pager's Content holds the 21 detail pages. Program.Drag sets
        // horizontalNormalizedPosition to page/20, so page 5 gives 0.25, and OnShownPage rounds
        // 0.25*20 back to child 5, which is SkillDetail6.
        var scrollRect = Add<ScrollRect>(detail.gameObject, "SkillPager");
        scrollRect.content = Child(scrollRect.gameObject, "Content").transform;
        detail.ScrollRectHelper = scrollRect.gameObject.AddComponent<ScrollRectHelper>();
        detail.ScrollRectHelper.scrollRect = scrollRect;
        detail.ParentTransform = scrollRect.content;
        detail.skillDetailItem = new List<SkillDetailItem>();
        // Pages are added in id order, so the child index is the skill id minus 1 and page 0 shows
        // skill 1.
        for (int i = 1; i <= 21; i++)
        {
            var item = Add<SkillDetailItem>(scrollRect.content.gameObject, "SkillDetail" + i);
            item.SkillId = i;
            item.SkillIcon = Add<RawImage>(item.gameObject, "SkillIcon");
            item.SkillLevel = Add<Text>(item.gameObject, "SkillLevel");
            item.SkillDetail = Add<Text>(item.gameObject, "SkillDetail");
            // SkillAttack sits one level down, inside its own row object, which is kept as
            // SkillAttackParent.
            item.SkillAttackParent = Child(item.gameObject, "SkillAttackRow");
            item.SkillAttack = Add<Text>(item.SkillAttackParent, "SkillAttack");
            item.FirstSkill = Add<RawImage>(item.gameObject, "FirstSkill");
            item.SecondSkill = Add<RawImage>(item.gameObject, "SecondSkill");
            item.CostSkillCondition = Add<Text>(item.gameObject, "CostSkillCondition");
            detail.skillDetailItem.Add(item);
        }
    }

    /// <summary>
    /// Each params array is one wave. RepeatReward is half the reward by integer division (100
    /// gives 50), and the enemy skill level is always 1.
    /// </summary>
    private static StageInfo Stage(MapType map, int reward, params EnemyType[][] waves)
    {
        var stage = new StageInfo { Map = map, Reward = reward, RepeatReward = reward / 2, EnemySkillLevel = 1, Waves = new List<WaveInfo>() };
        foreach (var wave in waves)
        {
            var waveInfo = new WaveInfo { Monsters = new List<MonsterInfo>() };
            for (int i = 0; i < wave.Length; i++)
            {
                // The monsters of a wave line up 0.6 apart behind the first. With the spawn point
                // at 2.5, the third monster (i = 2) appears at x 3.7.
                waveInfo.Monsters.Add(new MonsterInfo { EnemyType = wave[i], Position = new Vector3(0.6f * i, 0f, 0f) });
            }
            stage.Waves.Add(waveInfo);
        }
        return stage;
    }

    /// <summary>
    /// Prefabs live outside the scene: a unit for every EnemyType, the player, the effects, and
    /// blank icons and maps.
    /// </summary>
    private static void BuildAssets()
    {
        // Icon keys and texture names come from the SkillEnum names for values 1 to 21, so Show
        // prints an icon as its skill's name.
        for (int i = 1; i <= 21; i++)
        {
            Resources.Add("SkillIcon/" + (SkillEnum)i, new Texture2D(1, 1) { name = ((SkillEnum)i).ToString() });
        }
        // Map keys are "Background/" plus these names, which are spelled with underscores, unlike
        // the MapType values.
        foreach (var map in new[] { "Field", "Desert", "Snow_Mountain", "Cave", "Lava_Cave" })
        {
            Resources.Add("Background/" + map, new Texture2D(1, 1) { name = map });
        }

        // Each path gets its own prefab, named after the text after its last '/'. Several paths
        // reuse one effect class; for example, the three Stone hit paths and FIRE_STONE all use
        // StoneLowHitEffect.
        Effect<WaterLowHitEffect>(ResourceConst.WATER_LOW_HIT_EFFECT);
        Effect<WaterLowHitCriEffect>(ResourceConst.WATER_LOW_HIT_CRI_EFFECT);
        Effect<FireLowHitEffect>(ResourceConst.FIRE_LOW_HIT_EFFECT);
        Effect<StoneLowHitEffect>(ResourceConst.STONE_LOW_HIT_EFFECT);
        Effect<StoneLowHitEffect>(ResourceConst.STONE_MIDDLE_HIT_EFFECT);
        Effect<StoneLowHitEffect>(ResourceConst.STONE_HIGH_HIT_EFFECT);
        Effect<StoneLowHitEffect>(ResourceConst.FIRE_STONE_HIT_EFFECT);
        Effect<WaterLowHitEffect>(ResourceConst.WATER_FIRE_HIT_EFFECT);
        Effect<WaterLowHitEffect>(ResourceConst.WATER_DEFENSE_HIT_EFFECT);
        Effect<DefenseLowEffect>(ResourceConst.WATER_DEFENSE_CURE_EFFECT);
        Effect<FireWaterEffect>(ResourceConst.FIRE_WATER_HIT_EFFECT);
        Effect<StoneDefenseEffect>(ResourceConst.STONE_DEFENSE_HIT_EFFECT);
        Effect<WaterStoneEffect>(ResourceConst.WATER_STONE_HIT_EFFECT);
        Effect<DefenseLowEffect>(ResourceConst.DEFENSE_LOW_HIT_EFFECT);
        Effect<DefenseMiddleEffect>(ResourceConst.DEFENSE_MIDDLE_HIT_EFFECT);
        Effect<FireLowHitEffect>(ResourceConst.DEFENSE_FIRE_HIT_EFFECT);
        Effect<FinalSkillEffect>(ResourceConst.FINAL_SKILL_HIT_EFFECT);
        Effect<EnemyDeadEffect>(ResourceConst.ENEMY_DEAD);
        Effect<BlockBreakEffect>(ResourceConst.BLOCK_BREAK);
        Effect<DefenseSkillTriggerEffect>(ResourceConst.DEFENSE_SKILL_TRIGGER);
        // These are bare prefabs with no component, reached by DizzyBuff and DecreaseDemageBuff
        // through their effect paths.
        Resources.Add(ResourceConst.DIZZY_EFFECT, EngineLoop.Prefab("Dizzy"));
        Resources.Add(ResourceConst.DECREASE_DEMAGE_BUFF_EFFECT, EngineLoop.Prefab("DecreaseDemage"));

        // One smoke prefab, not itself under Resources, is shared by the fire and final trigger
        // effects.
        var smoke = EngineLoop.Prefab("Smoke");
        Effect<FireSkillTriggerEffect>(ResourceConst.FIRE_SKILL_TRIGGER).gameObject.AddComponent<GenerateSmoke>().smokeResource = smoke;
        Effect<FinalSkilTriggerEffect>(ResourceConst.FINAL_SKILL_TRIGGER).gameObject.AddComponent<GenerateVerticleSmoke>().smokeResource = smoke;
        var water = Effect<WateSkillTriggerEffect>(ResourceConst.WATER_SKILL_TRIGGER).gameObject.AddComponent<WaterLowEffect>();
        water.diamondEffect = Child(water.gameObject, "Diamond").transform;
        // The curve rises from 0 to 1 at the midpoint and falls back to 0 at the end.
        water.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
        var stone = Effect<StoneSkillTriggerEffect>(ResourceConst.STONE_SKILL_TRIGGER).gameObject.AddComponent<StoneLowEffect>();
        stone.diamondEffect = Child(stone.gameObject, "Diamond").transform;
        stone.speed = 180f;

        // The player has 1000 hp and 0 attack power. DefenseHighSkill checks the GamePlayer tag to
        // put a cat wall on the player's side.
        playerPrefab = Unit<PlayerControl>("Player", 1000, 0);
        playerPrefab.tag = "GamePlayer";
        Enemy<MeleeEnemyControl>(EnemyType.SlimeNormalEnemy, 300, 20);
        // Twice the default move speed of 5.
        Enemy<MeleeEnemyControl>(EnemyType.SlimeFastEnemy, 200, 15).normalMoveSpeed = 10f;
        Enemy<MeleeEnemyControl>(EnemyType.SlimePinkEnemy, 400, 25);
        Enemy<MeleeEnemyControl>(EnemyType.DummyEnemy, 500, 10);
        Enemy<MeleeEnemyControl>(EnemyType.MeleeEnemy, 600, 40);
        // The shield enemy gets an Animator and three controllers named by colour.
        var shield = Enemy<ShieldEnemy>(EnemyType.ShieldEnemy, 600, 30);
        shield.Animator = shield.gameObject.AddComponent<Animator>();
        shield.runtimeAnimatorControllers = new List<RuntimeAnimatorController>
        {
            new RuntimeAnimatorController { name = "RedShield" },
            new RuntimeAnimatorController { name = "BlueShield" },
            new RuntimeAnimatorController { name = "YellowShield" },
        };
        // Low hp, but an attack power of 150.
        Enemy<DestructGoblinEnemy>(EnemyType.DestructGoblinEnemy, 200, 150);
        Enemy<ArcherEnemyControl>(EnemyType.ArcherEnemy, 300, 30).attackSpeed = 2f;
        // Bosses take hp, then the low and high ends of a dps range.
        Boss<PumpkinEnemyControl>(EnemyType.PumpkinEnemy, 1500, 20, 40);
        Boss<DummyKingEnemy>(EnemyType.DummyKingEnemy, 2000, 30, 50);
        Boss<GoblinKingEnemy>(EnemyType.GoblinKingEnemy, 2500, 30, 60);
        Boss<DragonEnemy>(EnemyType.DragonEnemy, 3000, 40, 70);
        Boss<DemonKingEnemy>(EnemyType.DemonKingEnemy, 4000, 50, 90);
        // EndlessEnemy is registered like any other enemy, so stage 3 can also spawn it.
        endlessPrefabs = new EnemyControl[] { Enemy<EndlessEnemy>(EnemyType.EndlessEnemy, 2000, 0) };
        // Enemy tags it GameEnemy, but the cat wall drops that tag; its side comes from SetCamp
        // when it is spawned.
        Enemy<CatWallControl>(EnemyType.CatWall, 500, 0).tag = "Untagged";
        // The two test units make up stage 1's single wave.
        Enemy<TestEnemy>(EnemyType.TestEnemy, 200, 0);
        Enemy<TestCastSkillEnemy>(EnemyType.TestCastSkillEnemy, 200, 0);
    }

    private static T Effect<T>(string path) where T : Component
    {
        // If the path has no '/', LastIndexOf gives -1 and the whole path becomes the name.
        var effect = EngineLoop.Prefab(path.Substring(path.LastIndexOf('/') + 1));
        Resources.Add(path, effect);
        return effect.AddComponent<T>();
    }

    private static T Boss<T>(EnemyType type, int hp, int dpsMin, int dpsMax) where T : EnemyControl
    {
        // Attack power is 0, the damage range is dpsMin to dpsMax, and an attack speed of 2
        // replaces the default 1.5.
        var boss = Enemy<T>(type, hp, 0);
        boss.dpsMin = dpsMin;
        boss.dpsMax = dpsMax;
        boss.attackSpeed = boss.normalAttackSpeed = 2f;
        return boss;
    }

    private static T Enemy<T>(EnemyType type, int hp, int attackPower) where T : ControlBase
    {
        var enemy = Unit<T>(type.ToString(), hp, attackPower);
        // Registered under SPUM/SPUM_Units/ plus the EnemyType name, which is also the object's
        // name.
        enemy.tag = "GameEnemy";
        Resources.Add("SPUM/SPUM_Units/" + type, enemy.gameObject);
        return enemy;
    }

    private static T Unit<T>(string name, int hp, int attackPower) where T : ControlBase
    {
        var go = EngineLoop.Prefab(name);
        var unit = go.AddComponent<T>();
        // Current and max hp start equal, both speeds start at their normal values of 5 and 1.5,
        // and HPAddByStage and AttackAddByStage are both 0.1.
        unit.hp = unit.maxHp = hp;
        unit.AttackPower = attackPower;
        unit.moveSpeed = unit.normalMoveSpeed = 5f;
        unit.attackSpeed = unit.normalAttackSpeed = 1.5f;
        unit.HPAddByStage = unit.AttackAddByStage = 0.1f;
        unit.Spum = go.AddComponent<SPUM_Prefabs>();
        unit.SpriteRenderer = go.AddComponent<SpriteRenderer>();
        go.AddComponent<ShootTextProController>();
        go.AddComponent<SortingGroup>();
        go.AddComponent<BoxCollider>();
        // Anchor points for ControlSkeletonEnum: the head is at local y 1, the body at 0.5, the
        // foot at the origin and the weapon at (0.3, 0.5). Buff effects go on the head.
        unit.headPosition = Child(go, "Head").transform;
        unit.headPosition.localPosition = new Vector3(0f, 1f, 0f);
        unit.bodyPosition = Child(go, "Body").transform;
        unit.bodyPosition.localPosition = new Vector3(0f, 0.5f, 0f);
        unit.footPosition = Child(go, "Foot").transform;
        unit.weaponPosition = Child(go, "Weapon").transform;
        unit.weaponPosition.localPosition = new Vector3(0.3f, 0.5f, 0f);
        // The hp and shield bars are child objects of the unit.
        unit.hpSlider = Add<Slider>(go, "HpBar");
        unit.shieldSlider = Add<Slider>(go, "ShieldBar");
        return unit;
    }

    private static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        // The object is parented first and then given its active flag; an inactive parent still
        // hides an active child.
        go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    private static T Add<T>(GameObject parent, string name) where T : Component
    {
        // The component goes on a new child object with the given name, not on the parent itself.
        return Child(parent, name).AddComponent<T>();
    }

    private static Text Label(GameObject parent, string name, string text)
    {
        var label = Add<Text>(parent, name);
        label.text = text;
        return label;
    }

    /// <summary>
    /// A button with its label on the same object; onClick is the listener wired in the editor.
    /// </summary>
    private static Button ButtonOf(GameObject parent, string name, string label, Action onClick)
    {
        var button = Label(parent, name, label).gameObject.AddComponent<Button>();
        // A null onClick leaves the button with no listener.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }
}
