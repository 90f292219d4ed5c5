/*
 * Drives the skill menu: on enable it initialises SkillManager, fills the detail pages and draws
 * the icon grid; clicking an icon hides the grid and opens the detail view at that skill, and
 * closing the detail view redraws the grid so new levels show. On disable it releases SkillManager
 * and unregisters its callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillUpdateUI : MonoBehaviour
{

    public GameObject SkillPanel;

    public SkillDetailUI skillDetailUI;

    public SkillUIItem[] skillUIItems;

    public Text diamonText;

    private void OnEnable()
    {
        SingletonMono<SkillManager>.Instance.Init();
        skillDetailUI.InitSkillDeatilItems();

        skillDetailUI.AddOnCloseClick(HideDetailUI);
        DrawSkillUI();
    }

    private void DrawSkillUI()
    {
        for (int i = 0; i < skillUIItems.Length; i++)
        {
            SkillUIItem skillUIItem = skillUIItems[i];
            // Removed first, as HideDetailUI draws again and must not add a second handler.
            skillUIItem.RemoveSkillItemClickCallback(ShowDetailUI);
            skillUIItem.AddSkillItemClickCallback(ShowDetailUI);

            skillUIItem.Draw();
        }
    }

    private void OnDisable()
    {
        SingletonMono<SkillManager>.Instance.Release();
        skillDetailUI.RemoveOnCloseClick(HideDetailUI);
        for (int i = 0; i < skillUIItems.Length; i++)
        {
            skillUIItems[i].RemoveSkillItemClickCallback(ShowDetailUI);

        }
    }


    private void ShowDetailUI(int skillId)
    {
        SkillPanel.SetActive(false);
        skillDetailUI.gameObject.SetActive(true);
        skillDetailUI.TrurnSkillIndex(skillId);
    }

    private void HideDetailUI()
    {
        // Redraws while the grid is still hidden, using levels changed in the detail view.
        DrawSkillUI();
        skillDetailUI.gameObject.SetActive(false);
        SkillPanel.SetActive(true);
    }
}
