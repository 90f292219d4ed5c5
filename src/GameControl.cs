using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle screen: opening it starts the stage of the saved checkpoint, closing it clears the
/// battle.
/// </summary>
public class GameControl : MonoBehaviour
{
    public static bool isStageOver;

    public RawImage background;

    public Transform playerPosition;

    private void OnEnable()
    {
        isStageOver = false;
        ResourceManager.Instance.Init();
        SingletonMono<SkillManager>.Instance.Init();
        SingletonMono<UnitManager>.Instance.Init();
        SingletonMono<UnitManager>.Instance.playerControl.Create(playerPosition.position, default);
        StageInfo stage = EnemySpawner.instance.StartStage();
        background.texture = ResourceManager.Instance.LoadMap(stage.Map);
    }

    private void OnDisable()
    {
        SingletonMono<SkillManager>.Instance.OnClearSkillEffect?.Invoke();
        SingletonMono<UnitManager>.Instance.Release();
    }
}
