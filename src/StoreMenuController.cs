/*
 * Runs the store screen: it builds a fixed set of store buttons from PlayerPrefs, draws them in
 * three titled series inside the MenuScreen scroll view, and handles coin spending, power-up
 * upgrades, vehicle selection and in-app coin purchases. Start must run first, since it builds the
 * shared StoreButton.Instance list and wires each button's buy and select events back to this
 * controller. Purchase state lives in PlayerPrefs under keys made from a button Id plus a Level,
 * BottlesCount or IsBought suffix, so the literal keys read in InitButtons must match the ones the
 * handlers write. OnGUI draws the header and navigation, and DisplayContent draws the list
 * whenever MenuScreen raises its scroll-view event.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class StoreMenuController : MonoBehaviour
{
    /// <summary>
    /// Button ids also serve as PlayerPrefs key prefixes: for example GoldenStaff plus
    /// LevelPlayerPrefsPrefix gives the key GoldenStaffLevel, which InitButtons reads back.
    /// </summary>
    public const string GoldenStaffButtonId = "GoldenStaff";
	public const string WormHoleButtonId = "WormHole";
	public const string WineBoosterButtonId = "WineBooster";
	public const string TigerClawButtonId = "TigerClaw";

	public const string TheFatDragonButtonId = "TheFatDragon";
    public const string HoverBoardButtonId = "HoverBoard";
    public const string StolenCapeButtonId = "StolenCape";
    public const string UFOFromPlutoButtonId = "UFOFromPluto";

    public const string SurvivalModeButtonId = "SurvivalMode";

	/// <summary>
	/// Despite the Prefix names, these two and IsBoughtPlayerPrefsPostfix are all appended after a
	/// button Id when keys are built.
	/// </summary>
	public const string LevelPlayerPrefsPrefix = "Level";
	public const string BottlesCountPlayerPrefsPrefix = "BottlesCount";
    public const string IsBoughtPlayerPrefsPostfix = "IsBought";

    /// <summary>
    /// Holds the selected vehicle as the integer value of a PersonController.PlayerVehicle.
    /// </summary>
    public const string PlayerVehicleKey = "PlayerVehicle";
	
	const int UpgradeEverythingBottlesQuantity = 300000;

    /// <summary>
    /// Upgrade cap: a power-up at this level is marked bought, further upgrade clicks are ignored,
    /// and DisplayButton draws this many level icons.
    /// </summary>
    public const int MaxPowerUpLevel = 5;
	
    public GUISkin menuSkin;
    public GUISkin inGameSkin;
    public GUISkin optionsSkin;
    public Font bottlesFont;
    public Font buttonNameFont;
    public Font descriptionFont;
    public Rect bottlesRect;
    public Rect bottlesIconRect;
    public Rect getBottlesButtonRect;
    public Rect backButtonRect;
	public Rect bannerRect;
	public Rect labelsRect;
    public StoreButtonInfo buttonsInfo;
    public StoreButtonInfo buttonsCheckedInfo;
	public float labelsTopPadding;
	public float labelsBottomPadding;
    public float buttonsPadding;
	
    public Texture2D buttonBackground;
    public Texture2D iconBackground;
    public Texture2D bottleIcon;
    public Texture2D levelIconOn;
    public Texture2D levelIconOff;
    public Texture2D bannerTexture;
	
	public GUIStyle customGUIStyle;

    /// <summary>
    /// Decides which buy handler OnBuyButtonClicked runs, and whether selecting a bought item also
    /// selects a vehicle.
    /// </summary>
    public enum StoreMenuButtonType
    {
        PowerUp,
        Vehicle,
        Location
    };

    /// <summary>
    /// Positions here line up with InAppPurchaseBottles, so BuyBottles finds a pack's coin count
    /// from the index of its paid id.
    /// </summary>
    static string[] InAppPurchaseIds = new string[] {
		//coins
		UpgradeEverythingInAppPurchaseId,
	    UpgradeEverythingInAppPurchaseId1,
		UpgradeEverythingInAppPurchaseId2,
		UpgradeEverythingInAppPurchaseId3,
		UpgradeEverythingInAppPurchaseId4,
		//remove ads
        UpgradeEverythingInAppPurchaseId5 };

    /// <summary>
    /// The coins of InAppPurchaseIds 0 to 4, as their ids say.
    /// </summary>
    static readonly int[] InAppPurchaseBottles = new[] { 7500, 45000, 180000, 500000, 1200000 };

	/// <summary>
	/// These product ids are sent to AppStoreBilling.Purchase and matched against the id its
	/// callback returns.
	/// </summary>
	const string UpgradeEverythingInAppPurchaseId = "com.jurassicdino.7500coins";
	const string UpgradeEverythingInAppPurchaseId1 = "com.jurassicdino.45000coins";
	const string UpgradeEverythingInAppPurchaseId2 = "com.jurassicdino.180000coins";
	const string UpgradeEverythingInAppPurchaseId3 = "com.jurassicdino.500000coins";
	const string UpgradeEverythingInAppPurchaseId4 = "com.jurassicdino.1200000coins";
	const string UpgradeEverythingInAppPurchaseId5 = "com.jurassicdino.removeads";

    /// <summary>
    /// Represents PowerUp Levels from 0 to MaxPowerUpLevel - 1.
    /// </summary>
    static readonly int[] PowerUpUpgradePrices = new[] { 1000, 3000, 8000, 10000, 15000 };

    #region Static
    /// <summary>
    /// Reports whether the player owns a vehicle. Only HoverBoard, StolenCape and UFOFromPluto are
    /// looked up; any other value, such as TheFatDragon or None, leaves id null and counts as
    /// owned.
    /// </summary>
    public static bool IsVehicleBought(PersonController.PlayerVehicle vehicle)
    {
        string id = null;
        switch (vehicle)
        {
            case PersonController.PlayerVehicle.HoverBoard:
                id = HoverBoardButtonId;
                break;
            case PersonController.PlayerVehicle.StolenCape:
                id = StolenCapeButtonId;
                break;
            case PersonController.PlayerVehicle.UFOFromPluto:
                id = UFOFromPlutoButtonId;
                break;
        }
        if (id == null)
        {
            return true;
        }
        // Reads the same Id plus IsBought key that MarkItemAsBought writes as 1; a missing key
        // reads as 0, so a vehicle that was never bought returns false.
        return PlayerPrefs.GetInt(id + IsBoughtPlayerPrefsPostfix) != default(int);
    }
	#endregion

    /// <summary>
    /// Hooks DisplayContent to MenuScreen's scroll-view event and builds the store buttons. It then
    /// hands each button the shared skins, fonts and textures from the Inspector fields and
    /// subscribes to its buy and select events.
    /// </summary>
    void Start()
    {
		GetComponent<MenuScreen>().OnScrollViewGUI += new MenuScreen.MenuScreenEventHandler(DisplayContent);

		// Must come before the loop, because InitButtons replaces StoreButton.Instance and its
		// button list; calling it again discards the earlier buttons along with their event
		// subscriptions.
		StoreButton.InitButtons();
		foreach (StoreButton button in StoreButton.Instance.Buttons)
		{
			button.ButtonBackground = buttonBackground;
            button.MenuSkin = menuSkin;
			button.Info = buttonsInfo;
            button.CheckedInfo = buttonsCheckedInfo;
			button.OptionsSkin = optionsSkin;
			button.InGameSkin = inGameSkin;
			button.ButtonNameFont = buttonNameFont;
			button.DescriptionFont = descriptionFont;
            button.IconBackground = iconBackground;
			button.BottleIcon = bottleIcon;
			button.LevelIconOn = levelIconOn;
			button.LevelIconOff = levelIconOff;
			button.OnBuyButtonClicked += OnBuyButtonClicked;
			button.OnStoreItemSelected += OnStoreItemSelected;
		}
	}
	
	void Update()
    {

	}

    /// <summary>
    /// Draws the fixed header: a banner that buys the first coin pack, the coin total, and buttons
    /// leading to the coins screen and back to the main menu.
    /// </summary>
    void OnGUI()
    {
		
		if (AudioController.ButtonSound(Tools.ScaleRect(bannerRect), "", customGUIStyle))
        {
			// Only starts an in-app purchase; coins are added later, in the callback that
			// BuyBottles passes to AppStoreBilling.
			BuyBottles(UpgradeEverythingInAppPurchaseId);
        }
        
		GUI.skin = menuSkin;
		
		GUIStyle bottlesLabelStyle = new GUIStyle()
		{
			font = bottlesFont,
			fontSize = 30,
			alignment = TextAnchor.MiddleLeft,
			normal = new GUIStyleState() { textColor = new Color(0.858824f, 0.552941f, 0.000000f) }
		};
		
		// N0 formatting adds group separators and no decimals, so a total of 1234567 shows as
		// 1,234,567 in a culture that uses commas.
		GUI.Label(Tools.ScaleRect(bottlesRect, false, false), string.Format("{0:N0}", StatsController.Instance.TotalBottles), bottlesLabelStyle);

		GUIStyle iconStyle = new GUIStyle() { normal = new GUIStyleState() { background = bottleIcon } };
		
        // Drawn as a button only to show the icon; its click result is ignored.
        AudioController.ButtonSound(Tools.ScaleRect(bottlesIconRect, false, false), "", iconStyle);

		if (AudioController.ButtonSound(Tools.ScaleRect(getBottlesButtonRect), "Get Coins"))
		{
			SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.BottlesMenu);
		}

		if (AudioController.ButtonSound(Tools.ScaleRect(backButtonRect, true, false), "Back"))
		{
			// Clears the checked state so that, when the store opens again, every button uses the
			// unchecked Info layout.
			StoreButton.Instance.UncheckAll();

			SelectModeSceneController.Instance.SetUiType(SelectModeSceneController.UIType.MainMenu);
		}
    }

	/// <summary>
	/// Draws the scrolling list as three series stacked top to bottom. padding adds up the value
	/// each DisplayButtonsSeries call returns, and Tools.ScaleScalar turns that sum into the offset
	/// of the next GUI group. handleTap is passed down so each button can decide whether a
	/// background click checks it.
	/// </summary>
	void DisplayContent(bool handleTap)
	{
		float padding = 0.0f;
		
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(padding), Screen.width, Screen.height));
		
		// Only the height field of buttonsPadding carries the Inspector value, and this one
		// settings object is shared by all three series.
		var buttonsSeriesInfo = new MenuScreen.ButtonsSeriesInfo()
		{
			buttonsPadding = new Rect(0, 0, 0, buttonsPadding),
			labelBottomPadding = labelsBottomPadding,
			labelTopPadding = labelsTopPadding,
			labelRect = labelsRect
		};
		
        padding += GetComponent<MenuScreen>().DisplayButtonsSeries("Powerups", StoreButton.Instance.GetButtonsById(
            new List<string>() { GoldenStaffButtonId, WormHoleButtonId, WineBoosterButtonId, TigerClawButtonId }), buttonsSeriesInfo, handleTap);
		
		// Each BeginGroup needs this matching EndGroup before the next group opens, so that
		// Unity's GUI group stack stays balanced.
		GUI.EndGroup();

		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(padding), Screen.width, Screen.height));

        padding += GetComponent<MenuScreen>().DisplayButtonsSeries("Characters & Lives", StoreButton.Instance.GetButtonsById(
            new List<string>() { TheFatDragonButtonId, HoverBoardButtonId, StolenCapeButtonId, UFOFromPlutoButtonId }), buttonsSeriesInfo, handleTap);

		GUI.EndGroup();
		
		GUI.BeginGroup(new Rect(0, Tools.ScaleScalar(padding), Screen.width, Screen.height));
		
		// The last series holds a single Location button.
		padding += GetComponent<MenuScreen>().DisplayButtonsSeries("Unlock Levels", StoreButton.Instance.GetButtonsById(
			new List<string>() { SurvivalModeButtonId }), buttonsSeriesInfo, handleTap);

		GUI.EndGroup();
   }

	/// <summary>
	/// Routes a buy click to the handler for the button's type; any other type value does nothing.
	/// </summary>
	void OnBuyButtonClicked(StoreButton button)
	{
	    switch (button.ButtonType)
	    {
	        case StoreMenuButtonType.PowerUp:
				OnUpgradePowerUpButtonClicked(button);
				break;
			case StoreMenuButtonType.Vehicle:
				OnBuyVehicleButtonClicked(button);
				break;
	        case StoreMenuButtonType.Location:
	            OnBuyLocationButtonClicked(button);
	            break;
	    }

	}

    /// <summary>
    /// Charges the current price and raises the level by one. Example: at Level 0 the price is
    /// 1000; after a successful charge Level becomes 1, the new duration is applied, and the next
    /// price, PowerUpUpgradePrices[1] = 3000, is stored under Id plus BottlesCount. At Level 4 the
    /// charge of 15000 takes it to 5, which marks the item bought instead of looking up another
    /// price, so the price index only ever runs from 1 to 4.
    /// </summary>
    void OnUpgradePowerUpButtonClicked(StoreButton button)
    {
        // At MaxPowerUpLevel the click is ignored and no dialog is shown.
        if (button.Level < MaxPowerUpLevel)
        {
			Debug.Log ("Distract gems:" + button.BottlesCount);
			// The returned bool decides the outcome: false shows the too-few-coins dialog and
			// leaves the level and price as they were.
			if (StatsController.TakeBottleLikeGameCoins (button.BottlesCount)) {
				button.Level++;
				// Id plus the Level suffix gives keys such as GoldenStaffLevel, the same literal
				// that InitButtons reads at startup.
				PlayerPrefs.SetInt (button.Id + LevelPlayerPrefsPrefix, button.Level);
				PowerUp.SetPowerUpDurationTimeForPowerUpType (button.PowerUpType, button.Level);
				//Finish upgrades
				if (button.Level >= MaxPowerUpLevel) {
					MarkItemAsBought (button);
					ReportButtonAchievement (button);
				} else {
					button.BottlesCount = PowerUpUpgradePrices [button.Level];
					PlayerPrefs.SetInt (button.Id + BottlesCountPlayerPrefsPrefix, button.BottlesCount);
				}
			} else {
                GetComponent<MenuScreen>().ShowDialog(
                    "Get Coins", 
                    "Sorry, you have too few coins to purchase the item.", 
                    MenuScreen.DialogInfo.DialogButtonsType.Ok);
			}
        }
    }

    /// <summary>
    /// An achievement is reported only for buttons that have an id; in InitButtons, TheFatDragon
    /// and SurvivalMode have null.
    /// </summary>
    static void ReportButtonAchievement(StoreButton button)
    {
        if (button.AchievementId != null)
        {
            AchievementsController.ReportAchievement(button.AchievementId);
        }
    }

    /// <summary>
    /// On a successful charge the vehicle is saved as bought, becomes the active vehicle at once,
    /// and its achievement is reported.
    /// </summary>
    void OnBuyVehicleButtonClicked(StoreButton button)
    {
        if (StatsController.TakeBottleLikeGameCoins(button.BottlesCount))
        {
            MarkItemAsBought(button);
            SelectPlayerVehicle(button);
            ReportButtonAchievement(button);
        }
        else
        {
            GetComponent<MenuScreen>().ShowDialog(
                "Get Coins",
                "Sorry, you have too few coins to purchase the item.",
                MenuScreen.DialogInfo.DialogButtonsType.Ok);
        }
    }

    /// <summary>
    /// Locations are only marked bought; no vehicle selection or achievement follows.
    /// </summary>
    void OnBuyLocationButtonClicked(StoreButton button)
    {
		if (StatsController.TakeBottleLikeGameCoins(button.BottlesCount))
        {
			MarkItemAsBought(button);
        }
		else
		{
            GetComponent<MenuScreen>().ShowDialog(
                "Get Coins", 
                "Sorry, you have too few coins to purchase the item.", 
                MenuScreen.DialogInfo.DialogButtonsType.Ok);
		}
    }
	
	/// <summary>
	/// Raised from DisplayButton only for bought items on a handled tap; for power-ups and
	/// locations it does nothing.
	/// </summary>
	static void OnStoreItemSelected(StoreButton button)
	{
		if (button.ButtonType == StoreMenuButtonType.Vehicle)
		{
            SelectPlayerVehicle(button);
        }
	}

    #region floating
    /// <summary>
    /// Sets the in-memory flag and persists 1 under Id plus IsBought, the key that InitButtons and
    /// IsVehicleBought read; unchecking all buttons then returns every item to its unchecked
    /// layout.
    /// </summary>
    static void MarkItemAsBought(StoreButton button)
    {
        button.IsBought = true;
        PlayerPrefs.SetInt(button.Id + IsBoughtPlayerPrefsPostfix, 1);
        StoreButton.Instance.UncheckAll();
    }

    /// <summary>
    /// Persists the vehicle's enum value under PlayerVehicleKey, then clears the selection on all
    /// buttons before marking this one, so the newly chosen vehicle is the one shown as Active.
    /// </summary>
    static void SelectPlayerVehicle(StoreButton button)
    {
        PlayerPrefs.SetInt(PlayerVehicleKey, (int)button.PlayerVehicle);
        StoreButton.Instance.UnselectAll();
        button.IsSelected = true;
    }

	/// <summary>
	/// The callback maps the paid id back to its position in InAppPurchaseIds and credits the coin
	/// count at the same index; for example, the second id, at index 1, credits 45000.
	/// </summary>
	void BuyBottles(string prod_id)
	{
		AppStoreBilling.Purchase(prod_id, delegate(string paidId)
		{
			AddBottlesToTotalBottlesCount(InAppPurchaseBottles[Array.IndexOf(InAppPurchaseIds, paidId)]);
		});
	}

	/// <summary>
	/// Credits the coins through StatsController.Instance rather than changing the total here.
	/// </summary>
	static void AddBottlesToTotalBottlesCount(int addBottleCount)
	{
		StatsController.Instance.BuyBottleOnStore(addBottleCount);
	}
    #endregion

    #region StoreButtons
    /// <summary>
    /// Serializable so the layout rectangles can be set in the Inspector as buttonsInfo and
    /// buttonsCheckedInfo; DisplayButton picks one of them each frame, based on the checked state.
    /// </summary>
    [Serializable]
    public class StoreButtonInfo : MenuListButton.ButtonInfo
    {
        public Rect iconRect, iconPadding, iconBackgroundRect, bottlesRect, descriptionRect, bottleIconRect;
        public Rect levelIconRect;
        /// <summary>
        /// Horizontal step between level icons: icon i is drawn at levelIconRect.x plus i times
        /// this value.
        /// </summary>
        public float levelIconPaddingX;
        public Rect buyButtonRect;
    };
	
    /// <summary>
    /// One store entry with its price, level and purchase state. The static Instance is itself a
    /// StoreButton, used only as a container whose Buttons list holds the real entries.
    /// </summary>
    class StoreButton : MenuListButton
    {
        public delegate void StoreButtonEventsHandler(StoreButton button);
	    /// <summary>
	    /// Raised from DisplayButton; StoreMenuController.Start subscribes its handlers on each
	    /// button.
	    /// </summary>
	    public event StoreButtonEventsHandler OnBuyButtonClicked, OnStoreItemSelected;
        public static StoreButton Instance;
		
        #region Properties

        public StoreMenuButtonType ButtonType { get; set; }
        public PersonController.PlayerVehicle PlayerVehicle { get; set; }
        public PowerUp.PowerUpType PowerUpType { get; set; }
        /// <summary>
        /// Current price in coins; for power-ups it is replaced by the next upgrade price after
        /// each level.
        /// </summary>
        public int BottlesCount { get; set; }
		/// <summary>
		/// -1 marks items with no upgrade track (vehicles and the location); DisplayButton then
		/// skips the level icons and always shows the description. Power-ups run from 0 to
		/// MaxPowerUpLevel.
		/// </summary>
		public int Level { get; set; }
        public string AchievementId { get; set; }

        public GUISkin OptionsSkin { get; set; }
        public GUISkin InGameSkin { get; set; }
		
		public Font DescriptionFont { get; set; }
		public Texture2D IconBackground { get; set; }
        public Texture2D Icon { get; set; }
        public Texture2D BottleIcon { get; set; }
		public Texture2D LevelIconOn { get; set; }
		public Texture2D LevelIconOff { get; set; }
        #endregion

        /// <summary>
        /// Builds the nine store entries and restores their purchase state from PlayerPrefs. The
        /// literal keys here must equal Id plus the suffix constants that the purchase handlers
        /// write; otherwise saved progress reads as the defaults.
        /// </summary>
        public static void InitButtons()
        {
            Instance = new StoreButton()
            {
                Buttons = new List<MenuListButton>()
				{
					new StoreButton()
				    {
				        // Power-ups default to the first upgrade price and to Level 0 when nothing
				        // has been saved.
				        Id = GoldenStaffButtonId,
						Name = "Magnet",
                        ButtonType = StoreMenuButtonType.PowerUp,
					    PowerUpType = PowerUp.PowerUpType.GoldenStaff,
						PlayerVehicle = PersonController.PlayerVehicle.None,
                        BottlesCount = PlayerPrefs.GetInt("GoldenStaffBottlesCount", PowerUpUpgradePrices[0]),
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("GoldenStaffIsBought")),
				        IsSelected = false,
						Description = "Increase the duration of the Magnet",
						Level = PlayerPrefs.GetInt("GoldenStaffLevel", 0),
				        AchievementId = "com.jurassicdinos.fullyupgrademagnet",
				        Icon = Resources.Load("icon-golden-staff") as Texture2D
				    },
					new StoreButton()
				    {
				        Id = WormHoleButtonId,
						Name = "Airborne Ranger",
                        ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.WormHole,
						PlayerVehicle = PersonController.PlayerVehicle.None,
                        BottlesCount = PlayerPrefs.GetInt("WormHoleBottlesCount", PowerUpUpgradePrices[0]),
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("WormHoleIsBought")),
						IsSelected = false,
						Description = "Increase the duration of Airborne Ranger",
						Level = PlayerPrefs.GetInt("WormHoleLevel", 0),
						AchievementId = "com.jurassicdinos.fullyupgradedoodledoo",
						Icon = Resources.Load("icon-wormhole") as Texture2D
				    },
					new StoreButton()
				    {
				        Id = WineBoosterButtonId,
						Name = "Double Coins",
                        ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.WineBooster,
						PlayerVehicle = PersonController.PlayerVehicle.None,
                        BottlesCount = PlayerPrefs.GetInt("WineBoosterBottlesCount", PowerUpUpgradePrices[0]),
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("WineBoosterIsBought")),
						IsSelected = false,
						Description = "Increase the duration of Double Coins",
						Level = PlayerPrefs.GetInt("WineBoosterLevel", 0),
						AchievementId = "com.jurassicdinos.fullyupgrade2xbigbite",
						Icon = Resources.Load("icon-megabottle") as Texture2D
				    },
					new StoreButton()
				    {
				        Id = TigerClawButtonId,
						Name = "Shield",
                        ButtonType = StoreMenuButtonType.PowerUp,
						PowerUpType = PowerUp.PowerUpType.TigerClaw,
						PlayerVehicle = PersonController.PlayerVehicle.None,
                        BottlesCount = PlayerPrefs.GetInt("TigerClawBottlesCount", PowerUpUpgradePrices[0]),
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("TigerClawIsBought")),
						IsSelected = false,
						Description = "Increase the duration of the Shield",
						Level = PlayerPrefs.GetInt("TigerClawLevel", 0),
						AchievementId = "com.jurassicdinos.fullyupgradeshield",
						Icon = Resources.Load("icon-lion") as Texture2D
				    },
					new StoreButton()
				    {
				        Id = TheFatDragonButtonId,
						Name = "Sarah",
                        ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.TheFatDragon,
                        BottlesCount = 0,
                        IsBought = true,
                        IsSelected = PlayerPrefs.GetInt(PlayerVehicleKey, 0) == (int)PersonController.PlayerVehicle.TheFatDragon,
						Description = "Die once and start again",
						Level = -1,
						AchievementId = null,
						Icon = Resources.Load("icon-dragon") as Texture2D
				    },
					new StoreButton()
				    {
				        Id = HoverBoardButtonId,
						Name = "Lieutenant James",
                        ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
                        PlayerVehicle = PersonController.PlayerVehicle.HoverBoard,
                        BottlesCount = 500,
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("HoverBoardIsBought")),
                        IsSelected = PlayerPrefs.GetInt(PlayerVehicleKey) == (int)PersonController.PlayerVehicle.HoverBoard,
						Description = "2 Lives always when you upgrade\nto Lieutenant",
						Level = -1,
						AchievementId = "com.jurassicdinos.unlockhoverboard",
						Icon = Resources.Load("icon-hoverboard") as Texture2D
				    },
					new StoreButton()
				    {
				        Id = StolenCapeButtonId,
						Name = "Kyle the Super Soldier",
                        ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
                        PlayerVehicle = PersonController.PlayerVehicle.StolenCape,
                        BottlesCount = 1000,
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("StolenCapeIsBought")),
                        IsSelected = PlayerPrefs.GetInt(PlayerVehicleKey) == (int)PersonController.PlayerVehicle.StolenCape,
						Description = "3 Lives always when you upgrade\nto Kyle",
						Level = -1,
						AchievementId = "com.jurassicdinos.unlockstolencape",
						Icon = Resources.Load("icon-stolencape") as Texture2D
				    },
					new StoreButton()
				    {
				        Id = UFOFromPlutoButtonId,
						Name = "T-800 Cyborg",
                        ButtonType = StoreMenuButtonType.Vehicle,
						PowerUpType = PowerUp.PowerUpType.None,
                        PlayerVehicle = PersonController.PlayerVehicle.UFOFromPluto,
                        BottlesCount = 1000,
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("UFOFromPlutoIsBought")),
                        IsSelected = PlayerPrefs.GetInt(PlayerVehicleKey) == (int)PersonController.PlayerVehicle.UFOFromPluto,
						Description = "5 Lives always when you upgrade\nto T-800 Cyborg",
						Level = -1,
						AchievementId = "com.jurassicdinos.unlockufofrompluto",
						Icon = Resources.Load("icon-ufo") as Texture2D
				    },
					new StoreButton()
				    {
				        Id = SurvivalModeButtonId,
						Name = "Survival Mode",
                        ButtonType = StoreMenuButtonType.Location,
						PowerUpType = PowerUp.PowerUpType.None,
						PlayerVehicle = PersonController.PlayerVehicle.None,
                        BottlesCount = 5000,
                        IsBought = Convert.ToBoolean(PlayerPrefs.GetInt("SurvivalModeIsBought")),
						IsSelected = false,
						Description = "No Game Over. No Gems\nThink you can beat this?",
						Level =	-1,
						AchievementId = null,
						Icon = Resources.Load("icon-survival") as Texture2D
				    }
				}
            };

        }

        /// <summary>
        /// Draws one entry offset down by padding and handles its clicks. The empty buy button is
        /// drawn before the background button that covers the same area, and the Buy caption, icons
        /// and texts are drawn over the background afterwards.
        /// </summary>
        public override void DisplayButton(float padding, bool handleTap)
        {
            GUI.skin = MenuSkin;
            // Checked entries use the CheckedInfo layout, and the others use Info.
            var info = (StoreButtonInfo)(IsChecked ? CheckedInfo : Info);

			// Buy button
			var buyButtonStyle = new GUIStyle(OptionsSkin.button) {
				font = ButtonNameFont,
				padding = {top = 2}
			};
			
			// The text is empty here; for unbought items the Buy caption is drawn over the same
			// rect further down.
			if (AudioController.ButtonSound(Tools.ScaledRect(
				info.buyButtonRect.x,
				info.buyButtonRect.y + padding,
				info.buyButtonRect.width,
				info.buyButtonRect.height,
				false,
				false),
				"",
				buyButtonStyle))
			{
				Debug.Log("Buy button '" + Name + "' clicked");
				// The null check covers a button that has no subscriber.
				if (OnBuyButtonClicked != null)
				{
					OnBuyButtonClicked(this);
				}
			}
			
            // Background
            var backgroundStyle = new GUIStyle()
			{
                normal = new GUIStyleState()
				{
                    background = ButtonBackground
				}
			};
            if (AudioController.ButtonSound(Tools.ScaledRect(
                info.backgroundRect.x,
                info.backgroundRect.y + padding, 
                info.backgroundRect.width, 
                info.backgroundRect.height,
                true, 
                false), 
				"", 
				backgroundStyle))
			{
				// Without handleTap the background is still drawn, but a click neither checks the
				// item nor selects it.
				if (handleTap)
				{
					// Clears the check on every entry before checking this one.
					Instance.UncheckAll();
					SetChecked(this);
					
	                if (IsBought && OnStoreItemSelected != null)
	                {
						OnStoreItemSelected(this);
	                }
				}
            }

            // Buy label
            if (!IsBought)
            {
				// Draws the Buy caption with the same rect and style as the buy button above; the
				// click result of this second call is ignored.
				AudioController.ButtonSound(Tools.ScaledRect(
	                    info.buyButtonRect.x,
	                    info.buyButtonRect.y + padding,
	                    info.buyButtonRect.width,
	                    info.buyButtonRect.height,
	                    false,
	                    false), 
					"Buy", 
					buyButtonStyle);
			}

            // Icon
			if (Icon != null)
			{
				var iconStyle = new GUIStyle() { normal = new GUIStyleState() { background = Icon } };
	            AudioController.ButtonSound(Tools.ScaledRect(
	                    info.iconRect.x,
	                    info.iconRect.y + padding,
	                    info.iconRect.width,
	                    info.iconRect.height,
	                    false,
	                    false), 
					"", 
					iconStyle);
			}

			// Name
			var nameLabelStyle = new GUIStyle()
            {
                font = ButtonNameFont,
                alignment = TextAnchor.MiddleLeft,
				normal = new GUIStyleState() { textColor = new Color(0.858824f, 0.552941f, 0.000000f) }
            };
			
			GUI.Label(
                Tools.ScaledRect(
				    info.nameRect.x,
				    info.nameRect.y + padding,
				    info.nameRect.width,
				    info.nameRect.height,
                    false,
                    false),
                Name, nameLabelStyle);
            
            // Bottles
			var bottlesLabelStyle = new GUIStyle()
			{
                font = InGameSkin.font,
                alignment = TextAnchor.MiddleRight,
				normal =  new GUIStyleState() { textColor = new Color(0.858824f, 0.552941f, 0.000000f) }
			};

            // Example: an unbought item costing 5000 shows 5,000 in a comma culture; a bought one
            // shows Active if it is selected and Bought otherwise.
            string bottlesCountText;
            if (!IsBought)
            {
                bottlesCountText = string.Format("{0:N0}", BottlesCount);
            }
            else
            {
                if (IsSelected)
                {
                    bottlesCountText = "Active";
                }
                else
                {
                    bottlesCountText = "Bought";
                }
            }
			GUI.Label(
	                Tools.ScaledRect(
					    info.bottlesRect.x,
					    info.bottlesRect.y + padding,
					    info.bottlesRect.width,
					    info.bottlesRect.height,
	                    false,
	                    false),
					bottlesCountText,
					bottlesLabelStyle);
            
			// The coin icon appears only next to a price.
			if (!IsBought)
			{
				GUIStyle bottleIconStyle = new GUIStyle() { normal = new GUIStyleState() { background = BottleIcon } };

				AudioController.ButtonSound(Tools.ScaledRect(
		                info.bottleIconRect.x,
		                info.bottleIconRect.y + padding,
		                info.bottleIconRect.width,
		                info.bottleIconRect.height,
		                false,
		                false), 
						"", 
						bottleIconStyle);
			}

            // Levels
            if (Level > -1)
            {
				// Draws MaxPowerUpLevel icons and lights those whose index is below Level: at
				// Level 3, icons 0, 1 and 2 are on, and icons 3 and 4 are off.
				for (var i = 0; i != MaxPowerUpLevel; i++)
				{
					GUIStyle levelIcon = new GUIStyle() { normal = new GUIStyleState() { background = i <= Level - 1 ? LevelIconOn : LevelIconOff } };
					
					AudioController.ButtonSound(Tools.ScaledRect(
						info.levelIconRect.x + (i * info.levelIconPaddingX),
							info.levelIconRect.y + padding,
							info.levelIconRect.width,
							info.levelIconRect.height,
							false,
							false), 
						"", 
						levelIcon);
				}
			}
			
			// Description
            if (Level == -1 || IsChecked)
            {
                // The description always shows for items without levels, and for power-ups only
                // while they are checked.
                var descriptionStyle = new GUIStyle()
                {
                    font = DescriptionFont,
                    alignment = TextAnchor.MiddleLeft,
                    normal = new GUIStyleState() { textColor = new Color(0, 0, 0) }
                };

                //we need to change position of description for characters and vehicles that have only a few description lines to other place
                Rect deltaDescriptionRect = (Level == -1? ((StoreButtonInfo)Info).descriptionRect : info.descriptionRect);

				// Power-ups reach this point only when checked, so they use the checked layout's
				// rect; Level -1 items always take the unchecked Info rect, so their text stays in
				// the same place whether or not they are checked.
				GUI.Label(Tools.ScaledRect(
						deltaDescriptionRect.x,
						deltaDescriptionRect.y + padding,
						deltaDescriptionRect.width,
						deltaDescriptionRect.height,
						false,
						false
						),
					Description,
					descriptionStyle);
			}
        }
    }
    #endregion
}
