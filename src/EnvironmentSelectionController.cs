/*
 * Drives the environment selection screen. It enables buttons for unlocked episodes, shows local
 * store prices and starts loading a chosen environment. For locked episodes it shows a toast or
 * starts a purchase instead. Purchase callbacks from InAppHandler and the night-unlock check both
 * flip entries in PLAYER_DATA.EpisodeUnlockStatus and EpisodeInfo.IsLocked, then refresh the
 * buttons. Most paths end in UpdateEpisodeDataUI, which also saves the player data. Environment
 * indices used here are 0 DAY, 1 NIGHT, 2 SNOW, 3 DESERT.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkArtsStudios.ScreenshotCreator;
using System;

public class EnvironmentSelectionController : MonoBehaviour {
    /// <summary>
    /// Initialised with an empty delegate so it can be raised without a null check even when
    /// nothing subscribes.
    /// </summary>
    public static event Action OnEnvironmentSelectedPressedEvent = delegate { };
    [Space(10)]
    public Text DAY_CurrentLevel;
    public Text SNOW_CurrentLevel;
    public Text NIGHT_CurrentLevel;
    public Text DESERT_CurrentLevel;
    public EnvironmentLoader EnvLoader;
    public Button[] EnvButtons, EnvButtons2;
    public Text[] EnvButtonsTexts;
    public Text[] inapp_price_list;
    public GameObject[] Locked_list;

    /// <summary>
    /// Set once an unlocked environment starts loading; after that every OnEnvironmentSelected call
    /// returns at once.
    /// </summary>
    bool isEnvLoading;

    // Use this for initialization
    void Start()
    {
        EnvLoader = FindObjectOfType<EnvironmentLoader>();
        UpdateLockStateUI();
        // Runs two seconds later; the check reads EpisodeInfo.CurrentLevel, which
        // EpisodeInfo.Start fills from saved data.
        Invoke("CheckNightMode", 2.0f);
        SetLocalizePrice();
    }

    /// <summary>
    /// Only turns locked buttons into unlocked ones and never re-locks. EnvButtons2,
    /// EnvButtonsTexts, Locked_list and EpisodeUnlockStatus must each be at least as long as
    /// EnvButtons.
    /// </summary>
    public void UpdateLockStateUI()
    {
        for (int i = 0; i < EnvButtons.Length; i++)
        {
            if (GameConstants.PLAYER_DATA.EpisodeUnlockStatus[i] == 1)
            {
                EnvButtons[i].interactable = true;
                EnvButtons2[i].interactable = true;
                EnvButtonsTexts[i].text = "Select";
                Locked_list[i].SetActive(false);
            }
        }
    }

    private void OnEnable()
    {
        // Subscribed only while enabled, so purchases finishing while the screen is inactive don't
        // reach OnInAppSuccess.
        InAppHandler.OnEpisodePurchase += OnInAppSuccess;
    }

    private void OnDisable()
    {
        InAppHandler.OnEpisodePurchase -= OnInAppSuccess;
    }

    private void SetLocalizePrice()
    {
        try
        {
            // Key "swob.epi1" fills price slot 0 (snow) and "swob.epi2" fills slot 1 (desert); a
            // slot is skipped if its label is missing or that episode is already bought. Any
            // exception leaves the labels unchanged.
            if (GameConstants.InApp_LocalPriceList != null && GameConstants.InApp_LocalPriceList.Count > 0 && inapp_price_list != null && inapp_price_list.Length > 0)
            {
                if (GameConstants.InApp_LocalPriceList.ContainsKey("swob.epi1"))
                {
                    if (inapp_price_list[0] && !GameConstants.PLAYER_DATA.Episode_Snow_Bought)
                    {
                        inapp_price_list[0].text = GameConstants.InApp_LocalPriceList["swob.epi1"];
                    }
                }
                if (GameConstants.InApp_LocalPriceList.ContainsKey("swob.epi2"))
                {
                    if (inapp_price_list[1] && !GameConstants.PLAYER_DATA.Episode_Desert_Bought)
                    {
                        inapp_price_list[1].text = GameConstants.InApp_LocalPriceList["swob.epi2"];
                    }
                }
            }
        }
        catch (System.Exception)
        {

        }
    }

    void CheckNightMode()
    {
        // Unlocks night when DAY is selected and its current level has reached TotalLevel, e.g.
        // CurrentLevel 5 with the default TotalLevel 5.
        if (GameConstants.SelectedEnvironmentType == GameConstants.EnvironmentType.DAY)
        {
            if (EnvLoader.Environments[(int)GameConstants.SelectedEnvironmentType].GetComponent<EpisodeInfo>().CurrentLevel == EnvLoader.Environments[(int)GameConstants.SelectedEnvironmentType].GetComponent<EpisodeInfo>().TotalLevel)
            {
                OnNightUnlocked();
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Writes the four level counters and persists PLAYER_DATA, so unlock flags changed before this
    /// call are saved here.
    /// </summary>
    public void UpdateEpisodeDataUI()
    {
        DAY_CurrentLevel.text = GameConstants.PLAYER_DATA.CurrentLevels[0].ToString();
        NIGHT_CurrentLevel.text = GameConstants.PLAYER_DATA.CurrentLevels[1].ToString();
        SNOW_CurrentLevel.text = GameConstants.PLAYER_DATA.CurrentLevels[2].ToString();
        DESERT_CurrentLevel.text = GameConstants.PLAYER_DATA.CurrentLevels[3].ToString();

        CommonMethods.SavePlayerData(GameConstants.PLAYER_DATA);
    }
    public void OnEnvironmentSelected(int type)
    {
        if (isEnvLoading)
        {
            return;
        }

         // Raised before the lock check, so listeners hear every press on a free slot, including
         // presses on locked episodes.
         OnEnvironmentSelectedPressedEvent();

        if (!EnvLoader.Environments[type].GetComponent<EpisodeInfo>().IsLocked)
        {
            EnvLoader.SetEnvironment((GameConstants.EnvironmentType)type);
            // Copies that environment's saved progress into the global current level used
            // elsewhere.
            GameConstants.CURRENT_LVL = GameConstants.PLAYER_DATA.CurrentLevels[type];

            isEnvLoading = true;
        }
        else if (EnvLoader.Environments[type].GetComponent<EpisodeInfo>().UnlockType == GameConstants.EpisodeUnlockType.TimeOut)
        {

            CommonMethods.GetToast().ShowToast(GameConstants.Messages.EpisodeNightUnlockMessage, ToastController.TIME.ShortDuration);
        }
        else if (EnvLoader.Environments[type].GetComponent<EpisodeInfo>().UnlockType == GameConstants.EpisodeUnlockType.InappBased)
        {
            if (EnvLoader.Environments[type].GetComponent<EpisodeInfo>().EnvType == GameConstants.EnvironmentType.SNOW)
            {
                InAppHandler.Purchase_Episode3();
            }
            else if (EnvLoader.Environments[type].GetComponent<EpisodeInfo>().EnvType == GameConstants.EnvironmentType.DESERT)
            {
                InAppHandler.Purchase_Episode4();
            }
        }
        UpdateEpisodeDataUI();
    }
    /// <summary>
    /// 2 unlocks SNOW and 3 unlocks DESERT; any other value only refreshes and saves the level
    /// data.
    /// </summary>
    public void OnInAppSuccess(int Episodetype)
    {
        if (Episodetype == 2)
        {
            GameConstants.PLAYER_DATA.EpisodeUnlockStatus[2] = 1;
            EnvLoader.Environments[2].GetComponent<EpisodeInfo>().IsLocked = false;
            UpdateLockStateUI();
            CommonMethods.GetToast().ShowToast(GameConstants.Messages.EpisodeSnowUnlocked, ToastController.TIME.ShortDuration);
        }
        else if (Episodetype == 3)
        {
            GameConstants.PLAYER_DATA.EpisodeUnlockStatus[3] = 1;
            EnvLoader.Environments[3].GetComponent<EpisodeInfo>().IsLocked = false;
            UpdateLockStateUI();
            CommonMethods.GetToast().ShowToast(GameConstants.Messages.EpisodeDesertUnlocked, ToastController.TIME.ShortDuration);
        }
        UpdateEpisodeDataUI();
    }

    /// <summary>
    /// Does not save by itself; the change persists when UpdateEpisodeDataUI runs next.
    /// </summary>
    public void OnNightUnlocked()
    {
        GameConstants.PLAYER_DATA.EpisodeUnlockStatus[1] = 1;
        EnvLoader.Environments[1].GetComponent<EpisodeInfo>().IsLocked = false;
        UpdateLockStateUI();
        // The flag in PLAYER_DATA limits this toast to the first unlock, since CheckNightMode can
        // call this on each visit.
        if (!GameConstants.PLAYER_DATA.NightUnlockedToast)
        {
            CommonMethods.GetToast().ShowToast(GameConstants.Messages.EpisodeNightUnlocked, ToastController.TIME.ShortDuration);
            GameConstants.PLAYER_DATA.NightUnlockedToast = true;
        }
    }

    /// <summary>
    /// Hands back navigation to the MainMenuManager singleton.
    /// </summary>
    public void OnBackPressed() {
		MainMenuManager.Instance.OnBackButtonPressed();
    	MainMenuManager.Instance.showTapdaq();
    }
}
