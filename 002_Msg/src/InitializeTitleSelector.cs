using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using TMPro;
using System.IO;
using Application = UnityEngine.Application;
#if UNITY_5_4_OR_NEWER
using UnityEngine.SceneManagement;
#endif

public class InitializeTitleSelector : MonoBehaviour
{

    public Toggle AutostartToggle;
    public Toggle UsePadToggle;
    public Toggle UseDLLToggle;
    public Toggle UseServerDataToggle;
    public Toggle UpdateEditedGoogleDataOnlyToggle;
    public Toggle ForceUpdateGoogleDataToggle;
    public Toggle AllowGoogleDataCatchToggle;
    public Toggle UseOfflineDataToggle;
    public GameObject WindowsOnlyPanel;
    public ToggleGroup RegionToggleGroup;
    public Toggle[] RegionToggles;
    public ToggleGroup PlatformToggleGroup;
    public Toggle[] PlatformToggles;
    public ToggleGroup ResolutionToggleGroup;
    public Toggle[] ResolutionToggles;
    public GameObject ServerButton;
    public InitializeServerSelector ServerSelector;
    public TextMeshProUGUI CommitMessage;
    public TextMeshProUGUI ApplicationId;

    public CanvasGroup canvasGroup;

    private bool touched_ = false;
    private bool autostartEnabled_;
    public SimpleGamePadCatcher SGPC;

    public static bool UseServerDataToggleEnabled = true;



    public static float Timeout = 1.0f;

    enum BootMode
    {
        Normal,
        Alpha,
        Success,
        Rpg,
        Ainori
    }

    public bool Locked
    {
        get;
        private set;
    } = true;

    private IEnumerator Start()
    {
        if (!InitializeScene.TitleSelectorEnabled)
        {
            yield break;
        }
        transform.localPosition = Vector3.zero;
        if (!PrefsFormatter.Initialized)
        {
            yield return 0;
        }
        load();
        CommitMessage.text = GameSetting.CommitId;
        ApplicationId.text = $"App ID:{PlatformSpecial.SwitchApplicationId}\nRegeon: {GameSetting.Region}";
        string file = Path.Combine(Application.persistentDataPath, "data/WIN/game_resident/game_resident.spc");

        CommitMessage.text += "(" + File.Exists(file) + ")";

        AutostartToggle.isOn = autostartEnabled_;
        if(IsRegionSelectEnabled == false)
        {
            WindowsOnlyPanel.SetActive(false);
            RegionToggleGroup.gameObject.SetActive(false);
            PlatformToggleGroup.gameObject.SetActive(false);
            ResolutionToggleGroup.gameObject.SetActive(false);
        }
        SGPC.BindDefaultButtonAndAutoSelect(SGPC.defaultSelectButton);
        Hid.Enabled = true;

        if (autoStart)
        {
            OnStartButtonClick();
        }

    }

    private void Update()
    {
        if (Input.GetMouseButton(0) || Input.touchCount > 0)
        {
            touched_ = true;
        }
        if (!touched_ && autostartEnabled_ && Time.time >= Timeout)
        {
            Unlock();
        }
    }

    public void Unlock()
    {
        Locked = false;
        gameObject.SetActive(false);
        if (!InitializeScene.TitleSelectorEnabled)
        {
            return;
        }

        var usePad = GetBoolSavePref("InitializeTitleSelector.UsePad", false);

        GameSetting.HidePadUi = !usePad;
        GameSetting.TouchEnabled = !usePad;
        GameSetting.DrNativeEnabled = UseDLLToggle.isOn;
        if(IsRegionSelectEnabled)
        {
            GameSetting.Region = (Master.Region)PlayerPrefs.GetInt("InitializeTitleSelector.Region", 0);
        }
        setUseServerDataParam();
    }


    public bool IsRegionSelectEnabled
    {
        get
        {
            return Application.platform == RuntimePlatform.WindowsPlayer || Application.isEditor;
        }
    }

    private void setUseServerDataParam()
    {
        if (!UseServerDataToggle.gameObject.activeSelf) return;

        GameSetting.UseNativeDataFromLocal = ResourceCache.EnableLoadDirect = !UseServerDataToggle.isOn;
    }

    private void save()
    {
        SetBoolSavePref("InitializeTitleSelector.Autostart", AutostartToggle.isOn);
        SetBoolSavePref("InitializeTitleSelector.UsePad", UsePadToggle.isOn);
        SetBoolSavePref("InitializeTitleSelector.UseDLL", UseDLLToggle.isOn);
        SetBoolSavePref("InitializeTitleSelector.UseServerData", UseServerDataToggle.isOn);
        SetBoolSavePref("InitializeTitleSelector.AllowGoogleDataCatchToggle", AllowGoogleDataCatchToggle.isOn);
        SetBoolSavePref("InitializeTitleSelector.ForceUpdateGoogleDataToggle", ForceUpdateGoogleDataToggle.isOn);
        SetBoolSavePref("InitializeTitleSelector.UpdateEditedGoogleDataOnlyToggle", UpdateEditedGoogleDataOnlyToggle.isOn);
        SetBoolSavePref("InitializeTitleSelector.UseOfflineDataToggle", UseOfflineDataToggle.isOn);

        GameSetting.CurrentPlatformCache = UnityEngine.Application.platform;
        if (IsRegionSelectEnabled)
        {
            PlayerPrefs.SetInt("InitializeTitleSelector.Region", Util.GetId(RegionToggleGroup.GetFirstActiveToggle().gameObject));

            if (PlatformToggleGroup.GetFirstActiveToggle() == null)
            {
                GameSetting.UseDebugPlatform = false;
                PlayerPrefs.SetInt("InitializeTitleSelector.Platform", -1);
            }
            else
            {
                var platformlist = new System.Collections.Generic.List<RuntimePlatform>();

                platformlist.Add(RuntimePlatform.WindowsPlayer);
                platformlist.Add(RuntimePlatform.Android);

                GameSetting.UseDebugPlatform = true;
                GameSetting.DebugPlatform = platformlist[Util.GetId(PlatformToggleGroup.GetFirstActiveToggle().gameObject)];
                GameSetting.CurrentPlatformCache = GameSetting.DebugPlatform;

                PlayerPrefs.SetInt("InitializeTitleSelector.Platform", Util.GetId(PlatformToggleGroup.GetFirstActiveToggle().gameObject));
            }

            if (IsRegionSelectEnabled)
            {
                var res = Util.GetId(ResolutionToggleGroup.GetFirstActiveToggle().gameObject);
                PlayerPrefs.SetInt("InitializeTitleSelector.Resolution", res);
                switch (res)
                {
                    case 1:
                        UnityEngine.Screen.SetResolution(1680, 720, false);
                        break;
                    case 2:
                        UnityEngine.Screen.SetResolution(1080, 720, false);
                        break;
                }
            }

        }
        PlayerSlot.Flush();
    }
    private void load()
    {
        UseDLLToggle.gameObject.SetActive(true);
        UseServerDataToggle.gameObject.SetActive(true);


        UseServerDataToggleEnabled = true;


        if(!UseServerDataToggleEnabled)
        {
            UseServerDataToggle.gameObject.SetActive(false);
        }

        autostartEnabled_ = GetBoolSavePref("InitializeTitleSelector.Autostart", false);
        UsePadToggle.isOn = GetBoolSavePref("InitializeTitleSelector.UsePad", false);
        UseDLLToggle.isOn = GetBoolSavePref("InitializeTitleSelector.UseDLL", false);
        UseServerDataToggle.isOn = GetBoolSavePref("InitializeTitleSelector.UseServerData", false);
        AllowGoogleDataCatchToggle.isOn = GetBoolSavePref("InitializeTitleSelector.AllowGoogleDataCatchToggle", false);
        ForceUpdateGoogleDataToggle.isOn = GetBoolSavePref("InitializeTitleSelector.ForceUpdateGoogleDataToggle", false);
        UpdateEditedGoogleDataOnlyToggle.isOn = GetBoolSavePref("InitializeTitleSelector.UpdateEditedGoogleDataOnlyToggle", false);
        UseOfflineDataToggle.isOn = GetBoolSavePref("InitializeTitleSelector.UseOfflineDataToggle", true);
        RegionToggles[PlayerPrefs.GetInt("InitializeTitleSelector.Region", 0)].isOn = true;
        ResolutionToggles[PlayerPrefs.GetInt("InitializeTitleSelector.Resolution", 0)].isOn = true;
        if (PlayerPrefs.GetInt("InitializeTitleSelector.Platform", 0) >= 0)
        {
            PlatformToggles[PlayerPrefs.GetInt("InitializeTitleSelector.Platform", 0)].isOn = true;
        }
       switch(GameSetting.RomType)
        {
            case 1:
                if (Debug.isDebugBuild)
                {
                    GameManager.unityDebugConsole = false;
                }
                UseDLLToggle.isOn = true;
                UseServerDataToggle.isOn = true;
                UseOfflineDataToggle.gameObject.SetActive(false);
                AllowGoogleDataCatchToggle.gameObject.SetActive(false);
                ForceUpdateGoogleDataToggle.gameObject.SetActive(false);
                UpdateEditedGoogleDataOnlyToggle.gameObject.SetActive(false);
                UseServerDataToggle.gameObject.SetActive(false);

                UseOfflineDataToggle.isOn = true;
                AllowGoogleDataCatchToggle.isOn = false;
                ForceUpdateGoogleDataToggle.isOn = false;
                break;

            case 2:
                if (Debug.isDebugBuild)
                {
                    GameManager.unityDebugConsole = false;
                }
                canvasGroup.alpha = 0;
                canvasGroup.interactable = false;
                autoStart = true;
                UseDLLToggle.isOn = true;
                UseServerDataToggle.isOn = true;

                UseOfflineDataToggle.isOn = true;
                AllowGoogleDataCatchToggle.isOn = false;
                ForceUpdateGoogleDataToggle.isOn = false;
                UpdateEditedGoogleDataOnlyToggle.isOn = false;
                break;
        }
    }

    private void SwitchTitleSelector()
    {
        ServerButton.SetActive(false);
        AllowGoogleDataCatchToggle.gameObject.SetActive(false);
        ForceUpdateGoogleDataToggle.gameObject.SetActive(false);
        UpdateEditedGoogleDataOnlyToggle.gameObject.SetActive(false);
        UseDLLToggle.gameObject.SetActive(false);
        UseServerDataToggle.gameObject.SetActive(false);

        UseOfflineDataToggle.gameObject.SetActive(false);


        UseDLLToggle.isOn = true;
        UseServerDataToggle.isOn = true;

        UseOfflineDataToggle.isOn = true;
        AllowGoogleDataCatchToggle.isOn = false;
        ForceUpdateGoogleDataToggle.isOn = false;
        UpdateEditedGoogleDataOnlyToggle.isOn = false;
    }

    private void Ps4TitleSelector()
    {
        ServerButton.SetActive(false);
        AllowGoogleDataCatchToggle.gameObject.SetActive(false);
        ForceUpdateGoogleDataToggle.gameObject.SetActive(false);
        UpdateEditedGoogleDataOnlyToggle.gameObject.SetActive(false);
        UseDLLToggle.gameObject.SetActive(true);
        UseServerDataToggle.gameObject.SetActive(false);

        UseOfflineDataToggle.gameObject.SetActive(false);


        UseDLLToggle.isOn = true;
        UseServerDataToggle.isOn = false;

        UseOfflineDataToggle.isOn = true;
        AllowGoogleDataCatchToggle.isOn = false;
        ForceUpdateGoogleDataToggle.isOn = false;
        UpdateEditedGoogleDataOnlyToggle.isOn = false;
    }

    public static bool GetBoolSavePref(string key, bool defaultValue)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetInt(key, Convert.ToInt32(defaultValue));
            return defaultValue;
        }
        return Convert.ToBoolean(PlayerPrefs.GetInt(key));
    }
    public static void SetBoolSavePref(string key, bool saveValue)
    {
        PlayerPrefs.SetInt(key, Convert.ToInt32(saveValue));
    }

    public void OnStartButtonClick()
    {
        Hid.Enabled = false;
        save();
        Unlock();
    }
    public void OnSelectServerButtonClick()
    {
        ServerSelector.Init();
    }

    public static void SetLastTimeUrl(string url)
    {
            PlayerPrefs.SetString("InitializeTitleSelector.LastTimeUrl", url);
            PlayerSlot.Flush();
    }

    public bool autoStart;

}
