/*
 * One icon in the skill grid: Draw shows the icon only when the skill's unlock condition holds and
 * its level is at least 1, and a click passes skillId to every registered callback. SkillUpdateUI
 * registers its ShowDetailUI this way.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SkillUIItem : MonoBehaviour,IPointerClickHandler
{
    public int skillId;

    public RawImage Icon;

    public GameObject lockedUI;

    private Action<int> onSkillItemClick;

    public void Draw()
    {
        ISkill skill = SingletonMono<SkillManager>.Instance.GetSkill(skillId) ;
        Icon.texture = skill.GetIcon();
        Debug.Log(skill.GetId() + " " + skill.GetUnLockCondition());
        Icon.gameObject.SetActive(skill.GetUnLockCondition() && skill.GetSkillLevel() >= 1);
    }

    public void AddSkillItemClickCallback(Action<int> callback)
    {
        onSkillItemClick += callback;
    }

    public void RemoveSkillItemClickCallback(Action<int> callback)
    {
        onSkillItemClick -= callback;

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        onSkillItemClick?.Invoke(skillId);
    }
}
