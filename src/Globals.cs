/*
 * Process-wide static state and tuning values shared across the game: the app instance, the active
 * offer, task and adventure, fonts, screen sizes, timers and prices. Fields start from the
 * initializers below and are changed by whatever code assigns them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Globals
{
	public static GameApp gGameApp = null;

	public static bool gWasSaveProfileException = false;
	public static bool gWasInfoDialogAboutSaveProfileException = false;

	public static System.Globalization.NumberStyles gTryParseNumberStyle = System.Globalization.NumberStyles.Number;
	/// <summary>
	/// The en-GB culture reads '.' as the decimal separator whatever the device locale is.
	/// NumberStyles.Number also accepts thousands separators and a leading sign.
	/// </summary>
	public static System.Globalization.CultureInfo gTryParseCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");

	public static string gLangPostfix = string.Empty;
	
	public static bool gWasStartedForceAd = false;
	
	public static int gAdventureMinLevelsCount = 6;
	public static int gAdventureMaxLevelsCount = 12;

	public static string gSocNetUserId = string.Empty;
	public static string gSocNetRealPurchaseSKU = string.Empty;
	public static string gSocNetPostfix = "vk";

	public static bool gFirstMapStart = true;

	/// <summary>
	/// These lower-case forms are the strings GameTask.CardWasCollected compares card suits and
	/// names against.
	/// </summary>
	public static List<string> gAvailableSuits = new List<string>() { "clubs", "diamonds", "hearts", "spades" };
	public static List<string> gAvailableCardNames = new List<string>() { "2", "3", "4", "5", "6", "7", "8", "9", "10", "jack", "queen", "king", "ace" };

	public static bool gNewYearEffects = false;
	public static bool gNeedAdditionalTaskInAdventureLevels = true;
	public static bool gEasterEffects = false;
	public static bool gHalloweenEffects = false;
	/// <summary>
	/// Lower limit, in coins, used for the offer value.
	/// </summary>
	public static int gLowLimitCoinfForOfferValue = 100;
	public static bool gAmazonBuild = false;

	public static bool gRealPurchasesWasInitialized = false;
	public static List<RealPurchase> gRealPurchases = new List<RealPurchase>();

	public static int gRouletteSpinCost = 30;

	public static int gUpdateString = 502;
	public static bool gNeedUpdateAvailableDialog = false;

	public static LevelTesterInfo gLevelTesterInfo = new LevelTesterInfo();

	public static float gGamePlaySpeedMult = 1.0f;
	public static bool gGlobalFadeChangedToTips = false;

	public static float gLastDialogShowTime = 0.5f;
	public static float gLastDialogHideTime = 0.5f;
	public static float gSwipeDistForIgnoreMouseInput = 30;

	public static Material gGrayScaleMaterial = null;

	public static float gFairyPhraseBoobleHideScaleTime = 0.8f;
	public static float gFairyPhraseBoobleHideAlphaTime = 0.4f;
	public static float gFairyPhraseBoobleShowScaleTime = 0.8f;
	public static float gFairyPhraseBoobleShowAlphaTime = 0.8f;

	public static float gDefaultSoundVolume = 0.8f;
	public static float gDefaultMusicVolume = 0.8f;
	
	public static bool gTipsScreenCanBeEnabled = true;

	public static bool gNeedCheatButtons = false;
	
	public static Font gSimpleFont = null;
	public static Font gDigitsFont = null;
	public static Font gDialogsFont = null;
	public static Font gNamesFont = null;
	public static Font gIslandNamesFont = null;

	public static Dictionary<GameObject, Vector3> gButtonInitialScale = new Dictionary<GameObject, Vector3>();

	public static List<Sprite> gCausticSprites = new List<Sprite>();

	public static bool gNeedRateDialog = false;
	public static bool gNeedNotificationRequestDialog = false;

	public static int gCrownValueBefore = -1; //нужно для вычисления в какую сторону мигают короны
	
	public static bool gNeedStoreDialogAfterAdReward = false;

	public static int gPrevTipTextId = -1;
	
	public static Dictionary<string, int> gSpendInLevelResources = new Dictionary<string, int>();
	
	public static OfferInfo gActiveOffer = null;
	/// <summary>
	/// The task currently in play, if any. It stays null until some code assigns a GameTask.
	/// </summary>
	public static GameTask gActiveTask = null;
	public static AdventureInfo gActiveAdventure = null;

	public static Dictionary<string, Texture2D> gCachedTexuresFromBytes = new Dictionary<string, Texture2D>();
	public static float gNotAvailableCardColor = 0.7f;

	/// <summary>
	/// Must stay declared above gLevelsInLocationCount. Static initializers run in textual order,
	/// and that list reads this value. Moved below, it would read 0 and the list would be empty.
	/// GameTask.IsTaskTypeAvailable treats an id at or above this count as the last location.
	/// </summary>
	public static int gMapBacksCount = 24;
	/// <summary>
	/// Levels in each location, from location 1 on. A placeholder of 20 each for the game's level data,
	/// which is not in this repository.
	/// </summary>
	public static List<int> gLevelsInLocationCount = new List<int>(System.Linq.Enumerable.Repeat(20, gMapBacksCount));
	public static float gNeedDlgLayerScale = 1.0f;
	public static float gNeedHudScale = 1.0f;
	public static float gLowResolutionScale = 1.0f;
	public static float gNeedBackScale = 1.0f; //можно задать 1.1f чтобы вдобавок к 16/9 сделать еще отступ, чтобы islands на iphone зацикливались обычным образом
	public static float gWebGlBackScale = 1.24f;
	
	public static int gChestOpenStarsCount = 20;
	
	public static Sprite gGameProgressBar = null;
	public static Sprite gGameProgressBarFull = null;

	public static int gCardNotInComboScores = 10;
	public static int gCardInComboScores = 30;

	public static int gNeedJockerCardsOnGameBoard = 0; //0 - means not applyed
	public static int gNeedRocketCardsOnGameBoard = 0; //0 - means not applyed
	public static int gNeedBombCardsOnGameBoard = 0; //0 - means not applyed
	public static float gDeltaTimeFromLastSave = 1.0f;
	public static long gLostFocusTime = 0;
	/// <summary>
	/// Six ascending undo prices in coins, starting at 0.
	/// </summary>
	public static List<int> gUndoCoinCost = new List<int>() { 0, 10, 25, 50, 75, 100 };

	public static Dictionary<string, int> gUsedBoostersInGameForStat = new Dictionary<string, int>();
	
	public static Dictionary<int, Dictionary<string, Vector3>> gMapBackObjectsInitialPositions = new Dictionary<int, Dictionary<string, Vector3>>();

	public static Vector3 gGyroVector = new Vector3(0, 0, 1);
	public static float gBackParralaxShift = 0;

	/// <summary>
	/// Portrait reference resolution, 1080 wide and 1920 high. The two default fields keep the same
	/// starting values.
	/// </summary>
	public static int gGameWidth = 1080;
	public static int gGameHeight = 1920;
	public static int gDefaultGameWidth = 1080;
	public static int gDefaultGameHeight = 1920;
	public static int gCameraSize = 540;
	public static int gComboStartCardsCount = 5;
	public static bool gGameBoardCheatsEnabled = false;
	public static int gMaxHeartsCount = 5;
	public static int gHeartChargeTime = 1800;//seconds = 30 min
	public static int gFreeSpinChargeTime = 86400;//seconds = 24 hours

	public static float gHandleDelayedButtonPressTime = 0.15f;
	
	public static int gGameBoardId = -1;
	public static int gMapBackdId = -1;

	public static LastLevelInfo gLastLevelInfo = new LastLevelInfo();

	public static int gBuyCardsOnEndCount = 5;//равно количеству карт в игре
	/// <summary>
	/// Six ascending prices for buying extra cards at the end, from 50 in steps of 25.
	/// </summary>
	public static List<int> gBuyCardsOnEndCost = new List<int>() {50, 75, 100, 125, 150, 175};
}
