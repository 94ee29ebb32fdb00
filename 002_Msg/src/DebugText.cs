/*
 * Shows a counter in a text element while a flag is on. StartShowing sets the flag and starts a
 * coroutine that reveals the text, writes 1, 2, 3 and so on once per second, and hides the text
 * once StopShowing clears the flag.
 */
using System.Collections;
using TMPro;
using UnityEngine;


public class DebugText : MonoSingleton<DebugText>
{
    public TextMeshProUGUI Text;

    public bool IsShowing { get; private set; }

    void Start()
    {
        Text.enabled = false;
    }

    public void StartShowing()
    {
        IsShowing = true;
        StartCoroutine(UpdateProcess());
    }

    public void StopShowing()
    {
        IsShowing = false;
    }

    IEnumerator UpdateProcess()
    {
        var counter = 1;
        if(!Text.enabled)
        {
            Text.enabled = true;
        }
        while (IsShowing)
        {
            Text.text = counter.ToString();
            counter++;
            // The flag is checked only after each one-second wait, so the text can stay visible
            // for up to a second after StopShowing.
            yield return new WaitForSeconds(1.0f);
        }
        Text.enabled = false;
    }
}
