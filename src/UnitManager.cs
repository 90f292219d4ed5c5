/*
 * Owns the unit registry and the live rosters for a stage. Init builds one control per EnemyType
 * into a lookup that GetUnit and GetAllControl read. During play, the Add methods register spawned
 * controls both in a stage-wide list and in an enemy or player-side roster, while the Remove
 * methods drop them only from the roster. Targeting queries such as GetAgainstUnit and
 * GetNearestPlayer read those rosters, and RemoveAllUsedControl clears effects and destroys every
 * GameObject registered for the stage. After Release, Init must run again before GetUnit is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UnitManager : SingletonMono<UnitManager>
{
    public EnemyControl[] endLessEnemyPrefabs;
    public PlayerControl playerPrefab;
    [HideInInspector]
    public PlayerControl playerControl;
    /// <summary>
    /// Holds one control per EnemyType; Add throws on a duplicate key, so Init can run only once
    /// between Releases.
    /// </summary>
    Dictionary<EnemyType, ControlBase> unitDic = new Dictionary<EnemyType, ControlBase>();
    /// <summary>
    /// Every control added this stage; it is kept after the Remove calls so RemoveAllUsedControl
    /// can still destroy it.
    /// </summary>
    List<ControlBase> stageControlList = new List<ControlBase>();

    //出現している敵のリスト
    List<ControlBase> currentEnemyControlList = new List<ControlBase>();
    /// <summary>
    /// The player, mercenaries and other player-side units currently on the field.
    /// </summary>
    List<ControlBase> currentPlayerControlList = new List<ControlBase>();

    /// <summary>
    /// プレーヤー初期化タイミング
    /// </summary>
    public Action<ControlBase> PlayerCreateAction;
    public void Init()
    {
        var testEnemy = new TestEnemy
        {
            EnemyLevel = EnemyLevel.Wolf,
        };
        var testCastSkillEnemy = new TestCastSkillEnemy
        {
            EnemyLevel = EnemyLevel.Wolf,
        };
        // The player control is kept in a field rather than in unitDic, so GetUnit cannot return
        // it.
        playerControl = new PlayerControl();
        var catWall = new CatWallControl();
        var endlessEnemy = new EndlessEnemy() { EnemyLevel = EnemyLevel.UnKnown, };
        var slimeNormal = new MeleeEnemyControl() { EnemyLevel = EnemyLevel.Wolf };
        var slimeFast = new MeleeEnemyControl() { EnemyLevel = EnemyLevel.Wolf };
        var slimePink = new MeleeEnemyControl() { EnemyLevel = EnemyLevel.Wolf };
        var pumpkin = new PumpkinEnemyControl() { EnemyLevel = EnemyLevel.UnKnown };
        var destructGoblin = new DestructGoblinEnemy() { EnemyLevel = EnemyLevel.Tiger };
        var dummyEnemy = new MeleeEnemyControl() { EnemyLevel = EnemyLevel.Wolf };
        var dummyKingEnemy = new DummyKingEnemy() { EnemyLevel = EnemyLevel.UnKnown };
        var meleeEnemy = new MeleeEnemyControl() { EnemyLevel = EnemyLevel.Ghost };
        var shieldEnemy = new ShieldEnemy() { EnemyLevel = EnemyLevel.Ghost };
        var archerEnemy = new ArcherEnemyControl() { EnemyLevel = EnemyLevel.UnKnown };
        var goblinKing = new GoblinKingEnemy() { EnemyLevel = EnemyLevel.UnKnown };
        var dragonEnemy = new DragonEnemy() { EnemyLevel = EnemyLevel.UnKnown };
        var demonKing = new DemonKingEnemy() { EnemyLevel = EnemyLevel.UnKnown };

        unitDic.Add(EnemyType.SlimeNormalEnemy, slimeNormal);
        unitDic.Add(EnemyType.SlimeFastEnemy, slimeFast);
        unitDic.Add(EnemyType.SlimePinkEnemy, slimePink);
        unitDic.Add(EnemyType.PumpkinEnemy, pumpkin);
        unitDic.Add(EnemyType.DestructGoblinEnemy, destructGoblin);
        unitDic.Add(EnemyType.DummyEnemy, dummyEnemy);
        unitDic.Add(EnemyType.DummyKingEnemy, dummyKingEnemy);
        unitDic.Add(EnemyType.MeleeEnemy, meleeEnemy);
        unitDic.Add(EnemyType.ShieldEnemy, shieldEnemy);
        unitDic.Add(EnemyType.ArcherEnemy, archerEnemy);
        unitDic.Add(EnemyType.GoblinKingEnemy, goblinKing);
        unitDic.Add(EnemyType.DragonEnemy, dragonEnemy);
        unitDic.Add(EnemyType.DemonKingEnemy, demonKing);
        unitDic.Add(EnemyType.EndlessEnemy, endlessEnemy);
        unitDic.Add(EnemyType.CatWall, catWall);
        unitDic.Add(EnemyType.TestEnemy, testEnemy);
        unitDic.Add(EnemyType.TestCastSkillEnemy, testCastSkillEnemy);
    }

    public void Release()
    {
        playerControl = null;
        unitDic.Clear();
        RemoveAllUsedControl();
    }

    /// <summary>
    /// Throws KeyNotFoundException for a type Init never added, and for every type after Release.
    /// </summary>
    public ControlBase GetUnit(EnemyType enemyType)
    {
        return unitDic[enemyType];
    }

    /// <summary>
    /// Returns a new list, so callers may change it without touching the registry.
    /// </summary>
    public List<ControlBase> GetAllControl()
    {
        var allControlList = new List<ControlBase>();
        foreach (var item in unitDic.Values)
        {
            allControlList.Add(item);
        }
        return allControlList;
    }

    public void RemoveAllUsedControl()
    {
        for (int i = 0; i < currentEnemyControlList.Count; i++)
        {
            // Effects are cleared only for controls still in a roster, so units removed earlier
            // skip this step.
            currentEnemyControlList[i].ClearControllerEffect();
        }
        for (int i = 0; i < currentPlayerControlList.Count; i++)
        {
            currentPlayerControlList[i].ClearControllerEffect();
        }
        // Walks backwards and skips entries Unity reports as null because they are already
        // destroyed. The rest are destroyed at once rather than at the end of the frame.
        for (int i = stageControlList.Count - 1; i >= 0; i--)
        {
            if (stageControlList[i] != null)
            {
                DestroyImmediate(stageControlList[i].gameObject);
            }
        }
        stageControlList.Clear();
        currentEnemyControlList.Clear();
        currentPlayerControlList.Clear();
    }

    /// <summary>
    /// Removal leaves the control in stageControlList, so it is still destroyed at stage cleanup.
    /// </summary>
    public void RemoveEnemyControl(ControlBase controlBase)
    {
        currentEnemyControlList.Remove(controlBase);
    }
    public void AddEnemyControl(ControlBase controlBase)
    {
        stageControlList.Add(controlBase);
        currentEnemyControlList.Add(controlBase);
    }
    public void RemoveMercenary(ControlBase controlBase)
    {
        currentPlayerControlList.Remove(controlBase);
    }
    public void AddMercenary(ControlBase controlBase)
    {
        stageControlList.Add(controlBase);
        currentPlayerControlList.Add(controlBase);
    }
    /// <summary>
    /// The callback fires after the player is already in both lists, so handlers can find it there.
    /// </summary>
    public void AddPlayer(ControlBase controlBase)
    {
        stageControlList.Add(controlBase);
        currentPlayerControlList.Add(controlBase);
        PlayerCreateAction?.Invoke(controlBase);
    }
    public void RemovePlayer(ControlBase controlBase)
    {
        currentPlayerControlList.Remove(controlBase);
    }
    /// <summary>
    /// Uses the unit's tag to pick the opposing side, and any other tag returns null. The live
    /// roster is returned rather than a copy, so changes to it affect the manager.
    /// </summary>
    public List<ControlBase> GetAgainstUnit(ControlBase controlBase)
    {
        if (controlBase.tag == "GamePlayer")
        {
            return currentEnemyControlList;
        }
        else if (controlBase.tag == "GameEnemy")
        {
            return currentPlayerControlList;
        }
        return null;
    }

    /// <summary>
    /// Returns the player-side unit closest behind positionX: only units with a smaller x count,
    /// and the one with the largest x wins. For positionX 5 with units at 1, 3 and 7, the unit at 7
    /// is ahead and dropped, so 3 is returned. If no unit is behind, the result is null.
    /// </summary>
    public ControlBase GetNearestPlayer(float positionX)
    {
        //今いるプレーヤーのリスト
        var list = new List<ControlBase>();
        for (int i = 0; i < currentPlayerControlList.Count; i++)
        {
            var item = currentPlayerControlList[i];
            if (positionX > item.transform.position.x)
            {
                //自分の後ろのプレーヤー
                list.Add(item);
            }
        }
        if (list.Count == 0)
        {
            return null;
        }
        list = list.OrderByDescending(item => item.transform.position.x).ToList();
        return list[0];
    }

    /// <summary>
    /// Despite its name, returns the live enemy roster; GetUserControlCount counts the same list.
    /// </summary>
    public List<ControlBase> GetCurrentUserControl()
    {
        return currentEnemyControlList;
    }
    public int GetUserControlCount()
    {
        return currentEnemyControlList.Count;
    }
}
