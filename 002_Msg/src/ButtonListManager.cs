/*
 * Builds a set of pooled buttons from a list of names, highlights the one under the cursor each
 * frame, and records a chosen button's id as a request. CreateButtons takes the old buttons'
 * IGameUpdate children (and, optionally, their interactive children) out of the caller's lists,
 * destroys those buttons, creates new ones, and registers the new children in the caller's list.
 * UpdateGame runs the subclass hook, asks for a cursor index, and moves the highlight to it.
 * OnSelect stores the id and passes it to sendRequest. Subclasses supply behaviour through the
 * virtual hooks.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ボタンの親Object
/// </summary>
public abstract class ButtonListManager : MonoBehaviour, IInteractive<Msg.UpdateFrame>, IGameUpdate, IRequester
{
    private void Start()
    {
        // ButtonBase is looked up among children only when it was not assigned already; inactive
        // children are included in the search.
        ButtonBase = ButtonBase ??  GetComponentInChildren<PoolBehaviour>(true);
    }

    public class Option
    {
        public List<IInteractive<Msg.UpdateFrame>> Interactives;
        public int DummyCount;
        public bool SetId;
    }

    public int currentSelectedId_ { get; private set; } = -1;

    private void deslectAll()
    {
        if (null == buttons_) { return; }
        foreach (var button in buttons_)
        { button.Deselect(); }
    }

    public void UpdateGame(Msg.UpdateFrame mes)
    {
        updateGame(mes);

        int selectedId = GetCursorId(mes);
        // A negative cursor id leaves the current highlight unchanged.
        if ((0 == buttons_.Count || 0 > selectedId)) { return; }

        deslectAll();
        select(selectedId);
    }

    protected virtual void updateGame(Msg.UpdateFrame mes)
    { }
    protected virtual int GetCursorId(Msg.UpdateFrame mes) { return 0; }

    private void select(int selectedId)
    {
        buttons_[selectedId].Select();
        // A value of -1 means no button is selected.
        currentSelectedId_ = selectedId;
    }

    public int RequestId { get; protected set; }
    public virtual void OnSelect(GameObject g)
    {
        RequestId = Util.GetId(g);
        sendRequest(RequestId);
        // After a request is sent, the cursor index goes back to -1.
        resetCurrentSelectedId();
    }

    protected virtual void sendRequest(int id)
    { }

    protected void resetCurrentSelectedId()
    {
        currentSelectedId_ = -1;
    }

    public void Reset()
    {
        resetCurrentSelectedId();
        ClearRequest();
    }
    public void ClearRequest()
    {
        // A RequestId of 0 means no request is pending.
        RequestId = 0;
    }

    public PoolBehaviour ButtonBase;
    protected List<DrsGuiButton> buttons_ = new List<DrsGuiButton>();
    public void DestroyButtons()
    {
        buttons_.Clear();
        ButtonBase?.DestroyAll();
    }

    public IEnumerable<DrsGuiButton> CreateButtons(IEnumerable<string> names, List<IGameUpdate> iGameUpdates, Option option = null)
    {
        // An empty names list returns null and keeps the existing buttons.
        if (0 == names.Count()) { return null; }

        if (null != option && null != option.Interactives)
        {
            // The old children must be unregistered before DestroyButtons runs, because that call
            // empties buttons_.
            foreach (var interactive in buttons_.SelectMany(v => v.gameObject.GetComponentsInChildren<IInteractive<Msg.UpdateFrame>>(true)))
            { option.Interactives.Remove(interactive); }
        }

        foreach (var gameUpdate in buttons_.SelectMany(v => v.gameObject.GetComponentsInChildren<IGameUpdate>(true)))
        { iGameUpdates.Remove(gameUpdate); }

        DestroyButtons();

        // Display numbers start at 1, so the names "Yes" and "No" are passed the ids "1" and "2".
        int no = 1;
        foreach (var name in names)
        {
            var button = ButtonBase.LoadOrCreate(null).GetComponent<DrsGuiButton>();
            button.SetName(name, (no++).ToString());
            buttons_.Add(button);
            button.Initialize();
        }
        // Clears both the cursor index and any pending request for the new set.
        Reset();

        if (option is { SetId: true })
        {
            // Ids here are zero-based, unlike the display numbers: every IId component under the
            // third button gets 2.
            foreach (var (button, i) in buttons_.Indexed())
            foreach (var bg in button.GetComponentsInChildren<MonoBehaviour>(true).Select(v => v as IId).Where(v => null != v))
            { bg.Id = i; }
        }

        var items = buttons_.Select(v => v.gameObject.GetComponentsInChildren<IGameUpdate>(true));
        iGameUpdates.AddRange(items.SelectMany(v => v));

        return buttons_;
    }

    public void SetButtons(IEnumerable<DrsGuiButton> buttons)
    {
        // Appends the buttons without clearing the list or registering their updaters.
        buttons_.AddRange(buttons);
    }

    public CanvasGroup CanvasGroup;

    protected virtual bool Enabled(Msg.UpdateFrame mes) { return true; }
    public void UpdateIInteractive(Msg.UpdateFrame mes)
    {
        // Without a CanvasGroup, neither raycast blocking nor the subclass hook is updated.
        if (null == CanvasGroup) { return; }

        bool enabled = Enabled(mes);
        CanvasGroup.blocksRaycasts = enabled;

        updateIInteractive(mes, enabled);
    }

    protected virtual void updateIInteractive(Msg.UpdateFrame mes, bool enabled)
    { }

    protected void sendRequest(Google.ProtocolBuffers.Message req)
    {
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(req);
        resetCurrentSelectedId();
    }
}
