/*
 * Tests of the save data and of the skill shop. The first test checks the defaults on an empty
 * save and that Restart, which rebuilds UserManager from the save file, reads changed values back.
 * The others click through the skill screen and check prices, tip texts, the crystal label, the ad
 * window, icons and detail items. The helpers read and write skill levels through UserManager.
 * Each test starts with TestScene.Start, so each begins at 500 crystals and the default levels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// First throws if the user's skill list has no entry with this id.
    /// </summary>
    private static int Level(int skillId) => UserManager.Instance.GetUserSkill().First(skill => skill.GetId() == skillId).GetSkillLevel();

    private static string TextOf(string name) => TestScene.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Edits the level in the list and hands the list back to SetUserSkill, the call whose effect
    /// the later Restart assertions read from the save.
    /// </summary>
    private static void SetLevel(int skillId, int level)
    {
        var skills = UserManager.Instance.GetUserSkill();
        skills.First(skill => skill.GetId() == skillId).SetSkillLevel(level);
        UserManager.Instance.SetUserSkill(skills);
    }

    [Fact]
    public void NewSaveHasTheDefaultsAndTheNextStartReadsTheSaveBack()
    {
        TestScene.Start();
        Assert.Equal(500, UserManager.Instance.GetUserDiamond());
        Assert.Equal(1, UserManager.Instance.GetCheckpoint());
        for (int id = 1; id <= 21; id++)
        {
            // On an empty save, skills 1 to 8 start at level 1 and skills 9 to 21 start locked at
            // 0.
            Assert.Equal(id <= 8 ? 1 : 0, Level(id));
        }
        Assert.Equal("true", PlayerPrefs.GetString(UserManager.SKILL_GUIDE));

        UserManager.Instance.SetUserDiamond(1234);
        UserManager.Instance.SetUserCheckPoint(3);
        SetLevel(12, 2);
        TestScene.Restart();
        Assert.Equal(1234, UserManager.Instance.GetUserDiamond());
        Assert.Equal(3, UserManager.Instance.GetCheckpoint());
        Assert.Equal(2, Level(12));
        // An untouched skill keeps its default level after the reload.
        Assert.Equal(1, Level(1));
    }

    [Fact]
    public void UnlockWithEnoughCrystalsTakesThePriceRaisesTheLevelAndSavesBoth()
    {
        TestScene.Start();
        // Upgrading skill 1 costs 200 (500 to 300), and unlocking skill 9 costs 300 (300 to 0).
        // Afterwards the button shows a 600 upgrade price.
        TestScene.Run("click SkillButton", "click SkillItem1", "click UpgradeButton");
        Assert.Equal("升级成功！", TextOf("SkillTipText"));
        Assert.Equal("300", TextOf("PlayerDiamond"));
        TestScene.Run("click CloseButton", "click SkillItem9");
        Assert.Equal("300水晶解锁", TextOf("UpgradeButton"));
        TestScene.Run("click UpgradeButton");
        Assert.Equal("解锁成功！", TextOf("SkillTipText"));
        Assert.Equal("0", TextOf("PlayerDiamond"));
        Assert.Equal("600水晶升级", TextOf("UpgradeButton"));
        // The tip text is gone after about 2 s.
        TestScene.Run("wait 2.1");
        Assert.Null(TestScene.Find("SkillTipText"));
        TestScene.Restart();
        Assert.Equal(0, UserManager.Instance.GetUserDiamond());
        Assert.Equal(2, Level(1));
        Assert.Equal(1, Level(9));
    }

    [Fact]
    public void ShortOfCrystalsOpensTheAdWindowAndConfirmingAdds1000()
    {
        TestScene.Start();
        UserManager.Instance.SetUserDiamond(100);
        // With only 100 crystals, clicking Upgrade opens the ad window instead of changing the
        // level.
        TestScene.Run("click SkillButton", "click SkillItem10", "click UpgradeButton");
        Assert.NotNull(TestScene.Find("AdWindow"));
        Assert.Equal(0, Level(10));
        TestScene.Run("click CancelButton");
        Assert.Null(TestScene.Find("AdWindow"));
        // Confirming the ad adds 1000 crystals, and both the label and the saved value move from
        // 100 to 1100.
        TestScene.Run("click AddDiamondButton", "click ConfirmButton");
        Assert.Null(TestScene.Find("AdWindow"));
        Assert.Equal("1100", TextOf("PlayerDiamond"));
        Assert.Equal(1100, UserManager.Instance.GetUserDiamond());
    }

    [Fact]
    public void AtTheMaxLevelAClickDoesNothing()
    {
        TestScene.Start();
        // At level 5 the button reads MaxLevel, and a click leaves the level, the crystals and the
        // ad window untouched.
        SetLevel(2, 5);
        TestScene.Run("click SkillButton", "click SkillItem2");
        Assert.Equal("MaxLevel", TextOf("UpgradeButton"));
        TestScene.Run("click UpgradeButton");
        Assert.Equal(5, Level(2));
        Assert.Equal(500, UserManager.Instance.GetUserDiamond());
        Assert.Null(TestScene.Find("AdWindow"));
    }

    [Fact]
    public void GridShowsAnIconOnlyForAnUnlockedSkillOfLevelOneOrMore()
    {
        TestScene.Start();
        // With these levels, skills 1, 9 and 10 show no icon while skills 2 and 12 do. Skill 10
        // stays without an icon even at level 1.
        SetLevel(1, 0);
        SetLevel(10, 1);
        SetLevel(12, 1);
        TestScene.Run("click SkillButton");
        Assert.Null(TestScene.Find("Icon1"));
        Assert.NotNull(TestScene.Find("Icon2"));
        Assert.Null(TestScene.Find("Icon9"));
        Assert.Null(TestScene.Find("Icon10"));
        Assert.NotNull(TestScene.Find("Icon12"));
    }

    [Fact]
    public void DetailItemsShowComboIconsOwnIconSkill21TextAndHideAZeroAttack()
    {
        TestScene.Start();
        TestScene.Run("click SkillButton");
        var items = Object.FindObjectOfType<SkillUpdateUI>().skillDetailUI.skillDetailItem;
        // This item must show two skill icons, no cost text, and the attack row.
        var combo = items[9];
        Assert.True(combo.SecondSkill.gameObject.activeSelf);
        Assert.Equal("WaterLowSkill", combo.FirstSkill.texture.name);
        Assert.Equal("FireLowSkill", combo.SecondSkill.texture.name);
        Assert.False(combo.CostSkillCondition.gameObject.activeSelf);
        Assert.True(combo.SkillAttackParent.activeSelf);

        var single = items[0];
        Assert.Equal("WaterLowSkill", single.FirstSkill.texture.name);
        Assert.False(single.SecondSkill.gameObject.activeSelf);
        Assert.Equal("LV.1", single.SkillLevel.text);

        // This item shows a text condition in place of both skill icons.
        var final = items[20];
        Assert.False(final.FirstSkill.gameObject.activeSelf);
        Assert.False(final.SecondSkill.gameObject.activeSelf);
        Assert.Equal("任意二连消", final.CostSkillCondition.text);
        Assert.True(final.CostSkillCondition.gameObject.activeSelf);

        // items[3] hides both its attack row and its attack text.
        Assert.False(items[3].SkillAttackParent.activeSelf);
        Assert.False(items[3].SkillAttack.gameObject.activeSelf);
    }

    [Fact]
    public void ASwipeHidesTheHintAndDrawsThatPagesSkill()
    {
        TestScene.Start();
        TestScene.Run("click SkillButton", "click SkillItem1");
        Assert.NotNull(TestScene.Find("SlideText"));
        // The first swipe removes the slide hint and redraws the detail for the new page, which
        // shows the 300 crystal unlock price.
        TestScene.Run("drag SkillPager 8");
        Assert.Null(TestScene.Find("SlideText"));
        Assert.Equal("300水晶解锁", TextOf("UpgradeButton"));
        TestScene.Run("click CloseButton");
        // Closing the detail returns to the skill grid.
        Assert.NotNull(TestScene.Find("SkillPanel"));
        Assert.Null(TestScene.Find("SkillDetailUI"));
    }
}
