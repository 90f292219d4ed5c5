/*
 * Switches between the entry, skill and battle screens by activating exactly one of the three root
 * objects; Awake stores the component in a static field so other code can call the switches.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{

    public static UIController instance;

    public GameObject entryUI;
    public GameObject skillUI;
    public GameObject battleUI;

    private void Awake()
    {
        // If several exist, the last one to wake is kept.
        instance = this;
    }

    public void OnEnable()
    {

    }

    public void ShowSkillUI()
    {
        entryUI.gameObject.SetActive(false);
        skillUI.gameObject.SetActive(true);
        battleUI.gameObject.SetActive(false);
    }

    public void ShowbattleUI()
    {
        entryUI.gameObject.SetActive(false);
        skillUI.gameObject.SetActive(false);
        battleUI.gameObject.SetActive(true);
    }

    public void ShowEntryUI()
    {
        entryUI.gameObject.SetActive(true);
        skillUI.gameObject.SetActive(false);
        battleUI.gameObject.SetActive(false);
    }
}
