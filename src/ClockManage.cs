/*
 * Runs one cooking or drink-filling timer together with the station visuals tied to it. OnEnable
 * resets the flags and the clock, then picks TimeCook, TimeBurnt and the product sprites from
 * TypeFoodClock and the static GameSetting upgrade values. Update then advances time through three
 * phases: it fills ImgClockFull over TimeCook, then holds a done window of TimeBurnt in which the
 * product is ready and the fill restarts, then reaches a burnt phase that ends in OnCooked.
 * LstCoffee and FriedFood share indexes, with 0 marking an empty slot that the done step fills.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Random = UnityEngine.Random;


public class ClockManage : MonoBehaviour {
	public ClockEffect _clockEffect;

	/// <summary>
	/// Seconds of the cooking phase. OnEnable overwrites it per type, halves it under
	/// GameSetting.isNoTimer, and replaces it with GameSetting.TimeBoostCook while the fast-cook
	/// boost is on.
	/// </summary>
	public float TimeCook = 10;
	/// <summary>
	/// Length of the done window between TimeCook and burning. OnEnable doesn't set it for the
	/// drink, soup and fryer types, so they keep whatever value the field already holds.
	/// </summary>
	public float TimeBurnt = 8;

	public GameObject Fire;
	public Image ImgProduct;
	/// <summary>
	/// Per-slot objects whose indexes match LstCoffee. Only indexes below the current upgrade count
	/// are drawn as slots, and the loops that run from the upgrade count to the end hide the rest.
	/// </summary>
	public GameObject[] FriedFood;
	public GameObject[] Soup_Obj;
	public GameObject[] ObjEffect;
	/// <summary>
	/// Slot state per FriedFood index: 0 means empty and gets filled when the clock finishes, and
	/// any other value is treated as full. It needs at least as many entries as the upgrade count
	/// the loops use, or indexing throws.
	/// </summary>
	public List<int> LstCoffee = new List<int>();
	[SerializeField]
	private Image ImgClockFull;
	[SerializeField]
	private Image ImgClockEmpty;
	[SerializeField]
	private Image ImgClock;
	/// <summary>
	/// Seconds elapsed since the clock was enabled. Update compares it with TimeCook and with
	/// TimeCook + TimeBurnt to choose the phase.
	/// </summary>
	public float time;
	/// <summary>
	/// Set when the done step runs, so that step happens once per cook. GetFood and OnCooked clear
	/// it.
	/// </summary>
	public bool isComplete;
	public ClockType TypeFoodClock;
	/// <summary>
	/// Set only by OnCooked after the item burns through, and cleared by GetFood.
	/// </summary>
	public bool isDone;
	public bool isNull;
	public bool isOpenClock;
	/// <summary>
	/// Latch that lets the near-burn warning sprite and effect start once per cycle. OnDisable
	/// resets it.
	/// </summary>
	private bool OpenEffectBurn;

	public GameObject cookSmoke;public GameObject burnSmoke;
	[SerializeField]
	private ItemSpine _itemBeer;

	/// <summary>
	/// Marks that the item reached the burnt phase. For burger and hotdog it is cleared again while
	/// the burn tutorial hasn't been seen.
	/// </summary>
	public bool Burn;
	/// <summary>
	/// Runs each time the clock object is activated, so re-enabling the object is what starts a new
	/// cook from time 0 with an empty fill.
	/// </summary>
	void OnEnable(){
		isOpenClock = true;
		if (Fire != null) {
			Fire.SetActive (false);
		}
		isComplete = false;
		time = 0;
		isNull = true;
		switch(TypeFoodClock){
		case ClockType.BURGER:
			_clockEffect.OnPlayEffect1 ();
			ImgProduct.gameObject.SetActive(true);
			TimeCook=Common.TimeCookBurger;
			TimeBurnt = Common.TimeBurntBurger;
			ImgProduct.sprite = ManageSprite.LstSprBurger[0];
			cookSmoke.SetActive(true);StateBurnsmoke();

			break;
		case ClockType.HOTDOG:
			_clockEffect.OnPlayEffect1 ();
			ImgProduct.gameObject.SetActive(true);
            TimeBurnt = TimeCook = Common.TimeCookHotdog;
            TimeBurnt = Common.TimeBurntHotdog;
			ImgProduct.sprite = ManageSprite.LstSprHotdog[0];
			cookSmoke.SetActive(true);StateBurnsmoke();

			break;
		case ClockType.SODA:
			if(ImgProduct != null){
				ImgProduct.gameObject.SetActive (true);
			}
			// On level 2, before the Tutorial2 key exists, the drink finishes after half a second.
			if (GameSetting.Num_Levels == 2 && !PlayerPrefs.HasKey("Tutorial2")) {
				TimeCook = 0.5f;
			} else {
				TimeCook = Common.TimeCookCoffee;
			}
			if (GameSetting.IDRestaurant == 1) {
				// Sets the beer item's position for coffee machine upgrades 2 and 3. For any other
				// upgrade level the item stays where it is.
				if (_itemBeer != null) switch (GameSetting.Machine_Coffee_Up) {
				case 2:
					_itemBeer.transform.localPosition = new Vector3 (-15f, -46.5f, 0);
					break;
				case 3:
					_itemBeer.transform.localPosition = new Vector3 (4.5f, -46.5f, 0);
					break;
				}
				if (_itemBeer != null) {
					_itemBeer.PlayColaEffect ();
				}
				// Starts the coffee effect on product object 1. The done step and InitColaTus2
				// stop it with false.
				Singleton<GamePlay>.Instance.ListProductObj [1].PlayEffectCoffee (true);
				if(ImgProduct!=null){
					ImgProduct.sprite = ManageSprite.LstSprCoffee[0];
				}
				SetCola ();
			} else if (GameSetting.IDRestaurant == 3) {
				TimeCook = Common.TimeCookCoca;
				ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sfcup_null_"+GameSetting.Coca_Up);
				// Only slots below the soda machine upgrade count are considered: empty ones are
				// hidden and full ones are shown with the full-cup sprite. For example, with 2
				// upgrades and LstCoffee {1,0,...}, slot 0 is shown, slot 1 is hidden, and the
				// next loop hides slots 2 onward.
				for (int i = 0; i < GameSetting.Machine_Soda_Up; i++) {
					if(LstCoffee[i]==0){
						FriedFood[i].gameObject.SetActive(false);
					}else{
						FriedFood[i].gameObject.SetActive(true);
						FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sfcup_full_"+GameSetting.Coca_Up);
					}
				}
				for (int i = GameSetting.Machine_Soda_Up; i <FriedFood.Length; i++){
					FriedFood[i].SetActive(false);
				}
			}
			break;
		case ClockType.FIRES:
			TimeCook = Common.TimeCookPotato;
			// The path is built from the fryer upgrade. The done sprite set in Update uses the
			// same path without the trailing 0.
			ImgProduct.sprite = Resources.Load<Sprite>("Burger/Up" + GameSetting.Machine_Fried_Up +"/potato_machine0");
			break;
		case ClockType.PAN_FISH:
			ImgProduct.gameObject.SetActive(true);
			TimeCook=Common.TimeCookFish;
			TimeBurnt = Common.TimeBurntFish;
			ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sffish_"+ GameSetting.Fish_Up+"_1");
			cookSmoke.SetActive(true);StateBurnsmoke();

			break;
		case ClockType.PAN_LOBSTER:
			ImgProduct.gameObject.SetActive(true);
			TimeCook=Common.TimeCookLobster;
			TimeBurnt = Common.TimeBurntLobster;
			ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sflobster_"+ GameSetting.Lobster_Up+"_1");
			cookSmoke.SetActive(true);StateBurnsmoke();

			break;
		case ClockType.PANSOUP:
			TimeCook = Common.TimeCookSoup;
			for (int i = 0; i < GameSetting.Pan_Soup_Up; i++) {
				if(LstCoffee[i]==0){
					FriedFood[i].gameObject.SetActive(false);
				}else{
					FriedFood[i].gameObject.SetActive(true);
					FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sfsoup_"+GameSetting.Soup_Up);
				}
			}
			for (int i = GameSetting.Pan_Soup_Up; i < FriedFood.Length; i++){
				FriedFood[i].SetActive(false);
			}
			break;
		case ClockType.PANBITTET:
			ImgProduct.gameObject.SetActive(true);
			TimeCook=Common.TimeCookBittet;
			TimeBurnt = Common.TimeBurntBittet;
            ImgProduct.sprite =GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shbittet1");
			cookSmoke.SetActive(true);StateBurnsmoke();

			break;
		case ClockType.PANDUIGA:
			ImgProduct.gameObject.SetActive(true);
			TimeCook=Common.TimeCookDuiga;
			TimeBurnt = Common.TimeBurntDuiga;
			ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shduiga1");
			cookSmoke.SetActive(true);StateBurnsmoke();

			break;
		case ClockType.SHPANVOTKA:
			ImgProduct.gameObject.SetActive(true);
			TimeCook = Common.TimeCookVotka;
			ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shcup_null_"+ GameSetting.Votka_Up);
			// Unlike the soup loops, votka slots below the upgrade count aren't hidden here; they
			// only swap between the empty-cup and full-cup sprites.
			for (int i = 0; i < GameSetting.Machine_Votka_Up; i++) {
				if(LstCoffee[i]==0){
					FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shcup_null_"+GameSetting.Votka_Up);
				}else{
					FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shcup_full_"+GameSetting.Votka_Up);
				}
			}
			for (int i = GameSetting.Machine_Votka_Up; i < FriedFood.Length; i++){
				FriedFood[i].SetActive(false);
			}
			break;
		case ClockType.SHPANSOUP:
			TimeCook = Common.TimeCookSoupSH;
			for (int i = 0; i < GameSetting.Pot_Soup_Up; i++) {
				if(LstCoffee[i]==0){
					FriedFood[i].gameObject.SetActive(false);
				}else{
					FriedFood[i].gameObject.SetActive(true);
					FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shtosoup");
				}
			}
			for (int i = GameSetting.Pot_Soup_Up; i < FriedFood.Length; i++){
				FriedFood[i].SetActive(false);
			}
			break;
			//ITem BBQ
		case ClockType.BBQMEAT:
			_clockEffect.OnPlayEffect1 ();
			ImgProduct.gameObject.SetActive(true);
			TimeCook=Common.BBQTimeCookMeat;
			TimeBurnt = Common.BBQTimeBurntMeat;
			ImgProduct.sprite = ManageSprite.LstSprBBQMeat[0];
			cookSmoke.SetActive(true);StateBurnsmoke();

			break;
		case ClockType.BBQSHIRMP:
			_clockEffect.OnPlayEffect1 ();
			ImgProduct.gameObject.SetActive(true);
			TimeCook = Common.BBQTimeCookShirmp;
			TimeBurnt = Common.BBQTimeBurntShirmp;
			ImgProduct.sprite = ManageSprite.LstSprBBQShirmp[0];
			cookSmoke.SetActive(true);StateBurnsmoke();

			break;
		case ClockType.BBQSOUP:
			TimeCook = Common.BBQTimeCookSoup;
			for (int i = 0; i < GameSetting.BBQPotSoup_Up; i++) {
				if(LstCoffee[i]==0){
					FriedFood[i].gameObject.SetActive(false);
				}else{
					FriedFood[i].gameObject.SetActive(true);
					FriedFood[i].GetComponent<Image>().sprite = ManageSprite.BBQSprSoup;
				}
			}
			for (int i = GameSetting.BBQPotSoup_Up; i < FriedFood.Length; i++){
				FriedFood[i].SetActive(false);
			}
			
			break;
		case ClockType.BBQBEER:
			TimeCook = Common.BBQTimeCookBeer;
                // Beer effects play on the machine and on each empty slot, while full slots are
                // left as they are.
                _itemBeer.PlayBeerEffect();
            for (int i = 0; i < GameSetting.BBQMachineBeer_Up; i++) {
                if(LstCoffee[i]==0){
                    FriedFood[i].GetComponent<ItemSpine>().PlayBeerEffect();
                }
            }
			for (int i = GameSetting.BBQMachineBeer_Up; i < FriedFood.Length; i++){
				FriedFood[i].SetActive(false);
			}
			
			break;
		}
		// Clock sprite set 1 is used in normal mode and set 3 in no-timer mode. Update switches to
		// set 2 at the done step and to clock4 for the burn warning.
		if (!GameSetting.isNoTimer) {
			ImgClock.sprite = Resources.Load<Sprite> ("Clock/Clock1");
			ImgClockEmpty.sprite = Resources.Load<Sprite> ("Clock/bgClock1");
			ImgClockFull.sprite = Resources.Load<Sprite> ("Clock/clock1_full");
		} else {
			ImgClock.sprite = Resources.Load<Sprite> ("Clock/Clock3");
			ImgClockEmpty.sprite = Resources.Load<Sprite> ("Clock/bgClock3");
			ImgClockFull.sprite = Resources.Load<Sprite> ("Clock/clock3_full");
		}
		ImgClockFull.fillAmount = 0;

		// The halving is applied before the boost, so an active boost replaces the halved value.
		// For example, TimeCook 10 in no-timer mode becomes 5, and then isUsingFaskcook overrides
		// it with TimeBoostCook.
		if (GameSetting.isNoTimer) {
			TimeCook = TimeCook / 2;
		}
		if (GameSetting.isUsingFaskcook) {		
			TimeCook = GameSetting.TimeBoostCook;
		}

	}

	/// <summary>
	/// Completes the coffee drink at once, without waiting for the timer. It fills the same slots
	/// and stops the same effects as the restaurant 1 SODA done step in Update, but it plays no
	/// sound and doesn't hide the clock.
	/// </summary>
	public void InitColaTus2(){
		isComplete = true;		
			for (int i = 0; i < GameSetting.Machine_Coffee_Up; i++) {
				if (LstCoffee [i] == 0) {
					LstCoffee [i] = 1;
					FriedFood [i].GetComponent<Image> ().sprite = ManageSprite.LstSprCoffee [1];
					FriedFood [i].transform.GetChild(0).gameObject.SetActive(true);
					FriedFood [i].GetComponent<UIEffectItem> ().OnPlayEffectCola ();
				}
			}
		if(ImgProduct!=null){
			ImgProduct.sprite = ManageSprite.LstSprCoffee[1];
		}
		if (_itemBeer != null) {
			_itemBeer.StopColaEffect ();
		}
		Singleton<GamePlay>.Instance.ListProductObj [1].PlayEffectCoffee (false);
	}
	/// <summary>
	/// Called with no argument, it hides the burn smoke, which is how OnEnable clears smoke left
	/// from an earlier burn.
	/// </summary>
	private void StateBurnsmoke(bool isActive = false) {
		if (burnSmoke != null) {burnSmoke.SetActive(isActive);}
	}
	/// <summary>
	/// Redraws the coffee slots from LstCoffee. Every slot below the machine upgrade count is shown
	/// with the empty or full sprite, and its first child is toggled to match. Every slot from that
	/// count onward is hidden.
	/// </summary>
	public void SetCola(){		
		for (int i = 0; i < GameSetting.Machine_Coffee_Up; i++) {
			if(LstCoffee[i]==0){
				FriedFood[i].GetComponent<Image>().sprite = ManageSprite.LstSprCoffee[0];
				FriedFood[i].SetActive(true);
				FriedFood [i].transform.GetChild(0).gameObject.SetActive(false);
			}else{
				FriedFood[i].GetComponent<Image>().sprite = ManageSprite.LstSprCoffee[1];
				FriedFood[i].SetActive(true);
				FriedFood [i].transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		for (int i = GameSetting.Machine_Coffee_Up; i <FriedFood.Length; i++){
			FriedFood[i].SetActive(false);
		}
	}
	/// <summary>
	/// Only grill and pan items restart. The drink, soup, fryer and microwave cases, and any type
	/// not listed such as BBQSOUP or BBQBEER, return without a change. Setting time to TimeCook
	/// with an empty fill puts the item at the start of the done window, and the next Update runs
	/// the done step if it hasn't run yet.
	/// </summary>
	public void ResetUsingBoost(){
		switch (TypeFoodClock) {
		case ClockType.BURGER:
			break;
		case ClockType.HOTDOG:
			break;
		case ClockType.SODA:
			return;
		case ClockType.MICROWAVE:
			return;
		case ClockType.FIRES:
			return;
		case ClockType.PAN_FISH:
			break;
		case ClockType.PAN_LOBSTER:
			break;
		case ClockType.PANSOUP:
			return;
		case ClockType.PANBITTET:
			break;
		case ClockType.PANDUIGA:
			break;
		case ClockType.SHPANVOTKA:
			return;
		case ClockType.SHPANSOUP:
			return;
		case ClockType.BBQMEAT:
			break;
		case ClockType.BBQSHIRMP:
			break;
		default:
			return;
		}
		time = TimeCook;
		ImgClockFull.fillAmount = 0;
	}
	/// <summary>
	/// Clears the cycle flags and hides the clock, so the next activation starts over through
	/// OnEnable.
	/// </summary>
	public void GetFood(){
		ImgProduct.gameObject.SetActive (false);
		isComplete = false;
		isNull = false;
		isDone = false;
		isOpenClock = false;
		this.gameObject.SetActive (false);
	}
	/// <summary>
	/// Shortens the cook only before completion. time is clamped down to the new TimeCook so it
	/// can't land past the done step. For example, TimeBoostCook 2 with time 5 sets time to 2,
	/// which counts as done on the next frame; with time 1, time stays at 1.
	/// </summary>
	public void OnUsingBoostCookfast(){
		if (!isComplete) {
			TimeCook = GameSetting.TimeBoostCook;
			time = time > GameSetting.TimeBoostCook ? GameSetting.TimeBoostCook : time;
		}
	}
	/// <summary>
	/// The clock freezes while the game hasn't started, while it is paused, or while isNeedTimer is
	/// set.
	/// </summary>
	void Update(){
		if (!GameSetting.isStartGame || GameSetting.isOnPause || GameSetting.isNeedTimer) {
			return;
		}
		if (time < TimeCook) {
			time += Time.deltaTime;
			// The fill grows by deltaTime / TimeCook each frame and reaches about 1 when time
			// reaches TimeCook. For example, with TimeCook 10, a 0.02 s frame adds 0.002.
			ImgClockFull.fillAmount += (1f / TimeCook) * Time.deltaTime;
		} else if (time >= TimeCook && time < TimeCook + TimeBurnt) {
			// This done step runs once per cook. Drinks, soups and the fryer fill their slots and
			// hide the clock. Grill and pan items swap to their cooked sprite and stay ready until
			// they burn.
			if (!isComplete) {
				switch(TypeFoodClock){
				case ClockType.BURGER:
					AudioManage.instance.PlayMeatDone ();
					_clockEffect.OnPlayEffect2 ();
					ImgProduct.sprite = ManageSprite.LstSprBurger[1];
					isComplete = true;
					break;
				case ClockType.HOTDOG:
					AudioManage.instance.PlayMeatDone ();
					_clockEffect.OnPlayEffect2 ();
					ImgProduct.sprite =ManageSprite.LstSprHotdog[1];
					isComplete = true;
					// On hotdog tutorial levels 3 and 12, the tutorial moves to step 28 and the
					// clock hides as soon as the hotdog is done.
					if (TutorialHC.Instance != null) {
						if (GameSetting.Num_Levels == 3 || GameSetting.Num_Levels == 12) {
							TutorialHC.Instance.SetStep (28);
							this.gameObject.SetActive (false);
						}
					}
					break;
				case ClockType.SODA:
					AudioManage.instance.PlayDrinkFinish ();
					if (GameSetting.IDRestaurant == 1) {
						for (int i = 0; i < GameSetting.Machine_Coffee_Up; i++) {
							if (LstCoffee [i] == 0) {
								LstCoffee [i] = 1;
								FriedFood [i].GetComponent<Image> ().sprite = ManageSprite.LstSprCoffee [1];
								FriedFood [i].transform.GetChild(0).gameObject.SetActive(true);
								FriedFood [i].GetComponent<UIEffectItem> ().OnPlayEffectCola ();
							}
						}
						if (ImgProduct != null) {
							ImgProduct.sprite = ManageSprite.LstSprCoffee [1];
						}
						if (_itemBeer != null) {
							_itemBeer.StopColaEffect ();
						}
						Singleton<GamePlay>.Instance.ListProductObj [1].PlayEffectCoffee (false);
					
					} else if (GameSetting.IDRestaurant == 3) {
						for (int i = 0; i < GameSetting.Machine_Soda_Up; i++) {
							if (LstCoffee [i] == 0) {
								LstCoffee [i] = 1;
								FriedFood [i].gameObject.SetActive (true);
								FriedFood [i].GetComponent<Image> ().sprite = GameSetting.Sprite_FoodDone (GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);
							}
						}
						ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sfcup_full_"+GameSetting.Coca_Up);
					}
					isComplete = true;
					// Hiding the object here runs OnDisable right away, but the rest of this
					// Update call still runs, including the clock sprite swap below.
					this.gameObject.SetActive (false);
					break;
				case ClockType.FIRES:
					AudioManage.instance.PlayFryEnd ();
					ImgProduct.sprite = Resources.Load<Sprite>( "Burger/Up" + GameSetting.Machine_Fried_Up +"/potato_machine");
					Singleton<GamePlay>.Instance.ListProductObj [6].PlayEffectPotato (GameSetting.Machine_Fried_Up);
					isComplete = true;
					if (TutorialHC.Instance != null) {
						if (GameSetting.Num_Levels == 21) {	//level Friedmachine
							TutorialHC.Instance.SetStep (61);
						}
					}				
					this.gameObject.SetActive (false);
					break;
				case ClockType.PANSOUP:					
					for (int i = 0; i < GameSetting.Pan_Soup_Up; i++) {
						if (LstCoffee [i] == 0) {
							LstCoffee [i] = 1;
							FriedFood [i].gameObject.SetActive (true);
							FriedFood [i].GetComponent<Image> ().sprite = GameSetting.Sprite_FoodDone (GameSetting.myBundleSeafood, "sfsoup_"  +GameSetting.Soup_Up);
						}
					}
					isComplete = true;
					this.gameObject.SetActive (false);
					break;
				case ClockType.PAN_FISH:
					ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sffish_"+ GameSetting.Fish_Up+"_2");
					isComplete = true;
					break;
				case ClockType.PAN_LOBSTER:
					ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sflobster_"+ GameSetting.Lobster_Up +"_2");
					isComplete = true;
					break;
				case ClockType.PANBITTET:
					AudioManage.instance.PlayMeatDone ();
					_clockEffect.OnPlayEffect2 ();
					ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shbittet2");
					isComplete = true;
					break;
				case ClockType.PANDUIGA:
					AudioManage.instance.PlayMeatDone ();
					_clockEffect.OnPlayEffect2 ();
					ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shduiga2");
					isComplete = true;
					break;
				case ClockType.SHPANVOTKA:
					for (int i = 0; i < GameSetting.Machine_Votka_Up; i++) {
						if (LstCoffee [i] == 0) {
							LstCoffee [i] = 1;
							FriedFood [i].gameObject.SetActive (true);
							FriedFood [i].GetComponent<Image> ().sprite = GameSetting.Sprite_FoodDone (GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up);
						}
					}
					ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shcup_full_"+ GameSetting.Votka_Up);
					isComplete = true;
					this.gameObject.SetActive (false);
					break;
				case ClockType.SHPANSOUP:
					for (int i = 0; i < GameSetting.Pot_Soup_Up; i++) {
						if (LstCoffee [i] == 0) {
							LstCoffee [i] = 1;
							FriedFood [i].gameObject.SetActive (true);
							FriedFood [i].GetComponent<Image> ().sprite = GameSetting.Sprite_FoodDone (GameSetting.myBundleSteakhouse, "shtosoup");
						}
					}
					isComplete = true;
					this.gameObject.SetActive (false);
					break;
					//ITem BBQ
				case ClockType.BBQMEAT:
					AudioManage.instance.PlayMeatDone ();
					_clockEffect.OnPlayEffect2 ();
					ImgProduct.sprite = ManageSprite.LstSprBBQMeat[1];
					isComplete = true;
					break;
				case ClockType.BBQSHIRMP:
					AudioManage.instance.PlayMeatDone ();
					_clockEffect.OnPlayEffect2 ();
					ImgProduct.sprite = ManageSprite.LstSprBBQShirmp[1];
					isComplete = true;
					break;
				case ClockType.BBQSOUP:
					for (int i = 0; i < GameSetting.BBQPotSoup_Up; i++) {
						if (LstCoffee [i] == 0) {
							LstCoffee [i] = 1;
							FriedFood [i].gameObject.SetActive (true);
							FriedFood [i].GetComponent<Image> ().sprite = ManageSprite.BBQSprSoup;
						}
					}
					isComplete = true;
					this.gameObject.SetActive (false);
					break;
				case ClockType.BBQBEER:
					AudioManage.instance.PlayDrinkFinish ();
					for (int i = 0; i < GameSetting.BBQMachineBeer_Up; i++) {
						if (LstCoffee [i] == 0) {
							LstCoffee [i] = 1;
							FriedFood [i].GetComponent<ItemSpine>().StopBeerEffect();
						}
					}
					_itemBeer.StopBeerEffect();
					isComplete = true;
					this.gameObject.SetActive (false);
					break;
				}

                // Switches to the done clock set and restarts the fill so it measures the burn
                // window. With GameSetting.isNofire the clock hides instead.
                ImgClock.sprite = Resources.Load<Sprite>("Clock/Clock2");
                ImgClockEmpty.sprite = Resources.Load<Sprite>("Clock/bgClock2");
                ImgClockFull.sprite = Resources.Load<Sprite> ("Clock/clock2_full");
                ImgClockFull.fillAmount = 0;
                if (GameSetting.isNofire)
                {
                    this.gameObject.SetActive(false);
                }
			}
			// While a tutorial instance exists, the clock hides at the done stage and moves the
			// tutorial to a step chosen by type, so the burn branch isn't reached from here. The
			// soup and votka types only hide.
			if(TutorialHC.Instance != null){
				this.gameObject.SetActive (false);
				switch(TypeFoodClock){
				case ClockType.PANSOUP:					
					break;
				case ClockType.SHPANSOUP:					
					break;
				case ClockType.SHPANVOTKA:					
					break;
				case ClockType.BURGER:
					if (GameSetting.Num_Levels == 1) {
						if (Singleton<GamePlay>.Instance.CountCusTus == 1) {
							TutorialHC.Instance.SetStep (19);
						} else {
							TutorialHC.Instance.SetStep (54);
						}
					} else if (GameSetting.Num_Levels == 18 || GameSetting.Num_Levels == 25 || GameSetting.Num_Levels == 2) {
						TutorialHC.Instance.SetStep (54);
					}
					break;
				case ClockType.PAN_FISH:
					TutorialHC.Instance.SetStep (4);
					break;
				case ClockType.PAN_LOBSTER:
					TutorialHC.Instance.SetStep (10);
					break;
				case ClockType.PANBITTET:
					TutorialHC.Instance.SetStep (4);
					break;
				case ClockType.PANDUIGA:
					TutorialHC.Instance.SetStep (11);
					break;
				case ClockType.BBQMEAT:
					TutorialHC.Instance.SetStep (2);
					break;
				case ClockType.BBQSHIRMP:
					TutorialHC.Instance.SetStep (9);
					break;
				}
				return;
			}else{
				time += Time.deltaTime;
				ImgClockFull.fillAmount += (1f / TimeBurnt) * Time.deltaTime;
				// The warning fires once three quarters of the burn window have passed. For
				// example, with TimeCook 10 and TimeBurnt 8 it fires at time 16, because 16 - 10 =
				// 6 >= 6.
				if(!OpenEffectBurn && (time - TimeCook >= (3 * (TimeBurnt / 4)))){
					if (_clockEffect != null) {
						ImgClockFull.sprite = Resources.Load<Sprite> ("Clock/clock4_full");
						_clockEffect.OnPlayEffect3 ();
					}
                    OpenEffectBurn = true;					
				}	
			}
			//Mon bi chay
		} else {
			AudioManage.instance.PlayMeatBurn ();
			switch(TypeFoodClock){
			case ClockType.BURGER:
				ImgProduct.sprite = ManageSprite.LstSprBurger[2];
				cookSmoke.SetActive(false);StateBurnsmoke(true);
                Burn = true;
				// The first burn, before the TutorialItemBurn key exists, opens the burn tutorial
				// and pauses the game. Burn is left false in that case.
				if (!PlayerPrefs.HasKey ("TutorialItemBurn")) {
                    Burn = false;
					Singleton<GamePlay>.Instance.Tutorial.SetActive (true);
					TutorialHC.Instance.SetStep (11);
					GameSetting.OnPauseGame ();
				} 
				break;
			case ClockType.HOTDOG:
				ImgProduct.sprite = ManageSprite.LstSprHotdog[2];
				cookSmoke.SetActive(false);StateBurnsmoke(true);
                Burn = true;
				if (!PlayerPrefs.HasKey ("TutorialItemBurn")) {
                    Burn = false;
					Singleton<GamePlay>.Instance.Tutorial.SetActive (true);
					TutorialHC.Instance.SetStep (18);
					GameSetting.OnPauseGame ();
				} 
				break;
			case ClockType.PAN_FISH:
				ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sffish_"+ GameSetting.Fish_Up +"_3");
				cookSmoke.SetActive(false);
                Burn = true;
				break;
			case ClockType.PAN_LOBSTER:
				ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood,"sflobster_"+ GameSetting.Lobster_Up +"_3");
				cookSmoke.SetActive(false);
                Burn = true;
				break;
			case ClockType.PANBITTET:
				ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shbittet3");
				cookSmoke.SetActive(false);
                Burn = true;
				break;
			case ClockType.PANDUIGA:
				ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse,"shduiga3");
				cookSmoke.SetActive(false);
                Burn = true;
				break;
				//ITem BBQ
			case ClockType.BBQMEAT:
				ImgProduct.sprite = ManageSprite.LstSprBBQMeat[2];
				cookSmoke.SetActive(false);
                Burn = true;
				break;
			case ClockType.BBQSHIRMP:
				ImgProduct.sprite = ManageSprite.LstSprBBQShirmp[2];
				cookSmoke.SetActive(false);
                Burn = true;
				break;
			}

			// Every type that reaches the burnt branch ends here, even types with no case above.
			OnCooked();
		}
	}
	/// <summary>
	/// Ends a burnt cycle: it stops the clock effect, flags isDone, clears isComplete, sets the
	/// global GameSetting.isItemFire and hides the clock.
	/// </summary>
	private void OnCooked(){		
		if (_clockEffect != null) {
			_clockEffect.StopEffect ();
		}
		isDone = true;
		isComplete = false;		
		GameSetting.isItemFire = true;
		this.gameObject.SetActive(false);
	}
	/// <summary>
	/// The burn-warning latch is reset only when _clockEffect is assigned.
	/// </summary>
	void OnDisable(){
		if (_clockEffect != null) {
			OpenEffectBurn = false;
			_clockEffect.StopEffect ();
		}
	}


	/// <summary>
	/// Restores the done clock sprites without changing time or the fill amount.
	/// </summary>
	public void OnRevertClockImg(){
		ImgClock.sprite = Resources.Load<Sprite> ("Clock/Clock2");
		ImgClockEmpty.sprite = Resources.Load<Sprite> ("Clock/bgClock2");
		ImgClockFull.sprite = Resources.Load<Sprite> ("Clock/clock2_full");
	}
	/// <summary>
	/// Does the same beer setup as the BBQBEER branch of OnEnable, but leaves TimeCook and the
	/// clock state unchanged.
	/// </summary>
	public void SetDefaultBeer() {
        _itemBeer.PlayBeerEffect();
        for (int i = 0; i < GameSetting.BBQMachineBeer_Up; i++) {
            if (LstCoffee[i] == 0)
            {
                FriedFood[i].GetComponent<ItemSpine>().PlayBeerEffect();
            }
		}
        for (int i = GameSetting.BBQMachineBeer_Up; i < FriedFood.Length; i++){
        	FriedFood[i].SetActive(false);
        }
    }
}
