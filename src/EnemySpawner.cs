using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns the waves of the stage of the saved checkpoint and ends the stage when the last wave is
/// beaten.
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    public static EnemySpawner instance;

    /// <summary>
    /// Turned so that enemies face left.
    /// </summary>
    public Transform enemySpawnPosition;

    /// <summary>
    /// Back-off pushes enemies no further than this.
    /// </summary>
    public Transform enemyFarestPosition;

    /// <summary>
    /// Checkpoint n plays stage n; past the last stage, the last one is played again and pays its
    /// repeat reward.
    /// </summary>
    public List<StageInfo> stages;

    private StageInfo stage;

    private int waveIndex;

    private void Awake()
    {
        instance = this;
    }

    public int GetLevel()
    {
        return UserManager.Instance.GetCheckpoint();
    }

    public StageInfo StartStage()
    {
        stage = stages[Mathf.Min(GetLevel(), stages.Count) - 1];
        waveIndex = 0;
        SpawnWave();
        return stage;
    }

    /// <summary>
    /// A cat wall in a wave takes the enemy side.
    /// </summary>
    private void SpawnWave()
    {
        foreach (var monster in stage.Waves[waveIndex].Monsters)
        {
            var unit = SingletonMono<UnitManager>.Instance.GetUnit(monster.EnemyType).Create(enemySpawnPosition.position + monster.Position, monster.EnemyType);
            (unit as CatWallControl)?.SetCamp(false);
        }
    }

    /// <summary>
    /// When no enemy is left the next wave comes; after the last one the stage is won: its reward,
    /// or its repeat reward when it is played again, is added to the crystals and the checkpoint
    /// moves on. A stage that is over stays over.
    /// </summary>
    public void CheckEnemyLeft()
    {
        if (GameControl.isStageOver || SingletonMono<UnitManager>.Instance.GetUserControlCount() > 0)
        {
            return;
        }
        waveIndex++;
        if (waveIndex < stage.Waves.Count)
        {
            SpawnWave();
            return;
        }
        GameControl.isStageOver = true;
        int reward = GetLevel() > stages.Count ? stage.RepeatReward : stage.Reward;
        UserManager.Instance.SetUserDiamond(UserManager.Instance.GetUserDiamond() + reward);
        UserManager.Instance.SetUserCheckPoint(GetLevel() + 1);
        Debug.Log("胜利！获得" + reward + "水晶");
    }
}
