/*
 * Fills one skill page of the detail view from the SkillManager skill whose id is SkillId: icon,
 * "LV.n" level, description and attack, then the icons of what it is made from. Combo skills show
 * their two source skills' icons, plain skills show their own icon, and the final skill shows only
 * a condition text. SkillDeatilInfo must be called again after a level change, as this class never
 * refreshes on its own.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SkillDetailItem : MonoBehaviour
{
    public int SkillId;

    public RawImage SkillIcon;

    public Text SkillName;

    public Text SkillLevel;

    public Text SkillDetail;

    public GameObject SkillAttackParent;
    public Text SkillAttack;


    public RawImage FirstSkill;
    public RawImage SecondSkill;

    public Text CostSkillCondition;

    /// <summary>
    /// Prefix for icon resource paths; each skill's texture path is appended to it.
    /// </summary>
    private string IconPath = "SkillIcon/";

    private ISkill skill;

    public void SkillDeatilInfo()
    {
        skill = SingletonMono<SkillManager>.Instance.GetSkill(SkillId);
        SkillIcon.texture = skill.GetIcon();
        SkillLevel.text = $"LV.{skill.GetSkillLevel()}";
        SkillDetail.text = skill.GetSkillDetails();

        SkillAttack.text = skill.GetAttack().ToString();
        // An attack of 0 hides both the value and its parent row.
        if(skill.GetAttack()==0)
        {
            SkillAttack.gameObject.SetActive(false);
            SkillAttackParent.SetActive(false);
        }
        else
        {
            SkillAttack.gameObject.SetActive(true);
            SkillAttackParent.SetActive(true);
        }

        List<int> res = SingletonMono<SkillManager>.Instance.GetSkillCombo(SkillId);
        // A non-null combo list is read at index 0 and 1, so it needs at least two ids.
        if (res != null)
        {
            FirstSkill.gameObject.SetActive(true);
            SecondSkill.gameObject.SetActive(true);
            CostSkillCondition.gameObject.SetActive(false);

            FirstSkill.texture = ResourceManager.Instance.LoadIcon(IconPath + SingletonMono<SkillManager>.Instance.GetSkill(res.First()).GetTexturePath());
            FirstSkill.SetNativeSize();
            SecondSkill.texture = ResourceManager.Instance.LoadIcon(IconPath + SingletonMono<SkillManager>.Instance.GetSkill(res[1]).GetTexturePath());
            SecondSkill.SetNativeSize();
        }
        else
        {
            FirstSkill.texture = ResourceManager.Instance.LoadIcon(IconPath + skill.GetTexturePath());
            FirstSkill.SetNativeSize();
            FirstSkill.gameObject.SetActive(true);
            SecondSkill.gameObject.SetActive(false);
            CostSkillCondition.gameObject.SetActive(false);
        }
        // Runs last so it overrides both branches above for the final skill.
        if (SkillId == (int)SkillEnum.FinalSkill)
        {
            FirstSkill.gameObject.SetActive(false);
            SecondSkill.gameObject.SetActive(false);
            CostSkillCondition.text = "任意二连消" ;
            CostSkillCondition.gameObject.SetActive(true);
        }
    }

}
