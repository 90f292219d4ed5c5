/*
 * Spawns an enemy whose only skill is FireLowSkill, then tunes its attack interval from that
 * skill's power; choosing and casting go through EnemyControl.
 */
using System.Collections.Generic;
using UnityEngine;

public class PumpkinEnemyControl : EnemyControl
{
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        GameObject target = ResourceManager.Instance.LoadEnemy(EnemyPath + enemyType.ToString());
        PumpkinEnemyControl pumpkinEnemyControl = GameObject.Instantiate(target, position, EnemySpawner.instance.enemySpawnPosition.rotation).GetComponent<PumpkinEnemyControl>();
        pumpkinEnemyControl.InitEnemy(GetEnemySkill());
        // Must follow InitEnemy, which sets the skill list and the scaled dpsMax that this reads.
        pumpkinEnemyControl.ChangeAttackSpeed();
        SingletonMono<UnitManager>.Instance.AddEnemyControl(pumpkinEnemyControl);
        return pumpkinEnemyControl;
    }

    private List<ISkill> GetEnemySkill()
    {
        List<ISkill> createdSkill = new List<ISkill>();
        createdSkill.Add(SingletonMono<SkillManager>.Instance.GetAllEnemySkill().Find((smp) => smp.GetId() == (int)SkillEnum.FireLowSkill));

        return createdSkill;
    }

}
