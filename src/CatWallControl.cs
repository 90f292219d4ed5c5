/*
 * Wall unit that can fight for either side. Create builds it with control immunity but does not
 * register it. SetCamp then tags it and adds it to the enemy or mercenary list in UnitManager, and
 * Death later removes it from that same list. Each Update, after the base tick, compares hp with
 * preHp to float a damage or heal number. At zero hp it turns off the collider and enters Death,
 * which ends by deactivating the object.
 */
using UnityEngine;

/// <summary>
/// 猫墙
/// </summary>
public class CatWallControl : ControlBase
{
    private bool isPlayer;
    private int preHp;
    ShootTextProController shootTextProController;
    public override ControlBase Create(Vector3 position, EnemyType enemyType)
    {
        var wall = Object.Instantiate(ResourceManager.Instance.LoadEnemy("SPUM/SPUM_Units/CatWall"), position, Quaternion.identity).GetComponent<CatWallControl>();
        wall.Init();
        // preHp matches hp so the first Update shows no number.
        wall.preHp = wall.hp;
        IBuff buff = new ImmuneControlBuff(wall);
        BuffUtil.TakeBuff(wall, buff);

        return wall;
    }




    public override void MakeDecision()
    {
    }
    private void Start()
    {
        // sortingGroup is set here because the base Update writes its sortingOrder every frame.
        shootTextProController = GetComponent<ShootTextProController>();
        this.sortingGroup = GetComponent<UnityEngine.Rendering.SortingGroup>();

    }

    public override void Update()
    {
        base.Update();
        if (preHp > this.hp)
        {
            // Example: preHp 100 and hp 70 show "-30". preHp then becomes 70, so the number
            // appears once.
            shootTextProController.CreatShootText($"-{this.preHp - this.hp}", transform);
            this.preHp = this.hp;
        }
        if (this.preHp < this.hp)
        {
            shootTextProController.CreatShootText($"+{this.hp - this.preHp}", transform);
            this.preHp = this.hp;
        }

        if (this.hp <= 0)
        {
            this.GetComponent<BoxCollider>().enabled = false;
            ChangeCharacterState(CharacterEnum.Death);
        }
    }

    public override void Death()
    {
        base.Death();
        if (!isPlayer)
        {
            SingletonMono<UnitManager>.Instance.RemoveEnemyControl(this);
            EnemySpawner.instance.CheckEnemyLeft();
        }
        else
        {
            SingletonMono<UnitManager>.Instance.RemoveMercenary(this);
        }


        this.gameObject.SetActive(false);
    }

    public void SetCamp(bool isPlayer)
    {

        this.isPlayer = isPlayer;
        if (!this.isPlayer)
        {
            tag = "GameEnemy";
            SingletonMono<UnitManager>.Instance.AddEnemyControl(this);
        }
        else
        {
            tag = "GamePlayer";
            SingletonMono<UnitManager>.Instance.AddMercenary(this);
        }
    }

    /// <summary>
    /// Sets maxHp and preHp too, so the bar starts full and no number is shown for the starting hp.
    /// </summary>
    public void SetHp(int value)
    {
        this.hp = value;
        this.maxHp = value;
        this.preHp = value;
    }
}
