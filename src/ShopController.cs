/*
 * Runs an in-game shop popup with coin, gem and boost tabs. Awake copies sale discounts and pack
 * quantities from four rows of the SQLite Shop table into GameSetting statics. OnEnable lays out
 * the background and starts the open animation, which selects the tab held in tabIAPHandle once it
 * finishes; ShowShop should set that tab before or while the shop is enabled. Close plays the hide
 * animation and then reopens whichever follow-up popup the GameSetting flags asked for. Reward-ad
 * callbacks add currency first and then show a reward popup whose OK button brings the displayed
 * counters up to date. Every tween uses independent update, so it also runs while Time.timeScale
 * is zero.
 */
using System;
using DG.Tweening;
using GameSupport;
using I2.Loc;
using Mono.Data.Sqlite;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour
{
	/// <summary>
	/// Shared by all four Load methods; each one replaces both fields with a new command and
	/// reader.
	/// </summary>
	public SqliteCommand _cmd;

	public SqliteDataReader _reader;

	[SerializeField]
	public Transform _topbar;

	[SerializeField]
	public Transform imgBG;

	[SerializeField]
	public Transform imgCoin;

	[SerializeField]
	public Transform imgGem;

	public Image imgBlack;

	public Text txtCoins;

	public Text txtGems;

	public GameObject tabCoin;

	public GameObject tabGem;

	public GameObject tabBoost;

	public Button btnCoin;

	public Button btnGem;

	public Button btnBoost;

	[SerializeField]
	private Text txtNumCoinIAP;

	[SerializeField]
	private Text txtNumGemIAP;

	[SerializeField]
	private GameObject PopupRewardIAP;

	[SerializeField]
	private GameObject groupCoin;

	[SerializeField]
	private GameObject groupGem;

	[SerializeField]
	private GameObject groupReward;

	[SerializeField]
	private GameObject btnOK;

	[SerializeField]
	private SkeletonGraphic box;

	public Sprite spriteSelectBtn;

	public Sprite spriteDeselectBtn;

	public Sprite spriteGem;

	public Sprite spriteCoin;

	public IAPGems iapGems;

	public IAPCoins iapCoins;

	public static bool isOffer;

	/// <summary>
	/// Deadline read from or written to the COUNT_DOWN_TIMER key in Start.
	/// </summary>
	private DateTime timeCount;

	private TimeSpan timeSpan;

	/// <summary>
	/// Tab to open when the open animation completes; also updated on each tab switch.
	/// </summary>
	private TAB_IAP tabIAPHandle;

	public bool isShowShopDone;

	public static bool showAdsStarterPack;

	[HideInInspector]
	public bool isUpgrade;

	public bool isBuyHeart;

	/// <summary>
	/// Set in OnEnable and cleared in OnDisable, so it is null whenever the shop object is
	/// inactive.
	/// </summary>
	public static ShopController Instance { get; set; }

	/// <summary>
	/// The four loads run one after another, and each opens and closes its own connection.
	/// </summary>
	private void Awake()
	{
		LoadGemSalesPercent();
		LoadGemSalesQuantity();
		LoadCoinSalesPercent();
		LoadCoinSalesQuantity();
	}

	private void Start()
	{
		if (PlayerPrefs.HasKey("COUNT_DOWN_TIMER"))
		{
			// If the stored text fails to parse, TryParse leaves timeCount at default(DateTime).
			DateTime.TryParse(PlayerPrefs.GetString("COUNT_DOWN_TIMER"), out timeCount);
		}
		else
		{
			// On first run the deadline is set 75 hours from now and stored as text for later
			// runs.
			timeCount = DateTime.Now.AddHours(75.0);
			UserDataUtils.SetString("COUNT_DOWN_TIMER", timeCount.ToString());
		}
		// Listeners are added here rather than in OnEnable, which can run many times, so each
		// button gets exactly one handler.
		OnSettingButtons();
	}

	public void OnEnable()
	{
		// On iPad layouts, if neither a gameplay handle nor a map handle exists, imgBG keeps its
		// current scale and position.
		if (GameSetting.isSceneIPAD)
		{
			if (UIGamePlayHandle.Instance)
			{
				imgBG.localScale = new Vector3(0.9f, 0.9f, 0.85f);
				imgBG.localPosition = new Vector3(40f, -78f, 0f);
			}
			else if (UIMapHandle.Instance)
			{
				imgBG.localScale = new Vector3(0.85f, 0.85f, 0.85f);
				imgBG.localPosition = new Vector3(40f, -70f, 0f);
			}
		}
		else
		{
			imgBG.localScale = new Vector3(0.95f, 0.95f, 0.95f);
			imgBG.localPosition = new Vector3(40f, -70f, 0f);
		}
		ShowShopPopup();
		Instance = this;
		txtCoins.text = GameConstan.GetCoin().ToString();
		txtGems.text = GameConstan.GetGem().ToString();
	}

	private void OnDisable()
	{
		Instance = null;
	}

	private void OnHideSales()
	{
		iapGems.OnDisableTextMore();
		iapGems.OnSetData();
		iapCoins.OnSetData();
		iapCoins.OnDisableTextMore();
	}

	private void OnShowSales()
	{
		iapGems.OnSetDataSales();
		iapGems.OnSetActiveTextMore();
		iapCoins.OnSetDataSales();
		iapCoins.OnSetActiveTextMore();
	}

	/// <summary>
	/// Reads row ID 3, columns 1 to 6, as the discounts for coin packs 1 to 6. If several rows
	/// match, the last one wins; if none match, the GameSetting values stay unchanged.
	/// </summary>
	private void LoadCoinSalesPercent()
	{
		ConnectDB.Connect();
		string commandText = "select * from Shop where ID='3'";
		_cmd = new SqliteCommand(commandText, ConnectDB._conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.CoinsPack1SalesOff = _reader.GetInt32(1);
			GameSetting.CoinsPack2SalesOff = _reader.GetInt32(2);
			GameSetting.CoinsPack3SalesOff = _reader.GetInt32(3);
			GameSetting.CoinsPack4SalesOff = _reader.GetInt32(4);
			GameSetting.CoinsPack5SalesOff = _reader.GetInt32(5);
			GameSetting.CoinsPack6SalesOff = _reader.GetInt32(6);
		}
		// The reader is closed before the connection it reads from.
		_reader.Close();
		ConnectDB._conn.Close();
	}

	/// <summary>
	/// Reads row ID 5, columns 1 to 10, into coin pack sale quantities 1 to 10, following the same
	/// last-row-wins rule.
	/// </summary>
	private void LoadCoinSalesQuantity()
	{
		ConnectDB.Connect();
		string commandText = "select * from Shop where ID='5'";
		_cmd = new SqliteCommand(commandText, ConnectDB._conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.CoinsPack1Sales = _reader.GetInt32(1);
			GameSetting.CoinsPack2Sales = _reader.GetInt32(2);
			GameSetting.CoinsPack3Sales = _reader.GetInt32(3);
			GameSetting.CoinsPack4Sales = _reader.GetInt32(4);
			GameSetting.CoinsPack5Sales = _reader.GetInt32(5);
			GameSetting.CoinsPack6Sales = _reader.GetInt32(6);
			GameSetting.CoinsPack7Sales = _reader.GetInt32(7);
			GameSetting.CoinsPack8Sales = _reader.GetInt32(8);
			GameSetting.CoinsPack9Sales = _reader.GetInt32(9);
			GameSetting.CoinsPack10Sales = _reader.GetInt32(10);
		}
		_reader.Close();
		ConnectDB._conn.Close();
	}

	/// <summary>
	/// Reads row ID 4, columns 1 to 6, into the discounts for gem packs 1 to 6.
	/// </summary>
	private void LoadGemSalesPercent()
	{
		ConnectDB.Connect();
		string commandText = "select * from Shop where ID='4'";
		_cmd = new SqliteCommand(commandText, ConnectDB._conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.GemsPack1SalesOff = _reader.GetInt32(1);
			GameSetting.GemsPack2SalesOff = _reader.GetInt32(2);
			GameSetting.GemsPack3SalesOff = _reader.GetInt32(3);
			GameSetting.GemsPack4SalesOff = _reader.GetInt32(4);
			GameSetting.GemsPack5SalesOff = _reader.GetInt32(5);
			GameSetting.GemsPack6SalesOff = _reader.GetInt32(6);
		}
		_reader.Close();
		ConnectDB._conn.Close();
	}

	/// <summary>
	/// Reads row ID 6, columns 1 to 10, into gem pack sale quantities 1 to 10.
	/// </summary>
	private void LoadGemSalesQuantity()
	{
		ConnectDB.Connect();
		string commandText = "select * from Shop where ID='6'";
		_cmd = new SqliteCommand(commandText, ConnectDB._conn);
		_reader = _cmd.ExecuteReader();
		while (_reader.Read())
		{
			GameSetting.GemsPack1Sales = _reader.GetInt32(1);
			GameSetting.GemsPack2Sales = _reader.GetInt32(2);
			GameSetting.GemsPack3Sales = _reader.GetInt32(3);
			GameSetting.GemsPack4Sales = _reader.GetInt32(4);
			GameSetting.GemsPack5Sales = _reader.GetInt32(5);
			GameSetting.GemsPack6Sales = _reader.GetInt32(6);
			GameSetting.GemsPack7Sales = _reader.GetInt32(7);
			GameSetting.GemsPack8Sales = _reader.GetInt32(8);
			GameSetting.GemsPack9Sales = _reader.GetInt32(9);
			GameSetting.GemsPack10Sales = _reader.GetInt32(10);
		}
		_reader.Close();
		ConnectDB._conn.Close();
	}

	private void ContentInternet()
	{
		GameSetting.showNoInternetPopup();
	}

	public void WatchVideo()
	{
		AudioManage.instance.PlayButtonClick();
		// With internet the map handle is checked before the gameplay handle; without it the order
		// is reversed. If neither exists, only the click sound plays.
		if (SkeletonIRVExample.HasInternet())
		{
			if (UIMapHandle.Instance)
			{
				UIMapHandle.Instance.warningAds.gameObject.SetActive(true);
			}
			else if (UIGamePlayHandle.Instance)
			{
				UIGamePlayHandle.Instance.warningAds.gameObject.SetActive(true);
			}
		}
		else if (UIGamePlayHandle.Instance)
		{
			UIGamePlayHandle.Instance.OnInitNoInternet();
		}
		else if (UIMapHandle.Instance)
		{
			UIMapHandle.Instance.OnInitUINoInternet();
		}
	}

	public void Close()
	{
		AudioManage.instance.PlayButtonClick();
		// The hide animation starts here and runs alongside the follow-up popups opened below.
		HideShop();
		// Values 1 to 3 pick which boost to describe. Any other non-zero value opens the info
		// popup without calling ShowInfoBoost. The flag is then reset to 0.
		if (GameSetting.isShowPopupBoost != 0)
		{
			BoostGameplay.Instance.popupInfoBoost.SetActive(true);
			BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
			if (GameSetting.isShowPopupBoost == 1)
			{
				BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(1, LocalizationManager.GetTranslation("Boost1"), GameSetting.PriceSpeed.ToString(), LocalizationManager.GetTranslation("Boost7"));
			}
			else if (GameSetting.isShowPopupBoost == 2)
			{
				BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(2, LocalizationManager.GetTranslation("Boost10"), GameSetting.PricePartience.ToString(), LocalizationManager.GetTranslation("Tus27"));
			}
			else if (GameSetting.isShowPopupBoost == 3)
			{
				BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(3, LocalizationManager.GetTranslation("Boost11"), GameSetting.PriceFastcook.ToString(), LocalizationManager.GetTranslation("Tus28"));
			}
			GameSetting.isShowPopupBoost = 0;
		}
		// Only the first set flag in this chain is handled. For example, if isNeedCus and
		// isNeedTimer are both true, only the customer popup opens and isNeedTimer stays set for
		// the next Close.
		if (GameSetting.isNeedCus)
		{
			GameSetting.isNeedCus = false;
			if (UIGamePlayHandle.Instance)
			{
				UIGamePlayHandle.Instance.needBuyCus.gameObject.SetActive(true);
				UIGamePlayHandle.Instance.needBuyCus.ShowNeedCus(UIGamePlayHandle.Instance.needBuyCus.type);
			}
		}
		else if (GameSetting.isNeedTimer)
		{
			GameSetting.isNeedTimer = false;
			if (UIGamePlayHandle.Instance)
			{
				UIGamePlayHandle.Instance.needBuyTimes.gameObject.SetActive(true);
				UIGamePlayHandle.Instance.needBuyTimes.ShowNeedTime(UIGamePlayHandle.Instance.needBuyTimes.type);
			}
		}
		else if (GameSetting.isNeedBoostChance)
		{
			GameSetting.isNeedBoostChance = false;
			if (UIGamePlayHandle.Instance)
			{
				UIGamePlayHandle.Instance.OnUpdateChancePopup();
			}
		}
		else if (isUpgrade)
		{
			if (UIMapHandle.Instance)
			{
				UIMapHandle.Instance.OnShowUpgrade();
			}
			else if (UIGamePlayHandle.Instance)
			{
				UIGamePlayHandle.Instance.OnShowUpgrade();
			}
			// Cleared even when neither UI handle exists.
			isUpgrade = false;
		}
		// Checked apart from the chain above, so the lose screen can open alongside one of those
		// popups.
		if (isBuyHeart)
		{
			if (UIGamePlayHandle.Instance)
			{
				UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(value: true);
				UIGamePlayHandle.Instance.gameLost.ShowGamelose();
			}
			isBuyHeart = false;
		}
		if (GameSetting.isBuyBosster)
		{
			MapController.instance.levelScreen.SetActive(value: true);
			MapController.instance.levelScreen.GetComponent<LevelScreen>().Show();
			GameSetting.isBuyBosster = false;
		}
		// Offers the starter pack first; the special offer is shown only once the BuyStaterPack
		// key exists. Invoke waits 0.5 seconds in scaled time.
		if (GameSupportUI.OnGetNetworkStatus() && UIMapHandle.Instance && GameSetting.clickBuyShop)
		{
			GameSetting.clickBuyShop = false;
			if (!PlayerPrefs.HasKey("BuyStaterPack"))
			{
				GameSetting.isAdsStaterPack = true;
				Invoke("ShowSP", 0.5f);
			}
			else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
			{
				Invoke("ShowSO", 0.5f);
			}
		}
	}

	public void HideShop()
	{
		AudioManage.instance.PlaySoundSlide();
		imgBlack.gameObject.SetActive(value: false);
		_topbar.DOLocalMoveY(450f, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
		// After the scale-down, the tabs are hidden and the object is deactivated. That triggers
		// OnDisable, which clears Instance.
		imgBG.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
		{
			// The map top bar comes back only when the map is open and none of the four upgrade
			// screens has an instance.
			if (UIMapHandle.Instance != null && UIUpgradeHandle.Instance == null && UIUpgradeBBQ.Instance == null && UIUpgradeSeafood.Instance == null && UIUpgradeSteakHouse.Instance == null)
			{
				TopBarMap.Instance.ShowTopBar();
			}
			tabCoin.SetActive(value: false);
			tabGem.SetActive(value: false);
			tabBoost.SetActive(value: false);
			base.gameObject.SetActive(value: false);
		});
	}

	public void ShowSP()
	{
		UIMapHandle.Instance.OnShowStarterPack();
	}

	public void ShowSO()
	{
		UIMapHandle.Instance.OnShowSpecialOffer();
	}

	/// <summary>
	/// Only stores the tab and shows the dimmer. The tab is applied when the open animation in
	/// ShowShopPopup completes.
	/// </summary>
	public void ShowShop(TAB_IAP tabIAP)
	{
		imgBlack.gameObject.SetActive(value: true);
		tabIAPHandle = tabIAP;
	}

	private void OnSettingButtons()
	{
		btnCoin.onClick.AddListener(OnClickBtnCoin);
		btnGem.onClick.AddListener(OnClickBtnGem);
		btnBoost.onClick.AddListener(OnClickBtnBoost);
	}

	private void OnShowShop(TAB_IAP tabIAP = TAB_IAP.COIN)
	{
		switch (tabIAP)
		{
		case TAB_IAP.COIN:
			OnClickBtnCoin();
			break;
		case TAB_IAP.GEM:
			OnClickBtnGem();
			break;
		case TAB_IAP.BOOST:
			OnClickBtnBoost();
			break;
		}
	}

	/// <summary>
	/// Unlike the coin and gem tabs, this one plays no sound and needs no network check.
	/// </summary>
	private void OnClickBtnBoost()
	{
		tabBoost.SetActive(value: true);
		tabCoin.SetActive(value: false);
		tabGem.SetActive(value: false);
		btnGem.image.sprite = spriteDeselectBtn;
		btnCoin.image.sprite = spriteDeselectBtn;
		btnBoost.image.sprite = spriteSelectBtn;
		btnGem.image.SetNativeSize();
		btnBoost.image.SetNativeSize();
		btnCoin.image.SetNativeSize();
		// The selected button sits 10 units further right than the others. Here boost goes to x
		// -546 while gem and coin stay at -556.
		btnGem.transform.localPosition = new Vector3(-556f, -70f, 0f);
		btnBoost.transform.localPosition = new Vector3(-546f, -296f, 0f);
		btnCoin.transform.localPosition = new Vector3(-556f, -180f, 0f);
		// Disabling the selected Button stops it from reacting to further clicks until another tab
		// is chosen.
		btnBoost.enabled = false;
		btnGem.enabled = true;
		btnCoin.enabled = true;
		tabIAPHandle = TAB_IAP.BOOST;
	}

	private void OnClickBtnGem()
	{
		AudioManage.instance.PlayIapSound();
		// Offline, the no-internet popup shows and the current tab and tabIAPHandle are left as
		// they were.
		if (!GameSupportUI.OnGetNetworkStatus())
		{
			GameSetting.showNoInternetPopup();
			return;
		}
		tabGem.SetActive(value: true);
		tabCoin.SetActive(value: false);
		tabBoost.SetActive(value: false);
		btnBoost.image.sprite = spriteDeselectBtn;
		btnCoin.image.sprite = spriteDeselectBtn;
		btnGem.image.sprite = spriteSelectBtn;
		btnGem.image.SetNativeSize();
		btnBoost.image.SetNativeSize();
		btnCoin.image.SetNativeSize();
		btnGem.transform.localPosition = new Vector3(-546f, -76f, 0f);
		btnBoost.transform.localPosition = new Vector3(-556f, -290f, 0f);
		btnCoin.transform.localPosition = new Vector3(-556f, -180f, 0f);
		btnGem.enabled = false;
		btnBoost.enabled = true;
		btnCoin.enabled = true;
		tabIAPHandle = TAB_IAP.GEM;
	}

	/// <summary>
	/// Mirrors OnClickBtnGem with the coin tab selected and its button moved to (-546, -186).
	/// </summary>
	private void OnClickBtnCoin()
	{
		AudioManage.instance.PlayIapSound();
		if (!GameSupportUI.OnGetNetworkStatus())
		{
			GameSetting.showNoInternetPopup();
			return;
		}
		tabCoin.SetActive(value: true);
		tabGem.SetActive(value: false);
		tabBoost.SetActive(value: false);
		btnGem.image.sprite = spriteDeselectBtn;
		btnBoost.image.sprite = spriteDeselectBtn;
		btnCoin.image.sprite = spriteSelectBtn;
		btnGem.image.SetNativeSize();
		btnBoost.image.SetNativeSize();
		btnCoin.image.SetNativeSize();
		btnGem.transform.localPosition = new Vector3(-556f, -70f, 0f);
		btnBoost.transform.localPosition = new Vector3(-556f, -290f, 0f);
		btnCoin.transform.localPosition = new Vector3(-546f, -186f, 0f);
		btnBoost.enabled = true;
		btnGem.enabled = true;
		btnCoin.enabled = false;
		tabIAPHandle = TAB_IAP.COIN;
	}

	/// <summary>
	/// Animates the shop's labels from their displayed numbers to the stored totals. Because
	/// int.Parse reads the label text, each label must hold a plain integer.
	/// </summary>
	public void UpdateCoinGemShop(bool playEffectCount = false)
	{
		int gemText = int.Parse(txtGems.text);
		int coinText = int.Parse(txtCoins.text);
		if (gemText != GameConstan.GetGem())
		{
			if (playEffectCount)
			{
				// Counts the captured local over one second and writes it back to the label each
				// frame. For example, a label showing 100 with 150 stored climbs to 150.
				DOTween.To(() => gemText, delegate(int x)
				{
					gemText = x;
				}, GameConstan.GetGem(), 1f).SetUpdate(isIndependentUpdate: true).OnUpdate(delegate
				{
					txtGems.text = gemText.ToString();
				});
				// The sound plays once for each currency that changed, so it can play twice.
				AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
			}
			else
			{
				txtGems.text = GameConstan.GetGem().ToString();
			}
		}
		if (coinText != GameConstan.GetCoin())
		{
			if (playEffectCount)
			{
				DOTween.To(() => coinText, delegate(int x)
				{
					coinText = x;
				}, GameConstan.GetCoin(), 1f).SetUpdate(isIndependentUpdate: true).OnUpdate(delegate
				{
					txtCoins.text = coinText.ToString();
				});
				AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
			}
			else
			{
				txtCoins.text = GameConstan.GetCoin().ToString();
			}
		}
		// The map top bar is refreshed whether or not either value changed.
		if (TopBarMap.Instance)
		{
			TopBarMap.Instance.UpdateCoinsGemEffect();
		}
	}

	private string path = "";

	private Vector2 startPosYIcon = new Vector2(0f, 17f);

	private Vector2 endPosYIcon = new Vector2(0f, 32f);

	private Vector2 startPosYButton = new Vector2(0f, 17f);

	private Vector2 endPosYButton = new Vector2(0f, 32f);

	private Vector2 startPosTextFree = new Vector2(19f, 0f);

	/// <summary>
	/// Runs three 0.2-second steps: a move up to y 69, a scale to 1.3 and a scale back to 1. The OK
	/// button appears after about 0.6 seconds, so the popup cannot be closed mid-animation.
	/// </summary>
	private void OnPlayEffect()
	{
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
		groupReward.transform.DOLocalMoveY(69f, 0.2f).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
		{
			groupReward.transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.2f).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
			{
				groupReward.transform.DOScale(Vector3.one, 0.2f).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
				{
					btnOK.SetActive(value: true);
				});
			});
		});
	}

	/// <summary>
	/// Currency was added without a refresh when the ad finished, so this call is where the shop
	/// counters animate up to the new totals.
	/// </summary>
	public void CloseRewardIAP()
	{
		AudioManage.instance.PlayButtonClick();
		AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
		btnOK.SetActive(value: false);
		UpdateCoinGemShop(playEffectCount: true);
		if (BoostShopController.Instance)
		{
			BoostShopController.Instance.UpdateCoinGemShop(playEffectCount: true);
		}
		// Resets the box skeleton and the coin and gem groups, then moves groupReward straight
		// back to y -65 with a zero-length tween, ready for the next reward.
		box.Initialize(overwrite: true);
		groupCoin.SetActive(value: false);
		groupGem.SetActive(value: false);
		groupReward.transform.DOLocalMoveY(-65f, 0f).SetUpdate(isIndependentUpdate: true);
		PopupRewardIAP.SetActive(value: false);
		// Records a timestamp only when the watch count exactly equals the maximum and none is
		// stored yet. A count above the maximum records nothing.
		if (GameSetting.WatchAdsShop == GameSetting.MaxWatchShop && !PlayerPrefs.HasKey("WatchAdsShop"))
		{
			UserDataUtils.SetString("WatchAdsShop", DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// The 2.5-second scale to one also acts as the wait before the reward amounts appear.
	/// </summary>
	private void OnShowRewardAd(int coin, int gem)
	{
		PopupRewardIAP.SetActive(value: true);
		PopupRewardIAP.transform.DOScale(Vector3.one, 2.5f).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
		{
			ShowStepRewardAd(coin, gem);
		});
	}

	private void ShowStepRewardAd(int coin, int gem)
	{
		// Only positive amounts are shown; for example, coin 50 and gem 0 shows just the coin
		// group with "+50".
		if (coin > 0)
		{
			groupCoin.SetActive(value: true);
			txtNumCoinIAP.text = "+" + coin;
		}
		if (gem > 0)
		{
			groupGem.SetActive(value: true);
			txtNumGemIAP.text = "+" + gem;
		}
		OnPlayEffect();
	}

	/// <summary>
	/// Coins are credited at once. The popup opens after a 0.5-second unscaled delay, and the
	/// amounts appear about 2.5 seconds after that.
	/// </summary>
	public void OnCheckRewardAdCoins()
	{
		GameConstan.AddCoin(GameSetting.CoinsWatchShop, refresh: false);
		DOVirtual.DelayedCall(0.5f, delegate
		{
			OnShowRewardAd(GameSetting.CoinsWatchShop, 0);
		}, ignoreTimeScale: true);
		GameSetting.isPlusCoins = false;
		GameSetting.OnLogEvent("Ads_Coins_Shop", 1);
		// The incremented watch count is saved right away, and CloseRewardIAP later compares it
		// with MaxWatchShop.
		GameSetting.WatchAdsShop++;
		UserDataUtils.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
	}

	/// <summary>
	/// Same flow as the coin reward, applied to gems.
	/// </summary>
	public void OnCheckRewardAdGems()
	{
		GameConstan.AddGem(GameSetting.GemsWatchShop, refresh: false);
		DOVirtual.DelayedCall(0.5f, delegate
		{
			OnShowRewardAd(0, GameSetting.GemsWatchShop);
		}, ignoreTimeScale: true);
		GameSetting.isPlusGems = false;
		GameSetting.OnLogEvent("Ads_Gems_Shop", 1);
		GameSetting.WatchAdsShop++;
		UserDataUtils.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
	}

	public void ShowShopPopup()
	{
		if (UIMapHandle.Instance != null)
		{
			TopBarMap.Instance.HideTopBar();
		}
		// Starts from scale zero at (0, 30) with the dimmer fully transparent; it then scales up
		// with an OutBack ease and the dimmer fades in.
		base.transform.localPosition = new Vector3(0f, 30f, 0f);
		base.transform.localScale = Vector3.zero;
		imgBlack.gameObject.SetActive(value: true);
		GameSupportUI.OnSetAlphaImage(imgBlack, 0);
		base.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true)
			.OnComplete(delegate
			{
				// The top bar drops to y 300 in iPad gameplay and to 275 otherwise. On iPad with
				// neither handle present it does not move.
				if (GameSetting.isSceneIPAD)
				{
					if (UIGamePlayHandle.Instance)
					{
						_topbar.DOLocalMoveY(300f, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
					}
					else if (UIMapHandle.Instance)
					{
						_topbar.DOLocalMoveY(275f, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
					}
				}
				else
				{
					_topbar.DOLocalMoveY(275f, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
				}
				imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(isIndependentUpdate: true);
				isShowShopDone = true;
				// Picks the stored tab. A coin or gem tab chosen while offline leaves every tab
				// hidden and shows the no-internet popup.
				OnShowShop(tabIAPHandle);
				// Ad loading starts only when there is internet, IAP loading is not yet done and
				// the boost tab is not the one shown.
				if (SkeletonIRVExample.HasInternet() && !GameSetting.isLoadIAPDone && tabIAPHandle != TAB_IAP.BOOST)
				{
					GameSetting.InitLoadAds(30f);
				}
			});
	}
}
