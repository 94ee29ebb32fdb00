/*
 * On-screen debug overlay, kept as a single instance, that draws one current message above a
 * separator and a growing log when isShow is set.
 */
using UnityEngine;
using System.Text;

public class DebugMessage : MonoBehaviour {
    private static DebugMessage instance_;
    public static DebugMessage Instance {
        get { return instance_; }
    }

    private string debugText_ = "";
    private StringBuilder debugLog_ = new StringBuilder();
    private GUIStyle textStyle_ = new GUIStyle();

    // 表示/非表示
    public bool isShow = false;

    void Awake() {
        // A second instance destroys only this component, leaving its GameObject alive.
        if (instance_ != null) {
            Destroy(this);
            return;
        }
        instance_ = this;
    }

    // 画面右上にメッセージを表示
    public void AddMessage(string str) {
        debugText_ = str;
    }

    // 画面左上にログメッセージを表示
    public void AddLog(string str) {
        // Each entry is inserted at the front, so the newest log line is drawn first; the log is
        // never trimmed.
        debugLog_.Insert(0, str + System.Environment.NewLine);
    }

    void OnGUI() {
        if (!isShow) { return; }

        // The text is rebuilt and the style is reapplied on every OnGUI call, so changes appear on
        // the next GUI pass.
        StringBuilder sb = new StringBuilder();
        sb.AppendLine(debugText_);
        sb.AppendLine("---------------------------------------");
        sb.Append(debugLog_);

        textStyle_.fontSize = 18;
        textStyle_.fontStyle = FontStyle.Bold;
        textStyle_.stretchHeight = true;
        textStyle_.normal.textColor = Color.black;
        GUI.Label(new Rect(10, 10, Screen.width, Screen.height), sb.ToString(), textStyle_);
    }
}
