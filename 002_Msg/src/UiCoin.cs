/*
 * Coin display reached through a static instance. Awake registers the instance, and Start writes
 * fixed amounts into the three coin labels.
 */
using TMPro;
using UnityEngine;

public class UiCoin : MonoBehaviour
{
    public static UiCoin Instance;
    public CanvasGroup CanvasGroup;

    public TextMeshProUGUI NormalCoin;
    public TextMeshProUGUI MonokumaCoin;
    public TextMeshProUGUI MonomiCoin;

    private void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        NormalCoin.SetText("1200");
        MonokumaCoin.SetText("1300");
        MonomiCoin.SetText("1400");
    }

    public static void SetEnable(bool enable)
    {
        // Hides the panel by making it transparent and blocking its input, without deactivating
        // it; calling this before any instance has awoken finds Instance null.
        Instance.CanvasGroup.alpha = enable ? 1 : 0;
        Instance.CanvasGroup.interactable = enable;
        Instance.CanvasGroup.blocksRaycasts = enable;
    }
}
