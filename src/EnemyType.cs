/// <summary>
/// Every unit type that UnitManager.Init registers; the name is also the prefab's name under
/// "SPUM/SPUM_Units/".
/// </summary>
public enum EnemyType
{
    SlimeNormalEnemy,
    SlimeFastEnemy,
    SlimePinkEnemy,
    PumpkinEnemy,
    DestructGoblinEnemy,
    DummyEnemy,
    DummyKingEnemy,
    MeleeEnemy,
    ShieldEnemy,
    ArcherEnemy,
    GoblinKingEnemy,
    DragonEnemy,
    DemonKingEnemy,
    EndlessEnemy,
    CatWall,
    TestEnemy,
    TestCastSkillEnemy,
}
