/*
 * Runs the skill detail screen: a scroll view of SkillDetailItem pages, the player's crystal
 * count, and a button that unlocks or upgrades the skill on the current page. When
 * ScrollRectHelper reports a page settled, that page's skill becomes current and Draw shows its
 * next-level price; buying deducts crystals through UserManager, shows a two-second tip, raises
 * the level and saves all levels. Handlers are attached in OnEnable and detached in OnDisable, and
 * the current skill is cleared on disable, so it is set again only when a page settles.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillDetailUI : MonoBehaviour
{
    public Button closeBtn;

    public Text PlayerDiamond;
    public Button AddDiamond;

    public Text SkillCost;

    public ScrollRectHelper ScrollRectHelper;

    public Transform ParentTransform;

    public List<SkillDetailItem> skillDetailItem;

    public Button UpDateSkillLevel;

    public GameObject AdWindow;

    public GameObject SlideText;

    public GameObject SkillTip;

    public Text skillTipText;

    private Action<ISkill> onSkillUpdateClick;

    private Action<ISkill> onSkillLevelUp;

    private Action onSKillDetailCloseClick;

    private ISkill skill;

    private Tween tween;

    /// <summary>
    /// Call before use: fills every page and routes ScrollRectHelper's settle callback here,
    /// replacing any earlier one.
    /// </summary>
    public void InitSkillDeatilItems()
    {
        foreach (var item in skillDetailItem)
        {
            item.SkillDeatilInfo();
        }
        ScrollRectHelper.CurrentSliderDone = CurrentSliderDoneCallBack;
    }
    /// <summary>
    /// Scrolls to the page whose SkillId matches; the list position is what
    /// CurrentSliderDoneCallBack maps back to a skill.
    /// </summary>
    public void TrurnSkillIndex(int skillid)
    {
        for (int i = 0; i < skillDetailItem.Count; i++)
        {
            if (skillDetailItem[i].SkillId == skillid)
            {
                ScrollRectHelper.TurnIndex(i);
            }
        }
    }

    private void CurrentSliderDoneCallBack(int index)
    {
        skill = SingletonMono<SkillManager>.Instance.GetSkill(skillDetailItem[index].SkillId);
        Draw();
    }

    private void CloseSliderTips()
    {
        SlideText.SetActive(false);
    }

    private void SetCurrentSkillDeatilItem()
    {
        foreach (var item in skillDetailItem)
        {
            if (item.SkillId == skill.GetId())
            {
                item.SkillDeatilInfo();
            }
        }
    }

    public void Draw()
    {

        // Price of the next level, e.g. level 2 asks GetPrice(3); at level 0 it is labelled as an
        // unlock.
        int cost = skill.GetPrice(skill.GetSkillLevel() + 1);
        if (skill.GetSkillLevel() == 0)
        {
            SkillCost.text = $"{cost}水晶解锁";
        }
        else if (skill.GetSkillLevel() < skill.GetMaxLevel())
        {
            SkillCost.text = $"{cost}水晶升级";
        }
        else
        {
            SkillCost.text = "MaxLevel";
        }

        SetCurrentSkillDeatilItem();
    }

    private void OnUpdateSkillClick()
    {
        // A maxed skill cannot be bought further.
        if (skill.GetSkillLevel() >= skill.GetMaxLevel())
        {
            return;
        }
        int cost = skill.GetPrice(skill.GetSkillLevel() + 1);
        long diamond = UserManager.Instance.GetUserDiamond();
        // Example: 500 crystals and cost 300 leave 200, saved through SetUserDiamond, which also
        // raises DiamondChange so the label updates; short of the cost, the ad offer opens
        // instead.
        if (diamond >= cost)
        {
            diamond -= cost;
            UserManager.Instance.SetUserDiamond(diamond);
            // The tip is shown before the level rises, so it tells unlocking from upgrading by the
            // old level.
            SkillUpTip();
            SkillUpdate(skill);
        }
        else
        {
            OpenAdWindow();
        }
    }

    private void SkillUpTip()
    {
        if (tween != null)
        {
            // Completing the running tip fires its hide callback before the tip is shown again.
            tween.Complete();
        }
        SkillTip.gameObject.SetActive(true);
        SkillTip.GetComponent<CanvasGroup>().alpha = 1;
        // Alpha is already 1, so fading to 1 over 2 seconds just holds the tip visible for two
        // seconds before hiding it.
        tween = SkillTip.GetComponent<CanvasGroup>().DOFade(1, 2).OnComplete(() =>
        {
            SkillTip.gameObject.SetActive(false);
        });

        if (skill.GetSkillLevel() > 0)
        {
            skillTipText.text = "升级成功！";
        }
        else
        {
            skillTipText.text = "解锁成功！";
        }
    }

    private void SkillUpdate(ISkill skill)
    {
        skill.SetSkillLevel(skill.GetSkillLevel() + 1);
        // Saves every skill's level, not just this one, then redraws price and page.
        UserManager.Instance.SetUserSkill(SingletonMono<SkillManager>.Instance.GetAllPlayerSkill());
        Draw();
    }

    private void OnEnable()
    {
        SlideText.SetActive(true);
        ScrollRectHelper.OnEndDragAction += CloseSliderTips;
        closeBtn.onClick.AddListener(OnCloseButtonClick);
        UpDateSkillLevel.onClick.AddListener(OnUpdateSkillClick);
        // Shows the current count at once; later changes arrive through DiamondChange.
        SetUserDiamond(UserManager.Instance.GetUserDiamond());
        UserManager.Instance.DiamondChange += SetUserDiamond;
        AddDiamond.onClick.AddListener(OpenAdWindow);
    }

    public void OpenAdWindow()
    {
        AdWindow.SetActive(true);
    }

    public void ConfirmRewardAd()
    {
        AdvertisementManager.Instance.LoadRewardAd(AddUserDiamond, "YOUR_REWARD_AD_SLOT_ID");
    }

    public void CancelRewardAd()
    {
        AdWindow.gameObject.SetActive(false);
    }

    private void AddUserDiamond()
    {
        AdWindow.gameObject.SetActive(false);
        // A completed reward adds 1000 crystals and saves them.
        UserManager.Instance.SetUserDiamond(UserManager.Instance.GetUserDiamond() + 1000);
    }

    private void SetUserDiamond(long diamond)
    {
        PlayerDiamond.text = diamond.ToString();
    }

    private void AdUpdateBtnClick()
    {
        AdvertisementManager.Instance.LoadRewardAd(OnAdButtonClick, "YOUR_SKILL_AD_SLOT_ID");
    }

    private void OnDisable()
    {
        // Cleared so a stale skill is not reused; it is set again when a page settles.
        skill = null;
        ScrollRectHelper.OnEndDragAction -= CloseSliderTips;
        closeBtn.onClick.RemoveListener(OnCloseButtonClick);
        UpDateSkillLevel.onClick.RemoveListener(OnUpdateSkillClick);
        UserManager.Instance.DiamondChange -= SetUserDiamond;
        AddDiamond.onClick.RemoveListener(OpenAdWindow);
        SkillTip.gameObject.SetActive(false);
    }

    public void AddOnSkillLevelUp(Action<ISkill> callback)
    {
        onSkillLevelUp += callback;
    }
    public void RemoveOnSkillLevelUp(Action<ISkill> callback)
    {
        onSkillLevelUp -= callback;
    }
    public void AddOnSkillUpdateClick(Action<ISkill> callback)
    {
        onSkillUpdateClick += callback;
    }

    public void RemoveOnSKillUpdateClick(Action<ISkill> callback)
    {
        onSkillUpdateClick -= callback;
    }

    public void AddOnCloseClick(Action callback)
    {
        // Assigns rather than adds, so only the latest close callback is kept.
        onSKillDetailCloseClick = callback;
    }

    public void RemoveOnCloseClick(Action callback)
    {
        onSKillDetailCloseClick -= callback;
    }

    private void OnUpdateButtonClick()
    {
        onSkillUpdateClick?.Invoke(skill);
    }

    private void OnAdButtonClick()
    {
        onSkillLevelUp?.Invoke(skill);
    }

    private void OnCloseButtonClick()
    {
        onSKillDetailCloseClick?.Invoke();
    }

}
