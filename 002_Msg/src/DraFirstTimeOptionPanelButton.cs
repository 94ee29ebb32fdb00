/*
 * In touch mode, Start adds a Button with no transition to this object; a State-type button
 * forwards its clicks to InvokeBtn's onClick, and a Level-type one gets an empty handler.
 */
using UnityEngine;
using UnityEngine.UI;



public class DraFirstTimeOptionPanelButton : MonoBehaviour
{
    [System.Serializable]
    public enum OperationType
    {
        Level,
        State,
    }
    [SerializeField] OperationType thisOperationType;

    public DraFirstTimeOption OptionPage;

    /// <summary>
    /// 操作対象を指定する。食い違うパラメータタイプのボタンの場合、処理をしない。
    /// 【注意】　レベルボタンとステートボタンで食い違うパラメータタイプで同じ値を指定した場合、
    /// 両方のボタンが動作してしまうので慎重に設定する必要がある。
    /// </summary>
    public string OperationTargte;

    /// <summary>
    /// パネルパラメータのレベルを操作する場合に指定する。変えるレベルメモリを指定する。
    /// </summary>
    public int targetLevel;

    Button button;

    public Button InvokeBtn;

    // Use this for initialization
    void Start()
    {
        //botton case
        if (GameSetting.IsTouchMode)
        {
            button = gameObject.AddComponent<Button>();
            button.transition = Selectable.Transition.None;
            button.onClick.AddListener(ThisBtnAction());
        }
    }

    UnityEngine.Events.UnityAction ThisBtnAction()
    {
        if(thisOperationType == OperationType.Level)
        {
            return delegate
           {
           };
        }
        else
        {
            // The handler is chosen once in Start, so InvokeBtn must be assigned by then; it is
            // bound to that onClick event, so listeners added to it later still run.
            return InvokeBtn.onClick.Invoke;
        }
    }
}
