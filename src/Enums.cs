/// <summary>
/// Gathers the game's named constants as enums nested in one class, so outside code refers to them
/// as Enums.Attribute, Enums.eDialogs and so on. Most enums number their members implicitly from 0
/// in declaration order, so inserting or reordering a member renumbers every later one. Only
/// Attribute gives explicit values past zero, while BattlefieldPointsOfInterest and PowerUp pin
/// just their first member to 0. Enums without an explicit zero member still default to their first
/// member, since a zero-initialized enum field reads as value 0.
/// </summary>
public class Enums
{
    public enum BattlefieldPointsOfInterest
    {
        /// <summary>
        /// Only NoPosition is fixed; the rest follow as 1 to 5, so Position25 is 2 and Position75
        /// is 4, not the percentage in their names.
        /// </summary>
        NoPosition = 0,
        Start,
        Position25,
        Position50,
        Position75,
        End
    }

    public enum Attribute
    {
        /// <summary>
        /// Each member is a distinct power of two, so members can be OR-ed into one value and
        /// tested with a bitwise AND; for example FallTime | Damage is 2 + 8 = 10, and (10 &amp;
        /// Damage) is nonzero while (10 &amp; Radius) is 0. None, being 0, is the empty
        /// combination. Without a Flags attribute, a combined value such as 10 prints as the number
        /// rather than as member names.
        /// </summary>
        None = 0,
        BombQuantity = 1,
        FallTime = 2,
        Radius = 4,
        Damage = 8,
        SpecialAction = 16
    }

    public enum PassiveSkills
    {
        /// <summary>
        /// With no explicit zero member, ExtraBombs is 0 and is what a default-initialized
        /// PassiveSkills holds; the last member, NuclearCooldownMultiplier, is 14.
        /// </summary>
        ExtraBombs,
        SizeMultiplier,
        FallTimeMultiplier,
        ShieldMultiplier,
        LifeMultiplier,
        ShieldRegenMultiplier,
        ShieldRegenDelayMultiplier,
        OnFireDurationMultiplier,
        OnFireFallTimeMultiplier,
        OnFireReducedNecessaryKills,
        ExtraScoreMultiplierCap,
        ExtraMatchMagneticBombs,
        ExtraMatchNuclearBombs,
        MagneticCooldownMultiplier,
        NuclearCooldownMultiplier
    }

    public enum PowerUp
    {
        /// <summary>
        /// None takes 0 here, so ColossusAim is 1, QuicksilverBomb 2 and MultipleBombs 3.
        /// </summary>
        None = 0,
        ColossusAim,
        QuicksilverBomb,
        MultipleBombs
    }

    public enum PowerUpUpgrades
    {
        /// <summary>
        /// This enum has no None member, so the same power-ups sit one lower than in PowerUp:
        /// ColossusAim is 0 here but 1 there, and converting between the two by integer value would
        /// pair different members.
        /// </summary>
        ColossusAim,
        QuicksilverBombs,
        MultipleBombs
    }

    public enum LifeAndRestorationSource
    {
        /// <summary>
        /// As the only member, it is also the value 0 that any default-initialized field of this
        /// type holds.
        /// </summary>
        NaturalRestoration
    }

    public enum LifeAndShieldDamageSource
    {
        /// <summary>
        /// AllyDestroyed is 0 and EnemyEscaped is 1, so a zero-initialized value reads as
        /// AllyDestroyed.
        /// </summary>
        AllyDestroyed,
        EnemyEscaped
    }

    public enum eCharacters
    {
        Rogers,
        Miranda,
        Terror,
        Henchman,
        Fanatic,
        Machinist
    }

    public enum eCharacterEmotions
    {
        /// <summary>
        /// Neutral is 0, so it is the emotion a zero-initialized value holds.
        /// </summary>
        Neutral,
        Angry,
        Sad
    }

    public enum eDialogModes
    {
        /// <summary>
        /// NextOk, as 0, is the mode a zero-initialized value holds.
        /// </summary>
        NextOk,
        Timed
    }

    public enum eDialogs
    {
        /// <summary>
        /// Most tutorial steps are grouped as Trigger, Complete and Error, in that order.
        /// Tutorial02b and Tutorial07a have only Complete entries, Tutorial04a adds Trigger02, and
        /// Tutorial07b lists Error before Complete. Members run from 0 here to 57 at
        /// Tutorial07b_Complete.
        /// </summary>
        Tutorial02b_Complete,
        Tutorial02b_Complete02,
        Tutorial03a_Trigger,
        Tutorial03a_Complete,
        Tutorial03a_Error,
        Tutorial03b_Trigger,
        Tutorial03b_Complete,
        Tutorial03b_Error,
        Tutorial03c_Trigger,
        Tutorial03c_Complete,
        Tutorial03c_Error,
        Tutorial03d_Trigger,
        Tutorial03d_Complete,
        Tutorial03d_Error,
        Tutorial03e_Trigger,
        Tutorial03e_Complete,
        Tutorial03e_Error,
        Tutorial03f_Trigger,
        Tutorial03f_Complete,
        Tutorial03f_Error,
        Tutorial03g_Trigger,
        Tutorial03g_Complete,
        Tutorial03g_Error,
        Tutorial03h_Trigger,
        Tutorial03h_Complete,
        Tutorial03h_Error,
        Tutorial03i_Trigger,
        Tutorial03i_Complete,
        Tutorial03i_Error,
        Tutorial03j_Trigger,
        Tutorial03j_Complete,
        Tutorial03j_Error,
        Tutorial03k_Trigger,
        Tutorial03k_Complete,
        Tutorial03k_Error,
        Tutorial04a_Trigger,
        Tutorial04a_Trigger02,
        Tutorial04a_Complete,
        Tutorial04a_Error,
        Tutorial05a_Trigger,
        Tutorial05a_Complete,
        Tutorial05a_Error,
        Tutorial05b_Trigger,
        Tutorial05b_Complete,
        Tutorial05b_Error,
        Tutorial05c_Trigger,
        Tutorial05c_Complete,
        Tutorial05c_Error,
        Tutorial06a_Trigger,
        Tutorial06a_Complete,
        Tutorial06a_Error,
        Tutorial06b_Trigger,
        Tutorial06b_Complete,
        Tutorial06b_Error,
        Tutorial07a_Complete,
        Tutorial07b_Trigger,
        Tutorial07b_Error,
        Tutorial07b_Complete,
        /// <summary>
        /// Being last, NoDialog is 58, and any member inserted above it raises its value by one.
        /// </summary>
        NoDialog, // A step with no dialog; DialogManager has no entry, so it must never be called.
    }

    public enum eLocalizedInterfaceStrings
    {
        /// <summary>
        /// The 106 members are numbered 0 to 105, ending at Activated. Members sharing a prefix
        /// such as TutText_, Showcase_ or WatchVideo_ stay adjacent, so inserting into a group
        /// renumbers everything after it.
        /// </summary>
        GoToWar,
        Missions,
        Music,
        Effects,
        Voice,
        BackToWar,
        Loading,
        Settings,
        Achievements,
        Leaderboards,
        Credits,
        Armory,
        Consumables,
        Upgrades,
        MoreFunding,
        StatusReport,
        TotalScore,
        LevelMultiplier,
        FundingCollected,
        LevelUp,
        YouHaveReached,
        BeenPromoted,
        TerrorsForces,
        NewFeature,
        NewPurchase,
        VisitArmory,
        GameOverNext,
        NextUnlock,
        Skip,
        NewRecord,
        DialogNext,
        DialogOk,
        PopUpYes,
        PopUpNo,
        PopUpCancel,
        PopUpOk,
        ArmoryBuy,
        RogersDefaultSPeech,
        ProductionDesign,
        Art,
        Programming,
        MusicVoiceSound,
        PromoVideo,
        DevelopedBy,
        Voices,
        TutText_01_LaunchMissile_TouchDragDrop,
        TutText_01_LaunchMissile_ToLaunchAMissile,
        TutText_02_Use2Missiles_Use2Missiles,
        TutText_02_Use2Missiles_ToDestroyTheTank,
        TutText_03_DoNotHitAlly_DoNotHit,
        TutText_03_DoNotHitAlly_TheAlly,
        TutText_04_HitHimNow_HitHim,
        TutText_04_HitHimNow_Now,
        TutText_05_UseNuclear_UseA,
        TutText_05_UseNuclear_NuclearBomb,
        TutText_06_DoNotMiss,
        TutText_06b_DragFinger_DragYourFinger,
        TutText_06b_DragFinger_ToUseOnFire,
        TutText_07_Use3Missiles_Use3Missiles,
        TutText_07_Use3Missiles_ToGetThePowerUp,
        TutText_08_UseMag_UseA,
        TutText_08_UseMag_MagneticBomb,
        TutText_08b_DestroySlowed,
        TutText_09a_Touch2Different,
        TutText_09b_FingersSameTime,
        TutText_10_MistakeResetOnFire_MistakesReset,
        TutText_10_MistakeResetOnFire_YourOnFire,
        TutText_11_DestroyCopter_DestroyCopter,
        TutText_11_DestroyCopter_AndTheCar,
        TutText_12a_DestroyLauncher_Wait,
        TutText_12b_DestroyLauncher_Attack,
        TutText_13_Use3MissilesArmoredTank_Use3Missiles,
        TutText_13_Use3MissilesArmoredTank_DestroyArmoredTank,
        TutText_14_Use3MissilesBattleship_Use3Missiles,
        TutText_14_Use3MissilesBattleship_DestroyBattleship,
        TutText_15_DestroyFastCar,
        MissileQuantityDisplay,
        Showcase_OnFire,
        Showcase_MoreFunding,
        Showcase_PowerUps,
        Showcase_Shield,
        Showcase_Nuclear,
        Showcase_Magnetic,
        LevelUpNow,
        WatchVideo_Watch,
        WatchVideo_Video,
        LikeRate,
        RateUs,
        SeemToBeEnjoying,
        WouldLikeToRate,
        YesSure,
        AskMeLater,
        DontAskAgain,
        ToWar,
        RestockYourBombs,
        SpecialMission,
        NextFreeMission,
        GenerateMission,
        Respin,
        Free,
        Continue,
        CoinsAndDiamonds,
        RestorePurchases,
        DiamondsCollected,
        InterwaveRewardLabel,
        Activated
    }

    public enum eMissionMessageHandlingMode
    {
        AddValue,
        RefreshValue
    }

    public enum eMissionMessages
    {
        /// <summary>
        /// These 27 messages run from DestroyedAVehicle as 0 to DefeatedBoss as 26; a message
        /// appended at the end leaves existing numbers unchanged.
        /// </summary>
        DestroyedAVehicle,
        SavedAnAlly,
        DestroyedACar,
        DestroyedATank,
        UpdatedScore,
        UpdatedCombo,
        UsedANuclearBomb,
        DestroyedAHelicopter,
        ExecutedADoubleHit,
        DestroyedADestroyer,
        DestroyedAVehicleUsingOnFire,
        TriggeredOnFire,
        DestroyedAMissileLauncher,
        DestroyedAVehicleUsingQuicksilver,
        DestroyedAFastCar,
        UpdatedSurvivalTime,
        DestroyedAThunderhawk,
        UsedAMagneticBomb,
        DestroyedAnArmoredTank,
        DestroyedAVehicleUsingColossus,
        DestroyedAnArmoredPlane,
        DestroyedAVehicleUsingMultiple,
        CollectedAQuicksilverBox,
        CollectedAColossusBox,
        CollectedAMultipleBox,
        DestroyedAWarhead,
        DefeatedBoss
    }

    /// <summary>
    /// Persistence keys by name: the whole key, or its prefix before "_" and a type name.
    /// </summary>
    public enum ePersistentKeys
    {
        /// <summary>
        /// A key is built from the member's name, so renaming a member changes the key it produces,
        /// while reordering members does not.
        /// </summary>
        PlayerLevel,
        MissionEverCompleted,
        FeatureUnlocked
    }

    public enum eScenarioTypes
    {
        /// <summary>
        /// The digit in each name is one more than its value: Scenario1_Default is 0 and
        /// Scenario7_Lava is 6.
        /// </summary>
        Scenario1_Default,
        Scenario2_Ruinas,
        Scenario3_Devastado,
        Scenario4_Penhasco,
        Scenario5_Snow,
        Scenario6_Desert,
        Scenario7_Lava
    }

    public enum eSoundEffects
    {
        /// <summary>
        /// The 52 effects are numbered 0 to 51, ending at ExperienceBar; appending new effects
        /// after it keeps earlier numbers unchanged.
        /// </summary>
        AlliedScream,
        DestroyerOpen,
        DestroyerShot,
        DestroyerShotCancel,
        LowLifeWarning,
        MissileHit,
        MissileLaunch,
        MissileLauncherShot,
        NuclearBomb,
        OnFireEnergyCollected,
        PlayerHit,
        PowerUpCollected,
        ShieldBrokeDown,
        ShieldRestored,
        IconReachesBar,
        ConsumableButtonPress,
        MagneticBomb,
        OnFireTriggered,
        OnFireFinished,
        ThunderhawkLoop,
        WarheadLoop,
        MissileMiss,
        PowerUpFinished,
        OnFireMissiles,
        OnFireMissilesStart,
        OnFireMissilesEnd,
        DestroyerClose,
        BossSpawn,
        DoubleHit,
        MissileLauncherOpens,
        PurchaseSuccessful,
        PurchaseDenied,
        LevelUp,
        NumberScroll,
        GameOver,
        GameStart,
        TutorialMissionComplete,
        TutorialMissionGiven,
        TutorialMissionFailed,
        ButtonPress,
        MissionComplete,
        LevelUpScaleUp,
        CoinLoop,
        BackButtonPress,
        MaximumUpgrade,
        BossInvulnerableHit,
        ScoreScaleUpFinal,
        BombCooldownFInished,
        ScoreScaleUpTemp,
        WaveClearedEnter,
        WaveClearedExit,
        ExperienceBar
    }

    public enum eTutorialEventHandlingAnswer
    {
        /// <summary>
        /// None is 0, so a default-initialized answer means None rather than Triggered or
        /// Completed.
        /// </summary>
        None,
        Triggered,
        Completed
    }

    public enum eTutorialImages
    {
        /// <summary>
        /// None is 0, leaving the 20 image members at 1 through 20.
        /// </summary>
        None,
        Ally,
        ArmoredPlane,
        ArmoredTank,
        Car,
        Colossus,
        Destroyer,
        FastCar,
        Helicopter,
        Life,
        Magnetic,
        MissileLauncher,
        MultBomb,
        Multiple,
        Nuclear,
        OnFire,
        Quicksilver,
        Shield,
        Tank,
        Thunderhawk,
        Warhead
    }

    public enum eVoiceOvers
    {
        /// <summary>
        /// Each line and its numbered variants are separate members, for example GR_NotBad is 5 and
        /// GR_NotBad2 is 6. Members are grouped by prefix: GR_ runs from 0 to 15, LM_ from 16 to 33
        /// and T_ from 34 to 41.
        /// </summary>
        GR_EnemyHasWon,
        GR_EnemyHasWon2,
        GR_EnhancedMissiles,
        GR_GoodLuck,
        GR_ImprovedMissiles,
        GR_NotBad,
        GR_NotBad2,
        GR_NotSoBad,
        GR_NotSoBad2,
        GR_OnFire,
        GR_OnFire2,
        GR_TimeToSaveTheWorld,
        GR_TroubleAhead,
        GR_TroubleAhead2,
        GR_WhatHaveYouDone,
        GR_Wrong,
        LM_BrokenShield,
        LM_BrokenShield2,
        LM_CriticalLife,
        LM_CriticalLife2,
        LM_CriticalLife3,
        LM_DeedsRemembered,
        LM_DeedsRemembered2,
        LM_GameOver,
        LM_GoodJob,
        LM_GoodJob2,
        LM_GoodJob3,
        LM_ItsOver,
        LM_OhNo,
        LM_ShieldUp,
        LM_ShieldUp2,
        LM_ThatWasntRight,
        LM_WatchOut,
        LM_WatchOut2,
        T_ChaoticPower,
        T_ShallHaveMyRevenge,
        T_ShallHaveMyRevenge2,
        T_TerrorHasArrived,
        T_TerrorIsHere,
        T_TimeToFaceTerror,
        T_VictoryIsMine,
        T_VictoryIsMine2
    }
}
