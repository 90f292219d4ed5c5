using System.Collections.Generic;

/// <summary>
/// Serializable data for one wave: the monster placements it contains.
/// </summary>
[System.Serializable]
public class WaveInfo
{
    /* ここからWave情報 */
    /// <summary>
    /// モンスターの配置
    /// </summary>
    public List<MonsterInfo> Monsters;
}
