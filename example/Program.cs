using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The start: builds the scene, then reads typed lines as the player's input until the input ends.
/// Game time passes only with "wait", in frames of 0.02 s.
/// </summary>
public static class Program
{
    private const float FrameTime = 0.02f;

    private const string Usage = "commands: click NAME | drag NAME PAGE | wait SECONDS | cast ID [UNIT] | show";

    public static void Main()
    {
        SceneBuilder.Build();
        Console.WriteLine(Usage);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        Console.WriteLine("> " + line.Trim());
        try
        {
            switch (words[0])
            {
                case "click": Click(words[1]); break;
                case "drag": Drag(words[1], int.Parse(words[2])); break;
                case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "cast": Cast(int.Parse(words[1]), words.Length > 2 ? words[2] : null); break;
                case "show": Show(); break;
                default: Console.WriteLine(Usage); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine(Usage);
        }
    }

    private static GameObject Find(string name)
    {
        var go = GameObject.Find(name);
        if (go == null)
        {
            Console.WriteLine("no active object named " + name);
        }
        return go;
    }

    /// <summary>
    /// Clicks the object's Button, or its IPointerClickHandler.
    /// </summary>
    private static void Click(string name)
    {
        var go = Find(name);
        if (go == null)
        {
            return;
        }
        if (go.GetComponent<Button>() is Button button)
        {
            button.onClick.Invoke();
        }
        else if (go.GetComponent<IPointerClickHandler>() is IPointerClickHandler handler)
        {
            handler.OnPointerClick(new PointerEventData());
        }
        else
        {
            Console.WriteLine(name + " takes no click");
        }
    }

    /// <summary>
    /// A swipe on the pager that ends on the given page.
    /// </summary>
    private static void Drag(string name, int page)
    {
        var scrollRect = Find(name)?.GetComponent<ScrollRect>();
        if (scrollRect == null)
        {
            return;
        }
        int lastPage = scrollRect.content.childCount - 1;
        scrollRect.horizontalNormalizedPosition = lastPage > 0 ? (float)page / lastPage : 0f;
        scrollRect.gameObject.GetComponent<IEndDragHandler>().OnEndDrag(new PointerEventData());
    }

    public static void Wait(float seconds)
    {
        for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--)
        {
            EngineLoop.RunFrame(FrameTime);
        }
    }

    /// <summary>
    /// Stands for the block board: queues the skill on the named live unit, or on the player.
    /// </summary>
    private static void Cast(int skillId, string unitName)
    {
        ControlBase unit = unitName == null
            ? Object.FindObjectOfType<PlayerControl>()
            : Object.FindObjectsOfType<ControlBase>().FirstOrDefault(control => control.name == unitName);
        if (unit == null)
        {
            Console.WriteLine("no live unit " + (unitName ?? "player"));
            return;
        }
        unit.CastSkill(skillId);
    }

    /// <summary>
    /// The active texts, the active images by their texture's name, and the live units.
    /// </summary>
    private static void Show()
    {
        foreach (var text in Object.FindObjectsOfType<Text>())
        {
            if (text.text != "" && OnShownPage(text.transform))
            {
                Console.WriteLine(text.name + ": " + text.text);
            }
        }
        foreach (var image in Object.FindObjectsOfType<RawImage>())
        {
            if (image.texture != null && OnShownPage(image.transform))
            {
                Console.WriteLine(image.name + ": [" + image.texture.name + "]");
            }
        }
        foreach (var unit in Object.FindObjectsOfType<ControlBase>())
        {
            Console.WriteLine($"[{unit.name}] x={unit.transform.position.x:F2} hp={unit.hp}/{unit.maxHp} shield={unit.shield} state={State(unit)}");
        }
    }

    public static CharacterEnum State(ControlBase unit)
    {
        var field = typeof(ControlBase).GetField("CharacterStateMachine", BindingFlags.Instance | BindingFlags.NonPublic);
        return ((CharacterStateMachine)field.GetValue(unit)).CurrentState;
    }

    /// <summary>
    /// A pager shows only its current page, so texts on the other pages are left out.
    /// </summary>
    private static bool OnShownPage(Transform transform)
    {
        for (var page = transform; page.parent != null; page = page.parent)
        {
            var scrollRect = page.parent.parent?.GetComponent<ScrollRect>();
            if (scrollRect != null && scrollRect.content == page.parent)
            {
                int lastPage = page.parent.childCount - 1;
                return page.parent.GetChild(Mathf.RoundToInt(scrollRect.horizontalNormalizedPosition * lastPage)) == page;
            }
        }
        return true;
    }
}
