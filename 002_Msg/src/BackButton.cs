/*
 * Back-navigation button: Fire steps the browser back, and Enable and Disable toggle the
 * interactable state of the Button cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using RSG;

public class BackButton : UiContent
{
    private Button button_;

    // Use this for initialization
    void Awake()
    {
        button_ = GetComponent<Button>();
    }

    public void Fire()
    {
        Browser.Back(null);
    }

    public void Enable()
    {
        // Waits until Awake has cached the Button, so Enable may be called before Awake runs.
        new WaitUntil(() => button_ != null)
            .AsPromise()
            .Done(() => button_.interactable = true);
    }

    public void Disable()
    {
        button_.interactable = false;
    }
}
