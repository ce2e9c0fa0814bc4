/*
 * Declares the integer-coded enums the game shares across gameplay, UI, audio, networking, shop
 * and reward code. Each type is a plain set of named constants with no methods, and other classes
 * store, compare or switch on them. Several sets start at an offset such as 1000, 5000 or 10000
 * rather than zero, some leave gaps, and some end with a Max or END marker one past the last real
 * value. Code that walks or bounds-checks a range therefore depends on the exact numbers written
 * here. Unity serializes enum fields by their integer value, so renumbering a member changes what
 * already saved fields read back.
 */
using UnityEngine;

/// <summary>
/// The numeric order runs Far 0, Mid 1, Near 2, so comparing two values with &lt; or &gt; orders
/// them from Far to Near.
/// </summary>
[System.Serializable]
public enum AimPrecision
{
    Far = 0,
    Mid = 1,
    Near = 2,
}

/// <summary>
/// BEGIN 5000 and END 5024 bracket the codes, and every named code lies strictly between them.
/// 5009, 5010 and 5013 have no member, so a check like BEGIN &lt; code &lt; END also accepts those
/// three unnamed values. A cast from int never fails on them, while Enum.IsDefined returns false.
/// </summary>
[System.Serializable]
public enum C2G
{
    BEGIN = 5000,
    SERVER_INFO = 5001,
    UPLOAD_SCORE = 5002,
    TOP_LIST = 5003,
    GET_LOTTERY_CHEST_INFO = 5004,
    OPEN_LOTTERY_CHEST = 5005,
    COLLECT_USER_DATA = 5006,
    GET_RANK_INFO = 5007,
    GET_CLIENT_SWITCH = 5008,
    UPLOAD_CHEST = 5011,
    UPLOAD_IAP_ACTION = 5012,
    C2G_GET_RAID_INFO = 5014,
    C2G_GET_RANK_WINNER_LIST = 5015,
    C2G_EXCHANGE_CDKEY = 5016,
    C2G_UPLOAD_CHEST_WIN_INFO = 5017,
    NEW_OPEN_LOTTERY_CHEST = 5018,
    C2G_NEW_GET_CLIENT_SWITCH = 5019,
    C2G_NEW_GET_LOTTERY_CHEST_INFO = 5020,
    C2G_SEND_CUSTOM_SERVICE = 5021,
    C2G_GET_ACTIVITYLIST = 5022,
    C2G_GATHER_USER_DATA = 5023,
    END = 5024,
}

/// <summary>
/// Apart from None at 0, the five keys are consecutive integers from 23688 to 23692. A new key
/// needs a number that does not collide with this run.
/// </summary>
[System.Serializable]
public enum CGMKeys
{
    None = 0,
    PlayerDataFormat = 23688,
    PlayerSaver = 23689,
    PlayerKeyFormat = 23690,
    PlayerKey = 23691,
    RankKey = 23692,
}

[System.Serializable]
public enum CONTROL_TYPE
{
    TEXTONLY = 0,
    IMGONLY = 1,
}

[System.Serializable]
public enum CameraMode
{
    Free = 0,
    Player = 1,
    Movie = 2,
}

/// <summary>
/// None is 0, so a field of this type left at its default reads as None rather than Perspective.
/// </summary>
[System.Serializable]
public enum Camera_Type
{
    None = 0,
    Perspective = 1,
    Orthographic = 2,
}

/// <summary>
/// Undefined is 0, so an unset field of this type reads as Undefined and not as Float.
/// </summary>
[System.Serializable]
public enum ConfigDataType
{
    Undefined = 0,
    Float = 1,
    String = 2,
    Table = 3,
    Array = 4,
}

[System.Serializable]
public enum ConfigType
{
    Undefined = 0,
    JS = 1,
}

[System.Serializable]
public enum DifficultType
{
    Normal = 0,
    Hard = 1,
}

[System.Serializable]
public enum EANIM_BOX_TYPE
{
    None = 0,
    Flash = 1,
    Fade = 2,
}

/// <summary>
/// Values run contiguously from DT_None 0 to DT_DiamondPay 10, with no gaps.
/// </summary>
[System.Serializable]
public enum EAchvDataType
{
    DT_None = 0,
    DT_Victor = 1,
    DT_CoinPick = 2,
    DT_CoinPay = 3,
    DT_UnlockCarCnt = 4,
    DT_ChestPick = 5,
    DT_N2OPick = 6,
    DT_UseShadowCnt = 7,
    DT_UseMissileCnt = 8,
    DT_UnlockRoleCnt = 9,
    DT_DiamondPay = 10,
}

/// <summary>
/// Holds the same names and numbers as ETaskState, State_Unknow 0 through State_Accepted 4. A cast
/// between the two types therefore keeps each state. EGemState shares only the first three of these
/// values.
/// </summary>
[System.Serializable]
public enum EAchvState
{
    State_Unknow = 0,
    State_Lock = 1,
    State_Unlock = 2,
    State_Finish = 3,
    State_Accepted = 4,
}

[System.Serializable]
public enum EActivityState
{
    None = 0,
    AS_Excuting = 1,
    AS_WaitForReward = 2,
    AS_Finished = 3,
    AS_OverTime = 4,
}

[System.Serializable]
public enum EActivityType
{
    None = 0,
    SumLogin = 1,
    FirstPay = 2,
    UnlockCharacter = 3,
    UnlockCar = 4,
    UnlockGift = 5,
    MonthCard = 6,
}

[System.Serializable]
public enum EActvActionType
{
    None = 0,
    JumpTo = 1,
    AcptReward = 2,
    OnlyShow = 3,
    JumpOrAcptReward = 4,
}

/// <summary>
/// Page_GiftLucky through Page_GiftRole (6 to 11) list the same six names, in the same order, as
/// EGID_GiftLucky through EGID_GiftRole in EGiftID (1 to 6). Each is exactly 5 higher; for example
/// Page_ItemBag is 10 and EGID_ItemBag is 5.
/// </summary>
[System.Serializable]
public enum EActvJumpTo
{
    None = 0,
    Page_Chest = 1,
    Page_Rank = 2,
    Page_BuyGem = 3,
    Page_CarShop = 4,
    Page_Character = 5,
    Page_GiftLucky = 6,
    Page_GiftHighCar = 7,
    Page_NewYearGiftBag = 8,
    Page_BuyNewCar = 9,
    Page_ItemBag = 10,
    Page_GiftRole = 11,
    Page_Pet = 12,
}

[System.Serializable]
public enum EAdditionReward
{
    AR_None = 0,
    AR_GoldCoin = 1,
    AR_Diamond = 2,
    AR_Chest = 3,
    AR_Prop = 4,
}

/// <summary>
/// None is 10000, not 0. A field left at its default value 0 holds no named member, and comparing
/// it with None gives false. EEnviromentType, EGOLD_MEAL and ERewardItemType have the same
/// property.
/// </summary>
[System.Serializable]
public enum EAnimCamera_Type
{
    None = 10000,
    StartARoundCamera = 10001,
    LookOtherARoundCamera = 10002,
}

[System.Serializable]
public enum EBUY_ITEM_TYPE
{
    BuChong = 0,
    BuChongJinBi = 1,
    JieSuo = 2,
    LiJiTiYan = 3,
    WoYaoGouMai = 4,
    WoYaoJieSuo = 5,
    WoYaoShengJi = 6,
    BuChongZuanShi = 7,
}

/// <summary>
/// Max is one past GetMoney 4, so the range 0 to Max-1 covers None plus the four effects, five
/// slots in all. ECraftAnim, EGameKey, EGlobalScreenEffect, EInputKey, EScreenKey, EUnityTexShader
/// and the ESnd sets end the same way.
/// </summary>
[System.Serializable]
public enum ECAR_EFFECT_TYPE
{
    None = 0,
    SpeedUp = 1,
    SceneSpeedUp = 2,
    SmallJet = 3,
    GetMoney = 4,
    Max = 5,
}

/// <summary>
/// Grades number upward from D_Level 1 to A_Level 4, so a larger value is a letter closer to A.
/// None 0 sits below every grade.
/// </summary>
[System.Serializable]
public enum ECAR_LEVEL
{
    None = 0,
    D_Level = 1,
    C_Level = 2,
    B_Level = 3,
    A_Level = 4,
}

/// <summary>
/// There is no zero member, so a default-initialized field holds an unnamed value until one of 1 to
/// 3 is assigned. EComboState, EFleetNumber and EWEATHER_TYPE also lack a zero member.
/// </summary>
[System.Serializable]
public enum ECarAttr
{
    CarMaxSpeed = 1,
    CarTurbo = 2,
    CarAcc = 3,
}

[System.Serializable]
public enum ECharacterAnimType
{
    None = 0,
    Idle = 1,
    Drive = 2,
    TurnLeft = 3,
    TurnRight = 4,
    Finish = 5,
    SpeedUP = 6,
    UseItem = 7,
    Idle2 = 8,
}

[System.Serializable]
public enum ECharacterState
{
    CS_None = 0,
    CS_Lock = 1,
    CS_Unlock = 2,
}

[System.Serializable]
public enum EComboState
{
    ECS_Suspend = 1,
    ECS_Begin = 2,
}

[System.Serializable]
public enum EComboType
{
    ECT_None = 0,
    ECT_CraftCrash = 1,
    ECT_CraftDrift = 2,
    ECT_CraftSurpass = 3,
}

[System.Serializable]
public enum EConnectState
{
    Waiting = 0,
    Fail = 1,
    Succeed = 2,
}

[System.Serializable]
public enum ECraftAnim
{
    None = 0,
    FeiTingIdle = 1,
    FeiTingZhaFei = 2,
    FeiTingChuiQi = 3,
    FeiTingZhen = 4,
    FeiTingUp = 5,
    FeiTingDown = 6,
    FeiTingTurnLeft = 7,
    FeiTingTurnRight = 8,
    FeiTingXuanZhuan = 9,
    FeiTingSpeedup = 10,
    FeiTingShangYao = 11,
    Max = 12,
}

[System.Serializable]
public enum ECurrencyType
{
    CT_None = 0,
    CT_GoldCoin = 1,
    CT_Diamond = 2,
}

[System.Serializable]
public enum EDIT_TYPE
{
    Normal = 0,
    Login = 1,
    NickyName = 2,
}

[System.Serializable]
public enum EDisconnectReason
{
    None = 0,
    Self = 1,
    Host = 2,
    ChangeServer = 3,
}

[System.Serializable]
public enum EEnviromentType
{
    None = 1000,
    LocalReflect = 1001,
    Revert_LocalReflect = 1002,
    SkyBox = 1003,
    BlendSkyBox = 1004,
    Ambient = 1005,
    Fog = 1006,
}

[System.Serializable]
public enum EFleetNumber
{
    BlueFleet = 1,
    GreenFleet = 2,
    OrangeFleet = 3,
    PurpleFleet = 4,
    RedFleet = 5,
}

[System.Serializable]
public enum EFreezeEventType
{
    None = 0,
    FreezePropHitSound = 1,
    FreezeRequestActivity = 2,
    FreezePetSkillEffect = 3,
}

/// <summary>
/// GOLD_MEAL_A through GOLD_MEAL_F use 10001 to 10006, the same numbers as PurchaseGem_Meal_A
/// through PurchaseGem_Meal_F in EIAPAction. An integer cast between the two types maps them letter
/// for letter.
/// </summary>
[System.Serializable]
public enum EGOLD_MEAL
{
    None = 10000,
    GOLD_MEAL_A = 10001,
    GOLD_MEAL_B = 10002,
    GOLD_MEAL_C = 10003,
    GOLD_MEAL_D = 10004,
    GOLD_MEAL_E = 10005,
    GOLD_MEAL_F = 10006,
}

/// <summary>
/// Values are contiguous from NotPlaying 0 to AnyMode 15.
/// </summary>
[System.Serializable]
public enum EGameCtrlMode
{
    NotPlaying = 0,
    Speed = 1,
    Item = 2,
    Task = 3,
    LANSpeed = 4,
    LANItem = 5,
    OnlineTask = 6,
    SingleSpeed = 7,
    SingleItem = 8,
    NormalSpeed = 9,
    Survival = 10,
    Eliminate = 11,
    Tutorial = 12,
    Rank = 13,
    Gold = 14,
    AnyMode = 15,
}

[System.Serializable]
public enum EGameCtrlNotify
{
    RaceStart = 0,
    PlayerFinish = 1,
    RaceOver = 2,
    GameOver = 3,
    FinishRace = 4,
    RaceCountDown = 5,
}

/// <summary>
/// EScreenKey has the same names, but Accelerate and Back are swapped: here Accelerate is 3 and
/// Back is 4, while in EScreenKey Back is 3 and Accelerate is 4. A plain integer cast between the
/// two types turns one key into the other.
/// </summary>
[System.Serializable]
public enum EGameKey
{
    None = 0,
    Left = 1,
    Right = 2,
    Accelerate = 3,
    Back = 4,
    Max = 5,
}

[System.Serializable]
public enum EGameMode
{
    None = 0,
    Standalone = 1,
    Online = 2,
}

[System.Serializable]
public enum EGemState
{
    State_Unknow = 0,
    State_Lock = 1,
    State_Unlock = 2,
}

[System.Serializable]
public enum EGiftID
{
    EGID_None = 0,
    EGID_GiftLucky = 1,
    EGID_GiftHighCar = 2,
    EGID_NewYearGiftBag = 3,
    EGID_BuyNewCar = 4,
    EGID_ItemBag = 5,
    EGID_GiftRole = 6,
}

[System.Serializable]
public enum EGiftType
{
    None = 0,
    GT_NewComer = 1,
    GT_Role = 2,
    GT_HighCar = 3,
    GT_LuckyGift = 4,
}

[System.Serializable]
public enum EGlobalScreenEffect
{
    WindLine = 0,
    ReverseIcon = 1,
    SmallMapBg = 2,
    Max = 3,
}

/// <summary>
/// Values are grouped by the ten-thousands digit: 1xxxx for gem meals A to H, 2xxxx for gift meals
/// A to F, 3xxxx for the two other purchases and 4xxxx for coin meals A to C. Each group counts
/// from 1 within its block.
/// </summary>
[System.Serializable]
public enum EIAPAction
{
    PurchaseGem_Meal_A = 10001,
    PurchaseGem_Meal_B = 10002,
    PurchaseGem_Meal_C = 10003,
    PurchaseGem_Meal_D = 10004,
    PurchaseGem_Meal_E = 10005,
    PurchaseGem_Meal_F = 10006,
    PurchaseGem_Meal_G = 10007,
    PurchaseGem_Meal_H = 10008,
    PurchaseGift_Meal_A = 20001,
    PurchaseGift_Meal_B = 20002,
    PurchaseGift_Meal_C = 20003,
    PurchaseGift_Meal_D = 20004,
    PurchaseGift_Meal_E = 20005,
    PurchaseGift_Meal_F = 20006,
    PurchaseOther_UnlockAll = 30001,
    PurchaseOther_DoubleReward = 30002,
    PurchaseCoin_Meal_A = 40001,
    PurchaseCoin_Meal_B = 40002,
    PurchaseCoin_Meal_C = 40003,
}

[System.Serializable]
public enum EIAPCODE_TYPE
{
    Regular = 1000,
    Regular_A = 1001,
    Regular_B = 1002,
    Regular_C = 1003,
    Dynamic = 2000,
}

[System.Serializable]
public enum EInputKey
{
    None = 0,
    Left = 1,
    Right = 2,
    Up = 3,
    Down = 4,
    Max = 5,
}

/// <summary>
/// IDs fall into separate numeric bands: currencies and fragments 1 to 3, props 11 to 15, the chest
/// 50, cars 101 to 108, drivers 201 to 205 and pets 2001 to 2007. A new ID must stay inside its
/// band without colliding with the existing ones.
/// </summary>
[System.Serializable]
public enum EItemID
{
    Item_None = 0,
    Item_Money = 1,
    Item_Diamond = 2,
    Item_Fragment = 3,
    Item_Missile = 11,
    Item_Invisible = 12,
    Item_Shield = 13,
    Item_N20 = 14,
    Item_RandomOne = 15,
    Item_ChestBox = 50,
    Item_Car1 = 101,
    Item_Car2 = 102,
    Item_Car3 = 103,
    Item_Car4 = 104,
    Item_Car5 = 105,
    Item_Car6 = 106,
    Item_Car7 = 107,
    Item_Car8 = 108,
    Item_Driver1 = 201,
    Item_Driver2 = 202,
    Item_Driver3 = 203,
    Item_Driver4 = 204,
    Item_Driver5 = 205,
    Item_Pet1 = 2001,
    Item_Pet2 = 2002,
    Item_Pet3 = 2003,
    Item_Pet4 = 2004,
    Item_Pet5 = 2005,
    Item_Pet6 = 2006,
    Item_Pet7 = 2007,
}

[System.Serializable]
public enum EItemType
{
    None = 0,
    Money = 1,
    Prop = 2,
    Car = 3,
    Driver = 4,
    RealObject = 5,
    Pet = 6,
}

[System.Serializable]
public enum ELENS_STATE
{
    Normal = 0,
    SuiDao = 1,
    Shadow = 2,
}

[System.Serializable]
public enum ELastOperation
{
    LO_None = 0,
    LO_ClickJuniorBtn = 1,
    LO_ClickSeniorBtn = 2,
}

[System.Serializable]
public enum EMATCH_TYPE
{
    None = 0,
    NormalSpeed = 1,
    Survival = 2,
    Eliminate = 3,
    Against = 4,
}

[System.Serializable]
public enum EMONEY_UNIT
{
    MONEY_GOLD = 1,
    MONEY_DIAMOND = 2,
}

[System.Serializable]
public enum EMonthCardErrorCode
{
    Error_notError = 0,
    Error_MCTiValid = 1,
    Error_MCCntValid = 2,
    Error_MCNotBuy = 3,
    Error_BuyMCValid = 4,
}

[System.Serializable]
public enum ENEXT_MATCH_TYPE
{
    Career = 0,
    Quick = 1,
    Rank = 2,
    Gold = 3,
}

[System.Serializable]
public enum ENetPacketState
{
    Unready = 0,
    Ready = 1,
}

[System.Serializable]
public enum EPetAnimType
{
    None = 0,
    Idle = 1,
}

[System.Serializable]
public enum EPetInfoPageType
{
    IF_None = 0,
    IF_UpgradePage = 1,
    IF_AwardPage = 2,
    IF_GetPage = 3,
}

[System.Serializable]
public enum EPetRarity
{
    PR_None = 0,
    PR_S = 1,
    PR_A = 2,
    PR_B = 3,
    PR_C = 4,
}

[System.Serializable]
public enum EPetState
{
    PS_None = 0,
    PS_Lock = 1,
    PS_Unlock = 2,
}

[System.Serializable]
public enum EPlatform
{
    Win = 0,
    Web = 1,
    Android = 2,
}

/// <summary>
/// Values are distinct powers of two (1, 2, 4, 8), so they can be OR-ed into one mask; for example,
/// Common | Prop gives 5. Without a Flags attribute, ToString on such a combined value returns the
/// digits "5" instead of names.
/// </summary>
[System.Serializable]
public enum EPreLoadType
{
    Common = 1,
    Speed = 2,
    Prop = 4,
    Task = 8,
}

/// <summary>
/// All four members share the value 20000, so they are aliases of one another. Enum.ToString or
/// GetName may return any of the four names for 20000. A switch cannot carry case labels for two of
/// them, because that would be a duplicate case value.
/// </summary>
[System.Serializable]
public enum EPropertyPrice
{
    PricePropAcc = 20000,
    PricePropAttack = 20000,
    PricePropShadow = 20000,
    PricePropShield = 20000,
}

[System.Serializable]
public enum EPropertyType
{
    PropAcc = 1,
    PropAttack = 2,
    PropShadow = 3,
    PropShield = 4,
    PropChest = 5,
    PropAny = 6,
}

[System.Serializable]
public enum EPurchaseItemType
{
    None = 0,
    Money = 1,
    Item = 2,
    Level = 3,
}

[System.Serializable]
public enum ERANDOM_ITEM_TYPE
{
    Acc = 0,
    Money = 1,
    Hinder = 2,
    Chest = 3,
    Fragment = 4,
}

[System.Serializable]
public enum ERewardItemType
{
    None = 10000,
    Acc = 10001,
    Missile = 10002,
    Shadow = 10003,
    Shield = 10004,
    Gold = 10005,
    Gem = 10006,
}

[System.Serializable]
public enum ERewardType
{
    RT_None = 0,
    RT_Money = 1,
    RT_Gem = 2,
    RT_Car = 3,
    RT_Character = 4,
    RT_AtkItem = 5,
    RT_ShadowItem = 6,
    RT_ShieldItem = 7,
    RT_N2OItem = 8,
    RT_MysteriGift = 9,
    RT_Chest = 10,
    RT_Pet = 11,
    RT_Fragment = 12,
}

/// <summary>
/// SkyBox, Ambient and Fog have different numbers here than in EEnviromentType (10001 to 10003
/// against 1003, 1005 and 1006). A cast between the two types does not match members by name.
/// </summary>
[System.Serializable]
public enum ESCENE_EFFECT
{
    SkyBox = 10001,
    Ambient = 10002,
    Fog = 10003,
    Weather = 10004,
    SceneEffect = 10005,
}

[System.Serializable]
public enum ESCENE_EFFECT_CONTROL_TYPE
{
    All = 0,
    Weather = 1,
    SceneEffect = 2,
}

[System.Serializable]
public enum ESCENE_EFFECT_TYPE
{
    Static = 1,
    Activity = 2,
}

/// <summary>
/// Values are contiguous from CLICK_EASY 0 to SWITCH_GET_OR_BUY 17.
/// </summary>
[System.Serializable]
public enum ESWITCH_ACTION
{
    CLICK_EASY = 0,
    SHOW_ANIM = 1,
    REMIND_SMS = 2,
    ORDER_IN_BEGINNER = 3,
    ORDER_IN_ITEM_GIFT = 4,
    ORDER_IN_NEW_CAR = 5,
    PLAYER_RANK_MATCH = 6,
    NO_CONFIRM = 7,
    NO_CONFIRM_BEGINNER = 8,
    NO_CONFIRM_ITEMBAG = 9,
    NO_CONFIRM_CARBAG = 10,
    USE_TEL_CONFIG = 11,
    POP_HIGH_CAR_GIFT = 12,
    SHOW_EXCHANGE = 13,
    SHOW_RANK = 14,
    HIDE_TWICH_BUY = 15,
    SHOW_EXCHANGE_RANK_ACTIVITY = 16,
    SWITCH_GET_OR_BUY = 17,
}

[System.Serializable]
public enum EScreenEffectLife
{
    Alway = 0,
    LimitTime = 1,
}

[System.Serializable]
public enum EScreenKey
{
    None = 0,
    Left = 1,
    Right = 2,
    Back = 3,
    Accelerate = 4,
    Max = 5,
}

[System.Serializable]
public enum ESkillType
{
    ST_None = 0,
    ST_GoldAdd = 1,
    ST_AccelerAdd = 2,
    ST_MisTimeAdd = 3,
    ST_ShadowTimeAdd = 4,
    ST_CrashAdd = 5,
    ST_N2OTimeAdd = 6,
    ST_FreeProp = 7,
    ST_MaxSpeedAdd = 8,
    ST_DoubleGold = 9,
    ST_GetPropRatioUp = 10,
    ST_AntiSpeedDown = 11,
    ST_ExtraAccTimeAdd = 12,
    ST_GetShadowFree = 13,
    ST_DriftSpeedUp = 14,
    ST_CrashSpeedUp = 15,
    ST_N2OAdd = 16,
}

[System.Serializable]
public enum ESndBgMusic
{
    None = 0,
    MainMenu = 1,
    Music1 = 2,
    Music2 = 3,
    Music3 = 4,
    Boss = 5,
    Max = 6,
}

[System.Serializable]
public enum ESndCharacterSound
{
    None = 0,
    XiongDa = 1,
    XiongEr = 2,
    XiaoXiongDa = 3,
    YeRenXiongDa = 4,
    Welcome = 5,
    Bugdy = 6,
    Max = 7,
}

[System.Serializable]
public enum ESndGameSound
{
    None = 0,
    Drift = 1,
    ResetTag = 2,
    Finish = 3,
    NotFinish = 4,
    BeginCountDown_Ding = 5,
    BeginCountDown_Over = 6,
    FinishCountDown_Ding = 7,
    FinishCountDown_Over = 8,
    TaskBeginTips = 9,
    TaskSucceed = 10,
    EngineD = 11,
    EngineC = 12,
    EngineB = 13,
    EngineA = 14,
    SpeedUp = 15,
    SceneSpeedUp = 16,
    SmallJet = 17,
    Collided = 18,
    PickProp = 19,
    Prop_BaoZha = 20,
    Prop_BeiMiaoZhun = 21,
    Prop_DunPai = 22,
    Prop_FeiDanFaShe = 23,
    Prop_Shadow = 24,
    DestroyHinder = 25,
    Begin_Three = 26,
    Begin_Two = 27,
    Begin_One = 28,
    Begin_Go = 29,
    PropHit_GuangTouQiang = 30,
    PropHit_JiJi = 31,
    Home_Welcome = 32,
    Warn_BeAimed = 33,
    Max = 34,
}

[System.Serializable]
public enum ESndUiSound
{
    None = 0,
    ButtonClick = 1,
    MainButtonClick = 2,
    ReturnClick = 3,
    Select = 4,
    BeginMatch = 5,
    Disable = 6,
    OK = 7,
    Cancel = 8,
    GetReward = 9,
    Purchase = 10,
    EggMove = 11,
    GetNewPet = 12,
    Max = 13,
}

[System.Serializable]
public enum ETaskDataType
{
    DT_None = 0,
    DT_Match_Victor = 1,
    DT_Match_Join = 2,
    DT_Item_Buy = 3,
    DT_Item_Use = 4,
    DT_Upgrade_Car = 5,
    DT_Special_FTT = 6,
    DT_Currency_Buy = 7,
    DT_Currency_Use = 8,
    DT_Currency_Get = 9,
}

[System.Serializable]
public enum ETaskState
{
    State_Unknow = 0,
    State_Lock = 1,
    State_Unlock = 2,
    State_Finish = 3,
    State_Accepted = 4,
}

[System.Serializable]
public enum EToastType
{
    Top = 1,
    Mid = 2,
    Bot = 3,
}

/// <summary>
/// There is no step numbered 4. Moving from StepFirstRaceTalk3 3 by adding 1 lands on an undefined
/// value instead of StepFirstRaceDirection 5. From 5 onward, the steps run contiguously to
/// StepTutorialEnd 27.
/// </summary>
[System.Serializable]
public enum ETutorialStep
{
    StepFirstRaceTalk1 = 1,
    StepFirstRaceTalk2 = 2,
    StepFirstRaceTalk3 = 3,
    StepFirstRaceDirection = 5,
    StepFirstRaceAcc = 6,
    StepFirstRaceAttack = 7,
    StepFirstRaceShadow = 8,
    StepFirstRaceShield = 9,
    StepFirstRaceExitTalk = 10,
    StepFirstRaceExitClick = 11,
    StepHomeTalkCarShop = 12,
    StepHomeClickCarShop = 13,
    StepCarShopTalk = 14,
    StepCarShopBuy = 15,
    StepCarShopSelectTalk = 16,
    StepCarShopSelectCar = 17,
    StepHomeTalkStroy = 18,
    StepHomeClickStroy = 19,
    StepStroyTalk = 20,
    StepStroyBattle = 21,
    StepCareerTalk = 22,
    StepCareerGoOn = 23,
    StepRaceReadyTalk1 = 24,
    StepRaceReadyTalk2 = 25,
    StepRaceReadyBegin = 26,
    StepTutorialEnd = 27,
}

[System.Serializable]
public enum EUITexAlign_H
{
    Left = 0,
    Right = 1,
    Center = 2,
}

[System.Serializable]
public enum EUITexAlign_V
{
    Top = 0,
    Bottom = 1,
    Center = 2,
}

[System.Serializable]
public enum EUITexDrawType
{
    Normal = 0,
    Stretch = 1,
    ScaleToFit = 2,
    ScaleToFitHeight = 3,
}

[System.Serializable]
public enum EUM_BtnClickType
{
    LeftClick = 0,
    RightClick = 1,
    LeftDoubleClick = 2,
}

/// <summary>
/// Left 0, Right 1 and Middle 2 match the button indices taken by Unity's Input.GetMouseButton.
/// EUnityMouseBtn below uses the same numbers.
/// </summary>
[System.Serializable]
public enum EUM_MouseButton
{
    Left = 0,
    Right = 1,
    Middle = 2,
}

[System.Serializable]
public enum EUnityMouseBtn
{
    Left = 0,
    Right = 1,
    Middle = 2,
}

[System.Serializable]
public enum EUnityTexShader
{
    Normal = 0,
    AlphaBlend = 1,
    AlphaBlend_VertexAlpha = 2,
    AlphaBlend_VertexColor = 3,
    Additive = 4,
    Max = 5,
}

[System.Serializable]
public enum EWEATHER_TYPE
{
    Rain = 1001,
    Leaf = 1002,
    Yellow = 1003,
}

[System.Serializable]
public enum EWHEEL_POS
{
    FRONT = 0,
    REAR = 1,
    LEFT = 2,
    RIGHT = 3,
}
