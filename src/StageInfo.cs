using System.Collections.Generic;

/// <summary>
/// Serializable stage data. Map is turned into a background texture by ResourceManager.LoadMap.
/// </summary>
[System.Serializable]
public class StageInfo
{
    /* ここからステージ情報 */
    /// <summary>
    /// 報酬金の量
    /// </summary>
    public int Reward;
    /// <summary>
    /// ２週延ばすの報酬金の量
    /// </summary>
    public int RepeatReward;
    /// <summary>
    /// 敵の魔術レベル
    /// </summary>
    public int EnemySkillLevel;
    /// <summary>
    /// マップ関連
    /// </summary>
    public MapType Map;
    /// <summary>
    /// Wave情報のリスト
    /// </summary>
    public List<WaveInfo> Waves;
}
