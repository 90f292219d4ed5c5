using UnityEngine;

/// <summary>
/// One placement in a wave: the unit type and where it stands, from the spawn point.
/// </summary>
[System.Serializable]
public class MonsterInfo
{
    public EnemyType EnemyType;
    public Vector3 Position;
}
