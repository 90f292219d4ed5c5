/*
 * Lives until a delay given to SetDestroy runs out or SkillManager raises OnClearSkillEffect; the
 * handler is added in Start and removed in OnDestroy.
 */
using UnityEngine;

public class FinalSkillEffect : MonoBehaviour
{
    /// <summary>
    /// 只有六个水晶才会触发，死亡的时候取消订阅
    /// </summary>
    public void Start()
    {
        SingletonMono<SkillManager>.Instance.OnClearSkillEffect += OnSkillClear;
    }
    public void OnDestroy()
    {
        SingletonMono<SkillManager>.Instance.OnClearSkillEffect -= OnSkillClear;

    }

    /// <summary>
    /// 设定销毁时间
    /// </summary>
    /// <param name="time"></param>
    public void SetDestroy(float time)
    {
        Destroy(this.gameObject, time);
    }

    /// <summary>
    /// 销毁, 这里的无法决定在哪个屑消完的时候销毁
    /// </summary>
    private void OnSkillClear()
    {
        // Destruction runs OnDestroy, which drops the subscription.
        Destroy(this.gameObject);
    }
}
