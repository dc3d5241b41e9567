/*
 * Holds the game's shared settings, balance tables and runtime flags as public static fields and
 * nested types, so any script can read them without an instance. The mutable statics, such as the
 * flags, PLAYER_DATA and CURRENT_LVL, act as global state. Static fields outlive scene loads, so a
 * value set in one scene is still there in the next until some script overwrites it. UpgradeData
 * holds per-level stat arrays read by position, and Multiplayer holds match and reward numbers.
 * SceneName, TAGS and Messages hold string constants that must match scene names, tags and shown
 * text exactly. Static initializers run in declaration order, and several fields depend on that
 * order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The class is not declared static, but every field in it is static and the rest are nested types.
/// Despite the region label, most fields are neither const nor readonly, so any code can reassign
/// them at runtime.
/// </summary>
public class GameConstants
{
    #region Constants
    /// <summary>
    /// Starts false, and nothing in this class sets it, so it stays false until another script
    /// writes true.
    /// </summary>
    public static bool IsTapdaqInitialiezed = false;
    /// <summary>
    /// Both cached statuses have no initializer and so start at 0. What 0 or any other value means
    /// is decided by whatever code writes them.
    /// </summary>
    public static int CachedSoundStatus;
    public static int CachedMusicStatus;

    /// <summary>
    /// Reference fields with no initializer, so both are null until assigned. Reading a member
    /// through either one before assignment throws NullReferenceException.
    /// </summary>
    public static PlayerGameData PLAYER_DATA;
    /// <summary>
    /// The field has the same name as its type. C# allows this and decides from context whether
    /// each use means the field or the type.
    /// </summary>
    public static TroopsData TroopsData;
    
    /// <summary>
    /// Initialized in textual order. AddEnergyFromInApp and AddEnergyFromGems copy MAX_ENEMRGY,
    /// which comes earlier in the list, so both start at 20; placed above it, they would copy 0.
    /// They are copies, so changing MAX_ENEMRGY later does not change them. With a cap of 20, the
    /// per-mode requirements of 1 and 2 divide it into 20 or 10 uses. GemsNeededtoBuyEnergy of 250
    /// pairs with AddEnergyFromGems of 20.
    /// </summary>
    public static int
            CURRENT_LVL = 1,
            LEVELS_IN_BUILD = 30,
            MIN_GEMS_TO_GOTO_STORE = 20,
            COINS_PER_VIDEO_AD = 200,
            GEMS_PER_VIDEO_AD = 50,
            REWARDED_VIDEO_COINS = 0,
            REWARDED_VIDEO_HOUSINGSPACE = 0,
    MaxTroopUpgradeLevel = 20,
            MaxGunUpgradeLevel = 5,
            EnergyRequiredForSinglePlayer = 1,
            EnergyRequiredForMultiplayer = 2,
            EnergyRequiredForOfflinePlayer = 2,
            MAX_ENEMRGY = 20,
            AddEnergyFromInApp = MAX_ENEMRGY,
            AddEnergyFromGems = MAX_ENEMRGY,
            AddEnergyFromRewardedVideo = 2,
            GemsNeededtoBuyEnergy = 250,
            AddEnergyAfter5min = 1,
            offlineOpponentMaxCount = 50,
            offlineOpponentMinCount = 10,
            ADSshown = 0;

    /// <summary>
    /// PLAYER_EXTRA_ACCURACY_VALUE is 0.2, a fraction, while the accuracy tables in UpgradeData run
    /// up to 100. The two use different scales and cannot be compared or added directly.
    /// </summary>
    public static float
            PLAYER_EXTRA_DAMAGE_VALUE = 20,
            PLAYER_EXTRA_HEALTH_VALUE = 500,
            PLAYER_EXTRA_ACCURACY_VALUE = 0.2f,
            BulletVolume = 0.8f,
            RocketVolume = 0.8f,
            GAME_TIMESCALE = 1f,
            ADDED_GUNGEMS = 0f;

    /// <summary>
    /// Session flags shared by every scene. IsOnMenuScreen is the only one that starts true;
    /// IsPointerOverGameObject has no initializer and so starts false like the rest. Each is a
    /// plain static, so a flag set during one match stays set into the next unless some code clears
    /// it.
    /// </summary>
    public static bool
            IsRewardedVideoWatchedCoin = false,
            IsRewardedVideoResultWatched = false,
            IsRewardedVideoWatchedHS = false,
            IsLogsEnabled = false,
            IsMenuCPLoaded = false,
            IsOnMenuScreen = true,
            IsFactionBack = false,
            isSandBoxMode = false,
            IsGoPressed = false,
            IsFromNextButton = false,
            IsPointerOverGameObject,
            IsShowingPause = false,
            IsBeginPressed = false,
            fromOutofGems = false,
            RetryPressed = false,
            liked = false,
            IsCalculatedEnergyAdded = false,
            isAdShowing = false,
            isOfferInfoShown = false,
            FirstTimeOnMainMenu = false;


    /// <summary>
    /// Implicit values 0, 1 and 2, so SinglePlayer is both the enum default and the starting value
    /// of GameType.
    /// </summary>
    public enum GAME_TYPE
    {
        SinglePlayer,
        Multiplayer,
        OfflineMultiplayer
    }
    /// <summary>
    /// Values run 0 to 3 in the order DAY, NIGHT, SNOW, DESERT. SelectedEnvironmentType starts at
    /// DAY, which is also the enum's default.
    /// </summary>
    public enum EnvironmentType
    {
        DAY,
        NIGHT,
        SNOW,
        DESERT
    }
    /// <summary>
    /// Numbering starts at 1, so SplashScene is 1 and Offline is 6, and no member is 0.
    /// default(SCENES) is therefore not a named scene. ToString on Online or Offline gives names
    /// that are not among the SceneName strings, which use GameplayMultiplayer and GameplayOffline.
    /// </summary>
    public enum SCENES
    {
        SplashScene = 1,
        EnvironmentLoader,
        Menus,
        Gameplay,
        Online,
        Offline
    }
    /// <summary>
    /// Kept apart from CurrentScene, so the two disagree if only one is updated. It starts equal to
    /// SceneName.Splash.
    /// </summary>
    public static string SelectedSceneName = "SplashScene";

    public static EnvironmentType SelectedEnvironmentType = EnvironmentType.DAY;
    /// <summary>
    /// Starts at 1, so Troop1 to Troop5 are 1 to 5. Casting 0 to this type gives an unnamed value
    /// rather than an error.
    /// </summary>
    public enum TroopType
    {
        Troop1 = 1,
        Troop2,
        Troop3,
        Troop4,
        Troop5,
    }
    /// <summary>
    /// Seven values, 1 to 7, the same count as the C1 to C7 table groups in UpgradeData.
    /// </summary>
    public enum TroopCategoryType
    {
        Category1 = 1,
        Category2,
        Category3,
        Category4,
        Category5,
        Category6,
        Category7,
    }
    /// <summary>
    /// Explicit start at 1, so Walk is 1 and Death is 4, and 0 names no sound.
    /// </summary>
    public enum TroopSoundType
    {
        Walk = 1,
        Attack,
        HitImpact,
        Death

    }
    /// <summary>
    /// Bullets, rockets and lasers each number 1 to 6 with the same layout, so any int valid for
    /// one of these enums is valid for all three.
    /// </summary>
    public enum BULLETS_TYPE
    {
        Bullet_1 = 1,
        Bullet_2,
        Bullet_3,
        Bullet_4,
        Bullet_5,
        Bullet_6,
    }
    public enum ROCKET_TYPE
    {
        Rocket_1 = 1,
        Rocket_2,
        Rocket_3,
        Rocket_4,
        Rocket_5,
        Rocket_6,
    }
    public enum LASER_TYPE
    {
        Laser_1 = 1,
        Laser_2,
        Laser_3,
        Laser_4,
        Laser_5,
        Laser_6,
    }

    /// <summary>
    /// None is 0, matching EpicID's starting value; the rest run 1 to 5 in declared order, so
    /// Bomber is 5.
    /// </summary>
    public enum EpicType
    {
        None = 0,
        Tarzan = 1,
        Robo1,
        Robo2,
        Zues,
        Bomber
    }

    /// <summary>
    /// Values are set explicitly, so reordering the members keeps each number unchanged.
    /// </summary>
    public enum LeaderBoardType
    {
        Single = 1,
        Online = 2,
        Offline = 3
    }

    /// <summary>
    /// Open is 0, so a field of this type left uninitialized reads as Open.
    /// </summary>
    public enum EpisodeUnlockType
    {
        Open = 0, InappBased = 1, TimeOut = 2
    }

    public static EpicType EpicID = EpicType.None;

    /// <summary>
    /// Read by position, with 40 entries. Entry 0 is 4, entry 3 is 6 and entry 29 is 31. Entry 30
    /// jumps to 42, and values then rise by one to 51 at entry 39. LEVELS_IN_BUILD is 30, so
    /// entries 30 to 39 lie beyond that count. Any index above 39 throws IndexOutOfRangeException,
    /// and the array is mutable and shared by all readers.
    /// </summary>
    public static int[] LevelTroopCapacity =
    { 4, 4, 4, 6, 7, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 42, 43, 44,45, 46,47, 48, 49, 50, 51 };
    /// <summary>
    /// Explicit values 1 and 2, so no member is 0 and default(FactionType) names neither faction.
    /// </summary>
    public enum FactionType
    {
        ALIENS = 1,
        STICKMAN = 2
    }


    /// <summary>
    /// None is 0 and is what NavType starts as.
    /// </summary>
    public enum NavigationType
    {
        None,
        OpenEpicScreen,
        OpenInApp,
        OpenUpgrade
    }
    public static NavigationType NavType = NavigationType.None;
    public static SCENES CurrentScene = SCENES.SplashScene;
    public static GAME_TYPE GameType = GAME_TYPE.SinglePlayer;
    /// <summary>
    /// APP_URL below is built from PACKAGE_NAME, so the two must be changed together.
    /// </summary>
    public static string GAME_NAME = "Sultan Warrior : Online Battle 3D";
    public static string PACKAGE_NAME = "com.minolin.sultan.warrior.onlinebattle";
    /// <summary>
    /// Concatenated once, when the class is first initialized. It works because PACKAGE_NAME is
    /// declared earlier; reordering the two would leave only the prefix. Later writes to
    /// PACKAGE_NAME do not update this string.
    /// </summary>
    public static string APP_URL = "market://details?id=" + GameConstants.PACKAGE_NAME;
    /// <summary>
    /// Starts empty. The indexer throws KeyNotFoundException for a missing key, so callers need
    /// TryGetValue or ContainsKey first. Lookups are case-sensitive under the default comparer.
    /// </summary>
    public static Dictionary<string, string> InApp_LocalPriceList = new Dictionary<string, string>();
    /// <summary>
    /// Null until set, so readers must handle the case where no opponent data is present.
    /// </summary>
    public static OpponentPlayerData RevengeUserData = null;
    public static string Offline_Query_Category = "offline_battle_wincount";
    /// <summary>
    /// Seventeen titles at indexes 0 to 16. Any rank index used here must stay in that range, or
    /// the read throws.
    /// </summary>
    public static string[] RankTitles = { "PV0", "PV1", "PV2", "PFC", "SPC1", "CPL", "SGT", "SSG", "SFC", "MSG", "1SG", "SGM", "CSM", "SMA", "SMA1", "SMA2", "SMA3" };
    /// <summary>
    /// Fifty entries at indexes 0 to 49, the same count as offlineOpponentMaxCount. A random pick
    /// with Unity's int Random.Range(0, BotNames.Length) covers them all, because that overload
    /// excludes its upper bound.
    /// </summary>
    public static string[] BotNames = {"Madlife","Alphaland","Chronostorm","Demonpath","HEiBK201","Beastmaster","Bloodcraft","DarkCry","Hellchase",
                                       "PrivateBlade","Zod","SpoderMan","MILLIE","Dragoncraze","Sacredflight","Geralt","Zed117","Maniac12","AlphaMale",
                                       "DAISY","OSCAR","XxHavocxX","3DGy","Lucius","Sandman191","HatefullEgg","Astrorage","Dexter",
                                       "Cesar","Warheart","xXFREEDOMXx","MASON","LOGAN","ISAAC","Snake","DYLAN","JAKE","EDWARD","Deadborne",
                                       "FREDDIE","AshenOne","Deadstar","Bulletmind","JAYDEN","THEO","BloodKin","LUKE","Punisher","HARVEY","Lelouch"};
    /// <summary>
    /// Per-level stat tables, reached as GameConstants.UpgradeData followed by a field name. Names
    /// follow the pattern CnTm, where n matches the TROOP_n region and m the ARMY_m region. Each
    /// CnTm has six arrays: level cost, health, attack, attack rate, accuracy and deploy cost, and
    /// entries line up by position. Most arrays hold 20 entries, matching MaxTroopUpgradeLevel of
    /// 20. The TROOP_7 arrays hold 5, so reading index 5 or higher there throws.
    /// </summary>
    public class UpgradeData
    {
        #region COM_1
        #region TROOP_1
        #region ARMY_1
        /// <summary>
        /// Strictly rising: 20, 40, 65, 95, 130. The gap grows by 5 per entry at first and settles
        /// at 100 per step, ending at 1250 at entry 19.
        /// </summary>
        public static float[] C1T1_level_upgrade_cost =
        new float[] { 20, 40, 65, 95, 130, 170, 215, 265, 320, 380, 445, 515, 590, 670, 755, 850, 950, 1050, 1150, 1250 };


        /// <summary>
        /// Rises from 150 at entry 0 to 900 at entry 19, with steps of 50 over the last five
        /// entries.
        /// </summary>
        public static float[] C1T1_health_upgrade_values =
            new float[] { 150, 155, 165, 180, 200, 225, 265, 290, 330, 375, 425, 480, 540, 605, 650, 700, 750, 800, 850, 900 };

        public static float[] C1T1_attack_upgrade_values =
            new float[] { 20, 25, 35, 50, 70, 95, 125, 160, 200, 245, 290, 345, 405, 470, 540, 600, 650, 700, 750, 800 };

        /// <summary>
        /// Values fall as the position rises, from 4 down to 2, reached at entry 13 and held to the
        /// end. Every attack-rate table here is ordered this way, largest first.
        /// </summary>
        public static float[] C1T1_attackrate_upgrade_values =
            new float[] { 4, 3.8f, 3.6f, 3.4f, 3.2f, 3, 2.8f, 2.7f, 2.6f, 2.5f, 2.4f, 2.3f, 2.1f, 2, 2, 2, 2, 2, 2, 2 };

        /// <summary>
        /// Climbs from 60 to 100 at entry 9 and stays at 100 for the remaining entries.
        /// </summary>
        public static float[] C1T1_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 75, 85, 89, 92, 95, 97, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        /// <summary>
        /// Every entry is 25, so the value is the same at any position.
        /// </summary>
        public static float[] C1T1_deploy_cost =
            new float[] { 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25, 25 };

        #endregion
        #region ARMY_2
        public static float[] C1T2_level_upgrade_cost =
        new float[] { 25, 50, 80, 115, 155, 205, 260, 320, 385, 455, 530, 610, 695, 785, 880, 950, 1000, 1050, 1100, 1150 };

        public static float[] C1T2_health_upgrade_values =
            new float[] { 150, 160, 175, 195, 220, 250, 285, 330, 375, 420, 465, 510, 555, 600, 645, 700, 750, 800, 850, 900 };

        public static float[] C1T2_attack_upgrade_values =
            new float[] { 35, 40, 55, 65, 85, 110, 140, 175, 225, 270, 315, 360, 400, 440, 485, 500, 530, 560, 590, 620 };

        /// <summary>
        /// Falls from 3 to 1, reached at entry 14 and held from there.
        /// </summary>
        public static float[] C1T2_attackrate_upgrade_values =
            new float[] { 3, 2.8f, 2.6f, 2.4f, 2.2f, 2, 1.8f, 1.6f, 1.3f, 1.25f, 1.2f, 1.15f, 1.1f, 1.05f, 1, 1, 1, 1, 1, 1 };

        public static float[] C1T2_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 75, 85, 89, 92, 95, 97, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C1T2_deploy_cost =
            new float[] { 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50 };

        #endregion
        #region ARMY_3
        public static float[] C1T3_level_upgrade_cost =
        new float[] { 30, 60, 95, 135, 180, 230, 285, 345, 410, 480, 555, 635, 720, 810, 905, 1000, 1100, 1200, 1300, 1400 };

        public static float[] C1T3_health_upgrade_values =
            new float[] { 150, 165, 185, 210, 240, 275, 315, 360, 410, 465, 525, 590, 660, 735, 815, 890, 970, 1050, 1120, 1190 };

        /// <summary>
        /// Values include halves such as 27.5 and 37.5, so casting them to int truncates: 27.5
        /// becomes 27.
        /// </summary>
        public static float[] C1T3_attack_upgrade_values =
            new float[] { 15, 20, 27.5f, 37.5f, 50, 65, 80, 100, 125, 155, 190, 230, 275, 325, 380, 440, 500, 560, 620, 680 };

        public static float[] C1T3_attackrate_upgrade_values =
            new float[] { 4.5f, 4.3f, 4.1f, 3.9f, 3.7f, 3.5f, 3.3f, 3.1f, 2.8f, 2.75f, 2.7f, 2.65f, 2.6f, 2.55f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f };

        public static float[] C1T3_accuracy_upgrade_values =
            new float[] { 70, 72.5f, 77.5f, 82, 86, 92, 94.5f, 97.5f, 99, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C1T3_deploy_cost =
            new float[] { 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75 };

        #endregion
        #region ARMY_4
        public static float[] C1T4_level_upgrade_cost =
        new float[] { 35, 70, 110, 155, 205, 260, 320, 385, 455, 530, 610, 695, 785, 880, 980, 1080, 1180, 1280, 1380, 1480 };


        public static float[] C1T4_health_upgrade_values =
            new float[] { 160, 180, 205, 235, 270, 310, 355, 405, 460, 520, 585, 755, 830, 910, 995, 1100, 1200, 1300, 1400, 1500 };

        public static float[] C1T4_attack_upgrade_values =
            new float[] { 25, 30, 37.5f, 47.5f, 60, 75, 90, 110, 135, 165, 200, 240, 285, 335, 390, 450, 500, 550, 600, 650 };

        public static float[] C1T4_attackrate_upgrade_values =
            new float[] { 4.5f, 4.3f, 4.1f, 3.9f, 3.7f, 3.5f, 3.3f, 3.1f, 2.8f, 2.75f, 2.7f, 2.65f, 2.6f, 2.55f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f };

        public static float[] C1T4_accuracy_upgrade_values =
            new float[] { 70, 72.5f, 77.5f, 82, 86, 92, 94.5f, 97.5f, 99, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        /// <summary>
        /// Unlike the flat deploy tables before it, this one varies. It runs 75, 77.5, 82.5, 90,
        /// 100 over entries 0 to 4, drops back to 75 at entry 5 and repeats that climb. It then
        /// goes 110, 120, 145, 170, reaching 200 at entry 14 and holding there.
        /// </summary>
        public static float[] C1T4_deploy_cost =
                    new float[] { 75, 77.5f, 82.5f, 90, 100, 75, 77.5f, 82.5f, 90, 100, 110, 120, 145, 170, 200, 200, 200, 200, 200, 200 };

        #endregion
        #endregion
        #region TROOP_2
        #region ARMY_1

        /// <summary>
        /// Gaps grow by 10: 40, 60, 90, 130, 180, up to 480 and then 580. After that the steps stay
        /// near 100, ending at 1600.
        /// </summary>
        public static float[] C2T1_level_upgrade_cost =
        new float[] { 40, 60, 90, 130, 180, 240, 310, 390, 480, 580, 680, 780, 880, 990, 1100, 1200, 1300, 1400, 1500, 1600 };

        public static float[] C2T1_health_upgrade_values =
            new float[] { 150, 160, 175, 195, 220, 250, 285, 325, 370, 415, 465, 520, 580, 645, 715, 800, 850, 900, 950, 1000 };

        public static float[] C2T1_attack_upgrade_values =
            new float[] { 50, 60, 75, 95, 120, 150, 185, 225, 270, 320, 375, 435, 500, 570, 645, 700, 780, 860, 940, 1020 };

        public static float[] C2T1_attackrate_upgrade_values =
            new float[] { 4.5f, 4.3f, 4.1f, 3.9f, 3.7f, 3.5f, 3.3f, 3.1f, 2.8f, 2.75f, 2.7f, 2.65f, 2.6f, 2.55f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f };

        public static float[] C2T1_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 75, 85, 89, 92, 95, 97, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C2T1_deploy_cost =
            new float[] { 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50, 50 };

        #endregion
        #region ARMY_2
        public static float[] C2T2_level_upgrade_cost =
        new float[] { 45, 90, 140, 195, 255, 320, 390, 465, 545, 630, 720, 815, 915, 1020, 1130, 1250, 1350, 1450, 1550, 1650 };


        public static float[] C2T2_health_upgrade_values =
            new float[] { 175, 195, 220, 250, 285, 325, 370, 415, 475, 540, 610, 685, 765, 850, 940, 1050, 1100, 1150, 1200, 1250 };


        public static float[] C2T2_attack_upgrade_values =
            new float[] { 70, 95, 125, 140, 180, 225, 275, 320, 380, 445, 515, 540, 570, 615, 665, 720, 780, 845, 915, 990 };

        public static float[] C2T2_attackrate_upgrade_values =
            new float[] { 4.5f, 4.3f, 4.1f, 3.9f, 3.7f, 3.5f, 3.3f, 3.1f, 2.8f, 2.75f, 2.7f, 2.65f, 2.6f, 2.55f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f };

        public static float[] C2T2_accuracy_upgrade_values =
            new float[] { 70, 72.5f, 77.5f, 82, 86, 92, 94.5f, 97.5f, 99, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C2T2_deploy_cost =
            new float[] { 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125, 125 };

        #endregion

        #endregion
        #region TROOP_3
        #region ARMY_1
        public static float[] C3T1_level_upgrade_cost =
        new float[] { 50, 100, 155, 215, 280, 350, 425, 505, 595, 685, 780, 880, 985, 1095, 1110, 1200, 1300, 1400, 1500, 1600 };


        public static float[] C3T1_health_upgrade_values =
            new float[] { 200, 225, 255, 290, 330, 375, 425, 480, 540, 605, 630, 675, 715, 795, 890, 990, 1090, 1190, 1290, 1390 };


        public static float[] C3T1_attack_upgrade_values =
            new float[] { 60, 75, 95, 120, 150, 185, 225, 270, 320, 375, 635, 700, 770, 845, 925, 1010, 1100, 1195, 1295, 1400 };

        /// <summary>
        /// Starts at 7.5, the highest first entry of any attack-rate table here. It bottoms out at
        /// 4 from entry 14.
        /// </summary>
        public static float[] C3T1_attackrate_upgrade_values =
            new float[] { 7.5f, 7.35f, 7.15f, 6.85f, 6.1f, 5.5f, 5.1f, 4.8f, 4.5f, 4.45f, 4.4f, 4.3f, 4.2f, 4.1f, 4, 4, 4, 4, 4, 4 };

        public static float[] C3T1_accuracy_upgrade_values =
            new float[] { 70, 72.5f, 77.5f, 82, 86, 92, 94.5f, 97.5f, 99, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C3T1_deploy_cost =
            new float[] { 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75, 75 };

        #endregion
        #region ARMY_2
        public static float[] C3T2_level_upgrade_cost =
        new float[] { 55, 110, 170, 235, 305, 380, 460, 545, 635, 735, 840, 950, 1065, 1185, 1210, 1300, 1350, 1400, 1450, 1500 };


        /// <summary>
        /// Entries 5 and 6 are both 545, so those two positions give the same health.
        /// </summary>
        public static float[] C3T2_health_upgrade_values =
            new float[] { 200, 250, 310, 380, 460, 545, 545, 635, 735, 840, 950, 1065, 1185, 1210, 1340, 1400, 1450, 1500, 1550, 1600 };


        public static float[] C3T2_attack_upgrade_values =
            new float[] { 40, 60, 90, 130, 180, 235, 295, 360, 430, 505, 585, 670, 760, 855, 955, 1050, 1150, 1250, 1350, 1450 };

        public static float[] C3T2_attackrate_upgrade_values =
            new float[] { 4.5f, 4.3f, 4.1f, 3.9f, 3.7f, 3.5f, 3.3f, 3.1f, 2.8f, 2.75f, 2.7f, 2.65f, 2.6f, 2.55f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f };

        public static float[] C3T2_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 75, 85, 89, 92, 95, 97, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C3T2_deploy_cost =
            new float[] { 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150 };

        #endregion

        #endregion
        #region TROOP_4
        #region ARMY_1
        public static float[] C4T1_level_upgrade_cost =
        new float[] { 60, 120, 185, 255, 330, 410, 495, 585, 680, 780, 885, 995, 1110, 1230, 1365, 1450, 1550, 1650, 1750, 1850 };

        public static float[] C4T1_health_upgrade_values =
            new float[] { 200, 225, 255, 290, 330, 375, 425, 480, 540, 605, 675, 750, 830, 915, 1005, 1050, 1100, 1150, 1200, 1250 };

        public static float[] C4T1_attack_upgrade_values =
            new float[] { 50, 60, 75, 95, 120, 150, 185, 225, 275, 330, 390, 455, 525, 600, 680, 750, 800, 850, 900, 950 };

        /// <summary>
        /// Falls from 5 to 3, reached at entry 14. The other three TROOP_4 attack-rate tables hold
        /// these same values.
        /// </summary>
        public static float[] C4T1_attackrate_upgrade_values =
            new float[] { 5f, 4.8f, 4.6f, 4.4f, 4.2f, 4f, 3.8f, 3.6f, 3.3f, 3.25f, 3.2f, 3.15f, 3.1f, 3.05f, 3, 3, 3, 3, 3, 3 };

        /// <summary>
        /// Rises in uneven steps, 60, 62.5, 67.5, 72, 78, to 98 at entry 8, then 100 from entry 9
        /// on.
        /// </summary>
        public static float[] C4T1_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 72, 78, 82, 88.5f, 93.5f, 98, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C4T1_deploy_cost =
            new float[] { 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150, 150 };

        #endregion
        #region ARMY_2
        public static float[] C4T2_level_upgrade_cost =
        new float[] { 65, 130, 200, 275, 355, 440, 530, 625, 725, 830, 940, 1055, 1175, 1300, 1430, 1550, 1650, 1750, 1850, 1950 };


        public static float[] C4T2_health_upgrade_values =
            new float[] { 250, 275, 305, 340, 380, 405, 455, 510, 570, 635, 705, 780, 860, 945, 1035, 1130, 1200, 1300, 1400, 1500, 1600 };

        public static float[] C4T2_attack_upgrade_values =
            new float[] { 60, 70, 85, 105, 130, 150, 185, 225, 270, 320, 375, 430, 495, 565, 680, 750, 800, 850, 900, 950 };

        public static float[] C4T2_attackrate_upgrade_values =
            new float[] { 5f, 4.8f, 4.6f, 4.4f, 4.2f, 4f, 3.8f, 3.6f, 3.3f, 3.25f, 3.2f, 3.15f, 3.1f, 3.05f, 3, 3, 3, 3, 3, 3 };

        public static float[] C4T2_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 72, 78, 82, 88.5f, 93.5f, 98, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C4T2_deploy_cost =
            new float[] { 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200 };

        #endregion
        #region ARMY_3
        /// <summary>
        /// Runs from 70 to 2700, and each of the last four steps adds 200.
        /// </summary>
        public static float[] C4T3_level_upgrade_cost =
        new float[] { 70, 140, 215, 295, 380, 470, 565, 765, 870, 980, 1095, 1315, 1440, 1570, 1705, 1900, 2100, 2300, 2500, 2700 };


        public static float[] C4T3_health_upgrade_values =
            new float[] { 300, 325, 355, 380, 420, 465, 515, 570, 630, 695, 765, 840, 920, 1005, 1110, 1205, 1300, 1400, 1500, 1600, 1700 };

        public static float[] C4T3_attack_upgrade_values =
            new float[] { 75, 100, 130, 165, 205, 250, 300, 355, 415, 480, 550, 625, 705, 790, 880, 980, 1030, 1080, 1130, 1180 };

        public static float[] C4T3_attackrate_upgrade_values =
            new float[] { 5f, 4.8f, 4.6f, 4.4f, 4.2f, 4f, 3.8f, 3.6f, 3.3f, 3.25f, 3.2f, 3.15f, 3.1f, 3.05f, 3, 3, 3, 3, 3, 3 };

        public static float[] C4T3_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 72, 78, 82, 88.5f, 93.5f, 98, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C4T3_deploy_cost =
            new float[] { 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 300 };

        #endregion
        #region ARMY_4
        public static float[] C4T4_level_upgrade_cost =
        new float[] { 75, 150, 230, 315, 405, 500, 600, 710, 820, 930, 1035, 1155, 1280, 1410, 1545, 1650, 1750, 1850, 1950, 2050 };


        public static float[] C4T4_health_upgrade_values =
            new float[] { 350, 380, 420, 470, 530, 595, 670, 750, 835, 925, 1025, 1130, 1240, 1355, 1475, 1550, 1650, 1850, 1950, 2050 };

        public static float[] C4T4_attack_upgrade_values =
            new float[] { 100, 150, 210, 280, 360, 445, 535, 635, 740, 850, 965, 1085, 1210, 1340, 1475, 1550, 1600, 1650, 1700, 1750 };

        public static float[] C4T4_attackrate_upgrade_values =
            new float[] { 5f, 4.8f, 4.6f, 4.4f, 4.2f, 4f, 3.8f, 3.6f, 3.3f, 3.25f, 3.2f, 3.15f, 3.1f, 3.05f, 3f, 3f, 3f, 3f, 3f, 3f };

        public static float[] C4T4_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 72, 78, 82, 88.5f, 93.5f, 98, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        /// <summary>
        /// Within TROOP_4 each army's deploy cost is flat: 150, 200 and 300 for the first three,
        /// and 400 here.
        /// </summary>
        public static float[] C4T4_deploy_cost =
            new float[] { 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400, 400 };

        #endregion
        #endregion
        #region TROOP_5
        #region ARMY_1
        /// <summary>
        /// Rises slowly from 250 to 700 over entries 0 to 14, then jumps to 1000 and adds 300 per
        /// step after that.
        /// </summary>
        public static float[] C5T1_level_upgrade_cost =
        new float[] { 250, 270, 280, 310, 340, 370, 405, 440, 470, 500, 530, 560, 600, 650, 700, 1000, 1300, 1600, 1900, 2200, 2500 };


        public static float[] C5T1_health_upgrade_values =
            new float[] { 400, 480, 550, 610, 670, 735, 805, 880, 960, 1045, 1135, 1230, 1330, 1435, 1545, 1650, 1750, 1850, 1950, 2100 };

        public static float[] C5T1_attack_upgrade_values =
            new float[] { 180, 220, 285, 325, 380, 440, 505, 575, 650, 730, 815, 995, 1090, 1190, 1295, 1400, 1450, 1500, 1550, 1600 };

        /// <summary>
        /// Falls from 6 to 4, reached at entry 14 and held.
        /// </summary>
        public static float[] C5T1_attackrate_upgrade_values =
            new float[] { 6f, 5.8f, 5.6f, 5.4f, 5.2f, 5f, 4.8f, 4.6f, 4.3f, 4.25f, 4.2f, 4.15f, 4.1f, 4.05f, 4f, 4f, 4f, 4f, 4f, 4f };

        public static float[] C5T1_accuracy_upgrade_values =
            new float[] { 70, 72.5f, 77.5f, 82, 86, 92, 94.5f, 97.5f, 99, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C5T1_deploy_cost =
            new float[] { 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500 };

        #endregion
        #region ARMY_2
        /// <summary>
        /// Three rates of rise. It adds 50 per step from 500 to 1000 at entry 10, then 100 per step
        /// to 1500 at entry 15, then 250 per step to 2500.
        /// </summary>
        public static float[] C5T2_level_upgrade_cost =
        new float[] { 500, 550, 600, 650, 700, 750, 800, 850, 900, 950, 1000, 1100, 1200, 1300, 1400, 1500, 1750, 2000, 2250, 2500 };


        public static float[] C5T2_health_upgrade_values =
            new float[] { 1000, 1050, 1100, 1150, 1200, 1250, 1300, 1350, 1400, 1500, 1600, 1700, 1800, 1900, 2000, 2200, 2400, 2600, 2800, 3000 };

        public static float[] C5T2_attack_upgrade_values =
            new float[] { 250, 275, 300, 325, 350, 375, 400, 475, 500, 550, 600, 650, 700, 800, 900, 1100, 1300, 1500, 1700, 1900 };

        public static float[] C5T2_attackrate_upgrade_values =
            new float[] { 4.5f, 4.3f, 4.1f, 3.9f, 3.7f, 3.5f, 3.3f, 3.1f, 2.8f, 2.75f, 2.7f, 2.65f, 2.6f, 2.55f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f };

        public static float[] C5T2_accuracy_upgrade_values =
            new float[] { 70, 72.5f, 77.5f, 82, 86, 92, 94.5f, 97.5f, 99, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C5T2_deploy_cost =
            new float[] { 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750, 750 };

        #endregion
        #region ARMY_3
        public static float[] C5T3_level_upgrade_cost =
        new float[] { 750, 790, 840, 930, 1020, 1110, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000, 2400, 2800, 3200, 3600, 4000 };


        public static float[] C5T3_health_upgrade_values =
            new float[] { 1300, 1370, 1450, 1540, 1640, 1740, 1850, 1970, 2090, 2110, 2200, 2310, 2420, 2530, 2650, 2750, 2850, 2950, 3050, 3150 };

        /// <summary>
        /// Entries 0 and 1 are both 300, so the first step gives no gain. The climb steepens to
        /// 2350 by entry 8, and the final four steps add 100 each.
        /// </summary>
        public static float[] C5T3_attack_upgrade_values =
            new float[] { 300, 300, 350, 550, 800, 1100, 1450, 1850, 2350, 2800, 3000, 3250, 3550, 3900, 4300, 4500, 4600, 4700, 4800, 4900 };

        public static float[] C5T3_attackrate_upgrade_values =
            new float[] { 4.5f, 4.3f, 4.1f, 3.9f, 3.7f, 3.5f, 3.3f, 3.1f, 2.8f, 2.75f, 2.7f, 2.65f, 2.6f, 2.55f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f };

        public static float[] C5T3_accuracy_upgrade_values =
            new float[] { 70, 72.5f, 77.5f, 82, 86, 92, 94.5f, 97.5f, 99, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C5T3_deploy_cost =
            new float[] { 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900, 900 };

        #endregion
        #endregion
        #region TROOP_6
        #region ARMY_1
        /// <summary>
        /// The TROOP_6 tables start far above the earlier groups: level cost starts at 1500 and
        /// health at 4000.
        /// </summary>
        public static float[] C6T1_level_upgrade_cost =
        new float[] { 1500, 1590, 1690, 1880, 1970, 2200, 2400, 2600, 2800, 3000, 3200, 3500, 3800, 4100, 4400, 4500, 5000, 5500, 6000, 6500 };


        public static float[] C6T1_health_upgrade_values =
            new float[] { 4000, 4400, 4500, 4900, 5400, 6000, 6700, 7500, 8400, 9000, 9700, 10600, 11700, 12800, 13900, 15000, 16000, 17000, 18000, 19000, 20000 };

        public static float[] C6T1_attack_upgrade_values =
            new float[] { 400, 450, 500, 700, 1000, 1400, 1900, 2500, 3200, 4000, 4500, 5000, 5250, 5500, 5800, 6200, 6500, 6800, 7100, 7400 };

        /// <summary>
        /// Falls from 3.5 to 1.8, reached at entry 13 and held.
        /// </summary>
        public static float[] C6T1_attackrate_upgrade_values =
            new float[] { 3.5f, 3.3f, 3.1f, 2.9f, 2.7f, 2.5f, 2.3f, 2.1f, 2.05f, 2, 1.95f, 1.9f, 1.85f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f };

        public static float[] C6T1_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 72, 78, 82, 88.5f, 93.5f, 98, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C6T1_deploy_cost =
            new float[] { 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000 };

        #endregion
        #region ARMY_2
        /// <summary>
        /// From 5500 at entry 8 it adds 500 per step, up to 11000.
        /// </summary>
        public static float[] C6T2_level_upgrade_cost =
        new float[] { 3000, 3200, 3375, 3750, 4100, 4475, 4800, 5175, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000 };


        public static float[] C6T2_health_upgrade_values =
            new float[] { 5000, 5300, 5500, 5900, 6400, 7000, 7800, 8700, 9600, 10400, 11300, 12300, 13400, 14500, 15600, 16500, 17500, 18500, 19500, 20500 };

        public static float[] C6T2_attack_upgrade_values =
            new float[] { 600, 700, 800, 1200, 1600, 2200, 3000, 3800, 4800, 6000, 7200, 8500, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000 };

        /// <summary>
        /// Reaches 1.8 at entry 12, one entry earlier than C6T1.
        /// </summary>
        public static float[] C6T2_attackrate_upgrade_values =
            new float[] { 3.5f, 3.3f, 3.1f, 2.9f, 2.7f, 2.5f, 2.3f, 2.1f, 2f, 1.95f, 1.9f, 1.85f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f, 1.8f };

        public static float[] C6T2_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 72, 78, 82, 88.5f, 93.5f, 98, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100 };

        public static float[] C6T2_deploy_cost =
            new float[] { 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200 };

        #endregion

        #endregion
        #region TROOP_7
        #region ARMY_1
        /// <summary>
        /// TROOP_7 arrays have five entries, so only positions 0 to 4 exist. All three armies share
        /// identical level-cost, health, accuracy and deploy values, and the level-cost and health
        /// values equal the first five of C6T1. They are separate arrays, so editing one leaves the
        /// others unchanged.
        /// </summary>
        public static float[] C7T1_level_upgrade_cost =
        new float[] { 1500, 1590, 1690, 1880, 1970 };


        public static float[] C7T1_health_upgrade_values =
            new float[] { 4000, 4400, 4500, 4900, 5400 };

        /// <summary>
        /// Attack is what mainly sets the armies apart: 150 to 1000 here, 250 to 1500 in ARMY_2,
        /// and 400 to 2500 in ARMY_3.
        /// </summary>
        public static float[] C7T1_attack_upgrade_values =
            new float[] { 150, 250, 400, 900, 1000 };

        public static float[] C7T1_attackrate_upgrade_values =
            new float[] { 3.5f, 3.3f, 3.1f, 2.9f, 2.7f };

        public static float[] C7T1_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 72, 78 };

        public static float[] C7T1_deploy_cost =
            new float[] { 1000, 1000, 1000, 1000, 1000 };

        #endregion
        #region ARMY_2
        public static float[] C7T2_level_upgrade_cost =
        new float[] { 1500, 1590, 1690, 1880, 1970 };


        public static float[] C7T2_health_upgrade_values =
            new float[] { 4000, 4400, 4500, 4900, 5400 };

        public static float[] C7T2_attack_upgrade_values =
            new float[] { 250, 500, 700, 900, 1500 };

        /// <summary>
        /// The only TROOP_7 attack-rate table with different values; ARMY_1 and ARMY_3 both run
        /// from 3.5 to 2.7.
        /// </summary>
        public static float[] C7T2_attackrate_upgrade_values =
            new float[] { 4, 3.7f, 3.2f, 3.1f, 2.5f };

        public static float[] C7T2_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 72, 78 };

        public static float[] C7T2_deploy_cost =
            new float[] { 1000, 1000, 1000, 1000, 1000 };

        #endregion
        #region ARMY_3

        public static float[] C7T3_level_upgrade_cost =
        new float[] { 1500, 1590, 1690, 1880, 1970 };


        public static float[] C7T3_health_upgrade_values =
            new float[] { 4000, 4400, 4500, 4900, 5400 };

        public static float[] C7T3_attack_upgrade_values =
            new float[] { 400, 700, 1000, 1500, 2500 };

        public static float[] C7T3_attackrate_upgrade_values =
            new float[] { 3.5f, 3.3f, 3.1f, 2.9f, 2.7f };

        public static float[] C7T3_accuracy_upgrade_values =
            new float[] { 60, 62.5f, 67.5f, 72, 78 };

        /// <summary>
        /// Every TROOP_7 army deploys at 1000, the same as C6T1.
        /// </summary>
        public static float[] C7T3_deploy_cost =
            new float[] { 1000, 1000, 1000, 1000, 1000 };
        #endregion
        #endregion
        #endregion
    }
    /// <summary>
    /// Match and reward settings, reached as GameConstants.Multiplayer followed by the field name;
    /// all members are static, though the class itself is not. The trophy deductions are stored as
    /// negatives (-15 online or legion, -3 mission). A caller that adds them takes 100 trophies to
    /// 85 after an online loss, while one that subtracts would reach 115.
    /// </summary>
    public class Multiplayer
    {
        /// <summary>
        /// Starts true; as a writable static, its value is whatever the last writer set.
        /// </summary>
        public static bool ModifyCode = true;
        #region Constants
        /// <summary>
        /// INITIAL_MULTIPLAYER_GAME_COINS and BaseDefenseCoins are both 5000, and
        /// BaseIntialTroopCount and INITIAL_MULTIPLAYER_TROOP_COUNT are both 50. They are separate
        /// fields, so changing one does not change its twin.
        /// </summary>
        public static int
                BUILD_CODE = 6,
                INITIAL_MULTIPLAYER_GAME_COINS = 5000,
                BaseDefenseCoins = 5000,
                BaseIntialTroopCount = 50,
                MaxDeplyTime = 80,
                MinDeployTroop = 5,
                INITIAL_MULTIPLAYER_TROOP_COUNT = 50;
        /// <summary>
        /// Has no initializer, so it starts false.
        /// </summary>
        public static bool IsBotMode;

        /// <summary>
        /// A const, so the value 15 is compiled into every use. Unlike the static fields around it,
        /// changing it takes effect only after each assembly that reads it is rebuilt.
        /// </summary>
        public const int WAITING_TIME = 15;

        // Win/Loss Parameters
        public static int
                    XP_PerMissionWin = 5,
                    XP_PerOnlineWin = 10, XP_PerLegionWin = 10,
                    XP_PerRegularTroopUpgrade = 5, XP_PerEpicTroopUpgrade = 10,
                    Trophy_RewardPerOnlineWin = 20, Trophy_RewardPerLegionWin = 20, Trophy_RewardPerMissionWin = 5,
                    Trophy_DeductPerOnlineLost = -15, Trophy_DeductPerLegionLost = -15, Trophy_DeductPerMisssionFail = -3;



        /// <summary>
        /// Null until assigned; its length and contents depend entirely on the code that sets it.
        /// </summary>
        public static string[] PlayerNews;

        #endregion
    }
    /// <summary>
    /// Loading a scene by name through Unity's SceneManager needs an exact, case-sensitive match
    /// with a scene in the build, so these strings must track the scene file names.
    /// </summary>
    public static class SceneName
    {
        public const string Splash = "SplashScene";
        public const string EnvironmentLoader = "EnvironmentLoader";
        public const string Menus = "Menus";
        public const string Gameplay = "Gameplay";
        public const string GameplayMultiplayer = "GameplayMultiplayer";
        public const string GameplayOfflineMultiplayer = "GameplayOffline";
    }
    /// <summary>
    /// Unity tag checks accept only tags defined in the project's tag list. Each string used as a
    /// tag must match one exactly, including case, as in the lowercase cameraholder and sea.
    /// </summary>
    public static class TAGS
    {

        public const string MAIN_CAMERA = "MainCamera";
        public const string CAMERA_HOLDER = "cameraholder";
        public const string TargetCamera = "TargetCamera";
        /// <summary>
        /// HUD and T_HUD hold the same string, so both refer to one tag.
        /// </summary>
        public const string HUD = "Hud";
        public const string BULLET_FACTORY = "BULLET_FACTORY";
        public const string ENEMY_SPAWNER = "EnemySpawner";
        public const string PLAYER = "Player";
        public const string ENEMY = "Enemy";
        public const string tutorialHandler = "Tutorial";
        public const string TAG_GROUND = "Land";
        public const string TAG_SEA = "sea";
        public const string TAG_CARRIER = "carrier";
        public const string TAG_TOWER = "tower";
        public const string TAG_BGMUSIC = "BGMusic";
        public const string TAG_SOUNDMANAGER = "SoundManager";
        public const string TAG_EFFECTSHUB = "EffectsHub";
        public const string TANK3D_TAG_AIRATTACK = "AirAttack";

        public const string TANK3D_TAG_SAM = "Submarine";
        public const string TANK3D_TAG_COURRIER = "CourrierShip";
        public const string T_ENEMY_DEAD = "dead";
        public const string T_SPAWNMANAGER = "SpawnManager";
        public const string T_STORE = "Store";
        public const string T_HUD = "Hud";
        public const string N_A_EXPLOSION = "A_Explosion";
        public const string N_MINE = "Mine";
        public const string T_ENV_LOCATOR = "EnvPreload";
        public const string T_CANON = "Canon";
        public const string TANK3D_TAG_BUILDING = "Building";
        public const string AimAir = "AimAir";
        public const string CenterOfBattle = "BattleCenter";
        public const string DeathSound = "DieSound";
    }
    /// <summary>
    /// Player-facing text for episode unlocks. Each unlock message numbers the environment as its
    /// EnvironmentType value plus one, so NIGHT (1) is Environment 2 and DESERT (3) is Environment
    /// 4.
    /// </summary>
    public static class Messages
    {

        /// <summary>
        /// The only message for a locked episode; the three after it announce unlocks.
        /// </summary>
        public const string EpisodeNightUnlockMessage = "Complete all previous levels to unlock this episode";
        public const string EpisodeSnowUnlocked = "Congratulations! You unlocked Environment 3 Episode.";
        public const string EpisodeNightUnlocked = "Congratulations! You unlocked Environment 2 Episode.";
        public const string EpisodeDesertUnlocked = "Congratulations! You unlocked Environment 4 Episode.";
    }
    #endregion
}
