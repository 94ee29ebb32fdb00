using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The debug menu: a tree of items whose actions name methods of the listener, and lists opened by
/// the listener with a callback for the index picked. Each item shown is a button under MenuPanel,
/// which takes the title of the list as its name.
/// Also two on-screen logs.
/// </summary>
public class DebugMenu : MonoSingleton<DebugMenu>
{
    public class Item
    {
        public string Name;
        /// <summary>
        /// The listener method run when the item is picked, for an item without children; one taking an
        /// int is given the item's place among its parent's children (a list such as the save data wipes).
        /// </summary>
        public string Action;
        /// <summary>
        /// A KeyCode name; the key runs the action while the menu is enabled.
        /// </summary>
        public string Shortcut;
        public List<Item> Children = new List<Item>();
    }

    public GameObject MenuPanel;
    public Button ShowButton;
    public Text Log;
    public TextMeshProUGUI TMPLog;
    public TMP_InputField RecoverData;

    private Item root_;
    private object listener_;
    private List<string> items_ = new List<string>();
    private Action<int> onSelect_;
    private readonly List<GameObject> buttons_ = new List<GameObject>();

    protected override void Awake()
    {
        base.Awake();
        ShowButton.onClick.AddListener(() =>
        {
            MenuPanel.SetActive(true);
            redraw();
        });
    }

    /// <summary>
    /// Sets the tree and the object whose methods its actions name; with asRoot the menu shows the
    /// root the next time it opens.
    /// </summary>
    public static void Open(Item root, object listener, bool asRoot)
    {
        Instance.root_ = root;
        Instance.listener_ = listener;
        if (asRoot)
        {
            Instance.ClearLastSelect();
        }
    }

    /// <summary>
    /// Shows the items under the title; picking one calls onSelect with its index.
    /// </summary>
    public static void OpenTree(Game.TextMarker title, IEnumerable<string> items, Action<int> onSelect)
    {
        Instance.setList(title.Text, items, onSelect);
        Instance.MenuPanel.SetActive(true);
        Instance.redraw();
    }

    private void setList(string title, IEnumerable<string> items, Action<int> onSelect)
    {
        MenuPanel.name = title;
        items_ = items.ToList();
        onSelect_ = onSelect;
    }

    private void setItem(Item item)
    {
        setList(item.Name ?? "", item.Children.Select(v => v.Name), n => pick(item.Children[n], n));
    }

    private void pick(Item item, int index)
    {
        if (item.Children.Count > 0)
        {
            setItem(item);
            redraw();
        }
        else
        {
            run(item.Action, index);
        }
    }

    private void run(string action, int index = 0)
    {
        if (listener_ == null || string.IsNullOrEmpty(action))
        {
            return;
        }
        var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        var method = listener_.GetType().GetMethod(action, flags, null, Type.EmptyTypes, null) ?? listener_.GetType().GetMethod(action, flags, null, new[] { typeof(int) }, null);
        if (method == null)
        {
            Debug.LogWarning("DebugMenu: no method " + action);
            return;
        }
        method.Invoke(method.IsStatic ? null : listener_, method.GetParameters().Length == 0 ? null : new object[] { index });
    }

    private void redraw()
    {
        foreach (var button in buttons_)
        {
            Destroy(button);
        }
        buttons_.Clear();
        for (int i = 0; i < items_.Count; i++)
        {
            var index = i;
            var obj = new GameObject(items_[i], typeof(RectTransform));
            obj.transform.SetParent(MenuPanel.transform, false);
            obj.AddComponent<Button>().onClick.AddListener(() => onSelect_?.Invoke(index));
            buttons_.Add(obj);
        }
    }

    /// <summary>
    /// The menu shows the root again the next time it opens.
    /// </summary>
    public void ClearLastSelect()
    {
        if (root_ != null)
        {
            setItem(root_);
            redraw();
        }
    }

    public void Show(bool enable)
    {
        ShowButton.gameObject.SetActive(enable);
        if (!enable)
        {
            Hide();
        }
    }

    public void Hide()
    {
        MenuPanel.SetActive(false);
    }

    public void OnHideButtonClick()
    {
        Hide();
        ClearLastSelect();
    }

    void Update()
    {
        if (root_ == null || !ShowButton.gameObject.activeSelf || !Input.anyKeyDown)
        {
            return;
        }
        foreach (var item in each(root_))
        {
            KeyCode key;
            if (!string.IsNullOrEmpty(item.Shortcut) && Enum.TryParse(item.Shortcut, true, out key) && Input.GetKeyDown(key))
            {
                run(item.Action);
            }
        }
    }

    private static IEnumerable<Item> each(Item item)
    {
        foreach (var child in item.Children)
        {
            yield return child;
            foreach (var v in each(child))
            {
                yield return v;
            }
        }
    }

    public static void PutLog(string text)
    {
        Instance.Log.text = append(Instance.Log.text, text);
    }

    public static void PutTMPLog(string text)
    {
        Instance.TMPLog.text = append(Instance.TMPLog.text, text);
    }

    public static void TMClear()
    {
        Instance.TMPLog.text = "";
    }

    private static string append(string log, string line)
    {
        return string.IsNullOrEmpty(log) ? line : log + "\n" + line;
    }
}
