/*
 * Checks screen navigation: from a fresh start, every button click must leave exactly one of the
 * three UI roots present.
 */
using Xunit;

public class ScreenTests
{
    private static void AssertOnly(string screen)
    {
        foreach (var name in new[] { "EntryUI", "SkillUI", "BattleUI" })
        {
            // GameObject.Find returns only active objects, so a non-null result means that screen
            // is currently showing.
            Assert.Equal(name == screen, TestScene.Find(name) != null);
        }
    }

    [Fact]
    public void SceneStartsOnTheEntryScreenAndButtonsLeaveOneScreenActive()
    {
        TestScene.Start();
        AssertOnly("EntryUI");
        TestScene.Run("click SkillButton");
        AssertOnly("SkillUI");
        TestScene.Run("click SkillBackButton");
        AssertOnly("EntryUI");
        TestScene.Run("click BattleButton");
        AssertOnly("BattleUI");
        TestScene.Run("click BattleBackButton");
        AssertOnly("EntryUI");
    }
}
