/*
 * Drives a sliding instruction bar that shows a finished food item and the ingredients that make
 * it, with plus signs between them. OnSetData picks a restaurant-specific method by restaurant id.
 * That method builds the item sprite and an ingredient sprite array for the food id, hands them to
 * OnSetInstruction to fill the image slots, then calls OnMoveOut to slide the bar to its end
 * position. Clicking the bar toggles it between its start and end anchored positions with DOTween,
 * and after a click-driven slide out, LeanTween schedules OnMoveIn two seconds later. The isLock
 * flag and the button's enabled state are shared by all the tween callbacks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIInstructionHandle : MonoBehaviour
{
    /// <summary>
    /// Ingredient slots filled left to right by OnSetInstruction; slots beyond the number of
    /// ingredient sprites passed in are deactivated.
    /// </summary>
    [SerializeField] private Image[] imgIngredient;
    /// <summary>
    /// Plus images between ingredients; index i is shown only when ingredient i+1 exists, so
    /// indices up to ingredient count minus two are active.
    /// </summary>
    [SerializeField] private Image[] imgPlus;

    /// <summary>
    /// Shows the finished item; holds spriteQuestion from Start until the first OnSetInstruction
    /// call.
    /// </summary>
    [SerializeField] private Image imgItem;

    [SerializeField] private Image imgBar;
    /// <summary>
    /// Disabled in Start and re-enabled by every slide's completion callback, so clicks only
    /// register after the bar has finished moving at least once.
    /// </summary>
    [SerializeField] private Button btnBar;

    [SerializeField] private Sprite spriteQuestion;

    /// <summary>
    /// Set while a click-started slide runs so further clicks are ignored; each tween's OnComplete
    /// clears it. OnMoveOut reads it but never sets it.
    /// </summary>
    private bool isLock = false;

    /// <summary>
    /// Anchored positions the bar slides between; only x is compared, e.g. -285 is left of -24, so
    /// a click at the start position slides the bar out to -24.
    /// </summary>
    private Vector2 startBarPosX = new Vector2(-285f, 0f);
    private Vector2 endBarPosX = new Vector2(-24f, 0f);

    private int id;

    /// <summary>
    /// Singleton handle other scripts use to reach OnSetData, OnMoveIn and OnMoveOut.
    /// </summary>
    public static UIInstructionHandle Instance { get; private set; }

    private void Awake()
    {
        // The first instance to wake claims Instance; later copies leave it unchanged but are not
        // destroyed.
        if (Instance == null)
        {
            Instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // The button stays off until a slide completes, the bar starts at the start position and
        // the item shows the question sprite before any data is set.
        btnBar.enabled = false;
        imgBar.rectTransform.anchoredPosition = startBarPosX;
        imgItem.sprite = spriteQuestion;
        // Adds the click listener once here; calling OnSettingButtons again would register a
        // second listener and run the handler twice per click.
        OnSettingButtons();
    }

    private void OnSettingButtons()
    {
        btnBar.onClick.AddListener(OnClickInstructionButton);
    }

    private void OnClickInstructionButton()
    {
        // Ignores clicks while a click-driven slide is still animating.
        if(isLock)
        {
            return;
        }
        AudioManage.instance.PlayButtonClick();
        // Locked before the tween starts and unlocked only in the OnComplete callbacks below.
        isLock = true;
        // Direction comes from the current x: any position left of the end x, such as -285 or a
        // mid-slide point like -150, slides out; otherwise the bar slides back to the start.
        if(imgBar.rectTransform.anchoredPosition.x < endBarPosX.x)
        {
            // Slides to the end position over 0.5 s with DOTween's default ease.
            imgBar.rectTransform.DOAnchorPos(endBarPosX, 0.5f).OnComplete(() => {
                btnBar.enabled = true;
                isLock = false;
                // Once the bar reaches the end, LeanTween calls OnMoveIn after 2 s, so the bar
                // returns to the start even without another click; clicking back before then does
                // not cancel this call.
                LeanTween.delayedCall(2f, OnMoveIn);
            });

            return;
        }
            // The return slide takes 0.5 s with Ease.OutBack, which overshoots slightly past the
            // start before settling.
            imgBar.rectTransform.DOAnchorPos(startBarPosX, 0.5f).OnComplete(() => {
                btnBar.enabled = true;
                isLock = false;
            }).SetEase(Ease.OutBack);
    }

    private void OnDelayCall()
    {
        OnMoveIn();
    }    

    /// <summary>
    /// Slides the bar back to the start with OutBack easing and, on completion, re-enables the
    /// button and clears isLock whatever set it. It does not check isLock first, so it starts even
    /// while another slide is animating.
    /// </summary>
    public void OnMoveIn()
    {
        imgBar.rectTransform.DOAnchorPos(startBarPosX, 0.5f).OnComplete(() => {
            btnBar.enabled = true;
            isLock = false;
        }).SetEase(Ease.OutBack);
    }  
    /// <summary>
    /// Slides the bar to the end position; each restaurant method calls it after filling the
    /// images. Unlike a click, it does not schedule OnMoveIn, so the bar stays out until clicked or
    /// until OnMoveIn is called.
    /// </summary>
    public void OnMoveOut()
    {
        // While a click-driven slide holds the lock, the new images set just before are kept but
        // the bar does not move out.
        if(isLock)
        {
            return;
        }
        imgBar.rectTransform.DOAnchorPos(endBarPosX, 0.5f).OnComplete(() => {
                btnBar.enabled = true;
                isLock = false;
        });
    }   

    /// <summary>
    /// Loads a Sprite from a Resources folder by path; Unity returns null when no Sprite exists at
    /// that path, which leaves the target Image with no sprite.
    /// </summary>
    private Sprite OnLoadSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    /// <summary>
    /// Fills the item image and the ingredient and plus slots. With 3 ingredient sprites and 4
    /// slots, slots 0 to 2 get sprites and show, slot 3 hides, pluses 0 and 1 show (i &lt;= 1), and
    /// pluses 2 and 3 hide if they exist. With one ingredient no plus shows, since 0 &lt;= -1 is
    /// false.
    /// </summary>
    private void OnSetInstruction(Sprite spriteItem, Sprite[] spriteIngredients)
    {
        imgItem.sprite = spriteItem;
        // The loop runs over the ingredient slots, so ingredient sprites past imgIngredient.Length
        // are never shown.
        for (int i = 0; i < imgIngredient.Length; i++)
        {
            if (i < spriteIngredients.Length)
            {
                imgIngredient[i].sprite = spriteIngredients[i];
                imgIngredient[i].gameObject.SetActive(true);
            }
            else
            {
                // A hidden slot keeps its old sprite; only its GameObject is deactivated.
                imgIngredient[i].gameObject.SetActive(false);
            }

            // A plus is needed only between two ingredients, so index i shows when another
            // ingredient follows it; the else branch checks imgPlus.Length in case there are fewer
            // plus images than ingredient slots.
            if(i <= spriteIngredients.Length -2)
            {
                imgPlus[i].gameObject.SetActive(true);
            }
            else if(i < imgPlus.Length)
            {
                imgPlus[i].gameObject.SetActive(false);
            }    
        }    
    }

    /// <summary>
    /// Burger recipes load through Resources from folders named Burger/Up plus a GameSetting _Up
    /// value, so a Bun_Burger_Up of 2 gives Burger/Up2/hbg2 for food 1. Ingredients in one recipe
    /// can come from different Up folders, because each reads its own GameSetting value.
    /// </summary>
    private void OnSetDataBurger(int idFood)
    {
       switch (idFood)
        {
            case 1:
            OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg2"),
                            new Sprite[]{ OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg_bun"),
                            OnLoadSprite("Burger/Up" + GameSetting.Meat_Up + "/meat_disk") });
                break;
            case 2:
                // Single-item foods pass the same sprite as the item and the sole ingredient, so
                // one slot shows and no plus appears.
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Coffee_Up + "/cup1"),
                                new Sprite[]{ OnLoadSprite("Burger/Up" + GameSetting.Coffee_Up + "/cup1")});
                break;
            case 3:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg4"),
                                new Sprite[] { OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg_bun"),
                                OnLoadSprite("Burger/Up" + GameSetting.Meat_Up + "/meat_disk"),
                                OnLoadSprite("Burger/Up" + GameSetting.Lectuce_Up + "/lettuce")});
                break;
            case 4:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg3"),
                                new Sprite[] { OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg_bun"),
                                OnLoadSprite("Burger/Up" + GameSetting.Meat_Up + "/meat_disk"),
                                OnLoadSprite("Burger/Up" + GameSetting.Tomato_Up + "/tomato")});
                break;
            case 5:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg5"),
                                new Sprite[] { OnLoadSprite("Burger/Up" + GameSetting.Bun_Burger_Up + "/hbg_bun"),
                                OnLoadSprite("Burger/Up" + GameSetting.Meat_Up + "/meat_disk"),
                                OnLoadSprite("Burger/Up" + GameSetting.Lectuce_Up + "/lettuce"),
                                OnLoadSprite("Burger/Up" + GameSetting.Tomato_Up + "/tomato")});
                break;
            case 6:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/hd2"),
                                new Sprite[] { OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/hd_bun"),
                                OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/sausage_disk")});
                break;
            case 7:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3"),
                                new Sprite[] { OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/hd_bun"),
                                OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/sausage_disk"),
                                OnLoadSprite("Burger/Up" + GameSetting.Chetkup_Up + "/sauce")});
                break;
            case 8:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Bun_Hotdog_Up + "/hd3"),
                                new Sprite[] { OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/hd_bun"),
                                OnLoadSprite("Burger/Up" + GameSetting.Sausage_Up + "/sausage_disk"),
                                OnLoadSprite("Burger/Up" + GameSetting.Chetkup_Up + "/sauce") });
                break;
            case 9:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Fried_Up + "/potato"),
                                new Sprite[] { OnLoadSprite("Burger/Up" + GameSetting.Fried_Up + "/potato") });
                break;
            case 10:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Cupcake_Up + "/muffin"),
                                new Sprite[] { OnLoadSprite("Burger/Up" + GameSetting.Cupcake_Up + "/muffin") });
                break;
            case 11:
                OnSetInstruction(OnLoadSprite("Burger/Up" + GameSetting.Snack_Up + "/snack"),
                                new Sprite[] { OnLoadSprite("Burger/Up" + GameSetting.Snack_Up + "/snack") });
                break;
        }
        // Runs after the switch even when idFood matches no case; the images then keep whatever
        // the previous call set, and the bar still slides out.
        OnMoveOut();
    }

    /// <summary>
    /// BBQ recipes get sprites by name from GameSetting.myBundleBBQ through Sprite_FoodDone. Most
    /// names are a fixed prefix plus a GameSetting _Up value, e.g. a BBQMeat_Up of 3 gives meat_3.
    /// </summary>
    private void OnSetDataBBQ(int idFood)
    {
        switch (idFood)
        {
            case 1:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "beer_full_" + GameSetting.BBQBeer_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "beer_full_" + GameSetting.BBQBeer_Up)});
                break;
            case 2:
                // Combo items use fixed names such as bbq_meat_done1 with no value appended, while
                // their ingredients carry one.
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_meat_done1"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "meat_" + GameSetting.BBQMeat_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "corn_" + GameSetting.BBQCorn_Up)});
                break;
            case 3:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_meat_done2"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "meat_" + GameSetting.BBQMeat_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "corn_" + GameSetting.BBQCorn_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "chili_" + GameSetting.BBQChili_Up)});
                break;
            case 4:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_meat_done3"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "meat_" + GameSetting.BBQMeat_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "corn_" + GameSetting.BBQCorn_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "suppose_" + GameSetting.BBQSuppose_Up)});
                break;
            case 5:
                // A four-ingredient recipe needs at least four ingredient slots and three plus
                // images to be shown in full.
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_meat_done4"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "meat_" + GameSetting.BBQMeat_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "corn_" + GameSetting.BBQCorn_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "chili_" + GameSetting.BBQChili_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "suppose_" + GameSetting.BBQSuppose_Up)});
                break;
            case 6:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_shirmp_done1"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp_" + GameSetting.BBQShirmp_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "cucumber_" + GameSetting.BBQCucumber_Up)});
                break;
            case 7:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_shirmp_done2"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp_" + GameSetting.BBQShirmp_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "lemon_" + GameSetting.BBQLemon_Up)});
                break;
            case 8:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_shirmp_done3"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "shirmp_" + GameSetting.BBQShirmp_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "cucumber_" + GameSetting.BBQCucumber_Up),
                                GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "lemon_" + GameSetting.BBQLemon_Up)});
                break;
            case 9:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "soup_" + GameSetting.BBQSoup_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "soup_" + GameSetting.BBQSoup_Up)});
                break;
            case 10:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_chesse"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleBBQ, "bbq_chesse")});
                break;
        }
        // As in the other restaurant methods, the bar slides out whether or not idFood matched a
        // case.
        OnMoveOut();
    }
    /// <summary>
    /// Seafood recipes use myBundleSeafood. Several item names append the value with no separator,
    /// so dish-fish with a Fish_Up of 2 gives dish-fish2, while the ingredient gets an underscore
    /// and becomes sffish_2.
    /// </summary>
    private void OnSetDataSeafood(int idFood)
    {
        switch (idFood)
        {
            case 1:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" +  GameSetting.Coca_Up)});
                break;
            case 2:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "dish-fish" + GameSetting.Fish_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" +  GameSetting.Fish_Up)});
                break;
            case 3:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "dish-fish-vegie" + GameSetting.Fish_Vegie_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" +  GameSetting.Fish_Up),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfvegie_" +  GameSetting.Fish_Vegie_Up)});
                break;
            case 4:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "dish-fish-vegie-sauce" + GameSetting.Fish_Sauce_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" +  GameSetting.Fish_Up),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfvegie_" +  GameSetting.Fish_Vegie_Up),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsauce_" +  GameSetting.Fish_Sauce_Up)});
                break;
            case 5:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "dish-lobster" + GameSetting.Lobster_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" +  GameSetting.Lobster_Up)});
                break;
            case 6:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "dish-lobster-lemon" + GameSetting.Lobster_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" +  GameSetting.Lobster_Up),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflemon_" +  GameSetting.Lobster_Lemon_Up)});
                break;
            case 7:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "dish-lobster-salad-lemon" + GameSetting.Lobster_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" +  GameSetting.Lobster_Up),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflemon_" +  GameSetting.Lobster_Lemon_Up),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsalad_" +  GameSetting.Lobster_Salad_Up)});
                break;
            case 8:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" + GameSetting.Soup_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" +  GameSetting.Soup_Up)});
                break;
            case 9:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcheese"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcheese")});
                break;
            case 10:
                // The last seafood entry loads from Resources at the fixed path Seafood/Snack
                // instead of from the bundle.
                OnSetInstruction(OnLoadSprite("Seafood/Snack"),
                                new Sprite[] { OnLoadSprite("Seafood/Snack")});
                break;
        }
        OnMoveOut();
    }
    /// <summary>
    /// Steakhouse recipes cover foods 1 to 17 from myBundleSteakhouse. Only the drink in case 1
    /// appends a GameSetting value; all other sprite names are fixed.
    /// </summary>
    private void OnSetDataSteakHouse(int idFood)
    {
        switch (idFood)
        {
            case 1:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up) });
                break;
            case 2:
                // Ingredient names end in a fixed _1 rather than a GameSetting value.
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "bitt1" ),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmangtay_1")});
                break;
            case 3:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "bitt2"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbap_1") });
                break;
            case 4:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "bitt21"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbap_1"),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmangtay_1")});
                break;
            case 5:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "bitt3"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsauce_1")});
                break;
            case 6:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "bitt22"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsauce_1"),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmangtay_1")});
                break;
            case 7:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "bitt23"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbap_1"),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsauce_1")});
                break;
            case 8:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "bitt33"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbap_1"),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shmangtay_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsauce_1")});
                break;
            case 9:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "chick2"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkhoaitay_1")});
                break;
            case 10:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "chick1" ),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shlectuce_1")});
                break;
            case 11:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "chick21"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shlectuce_1"),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkhoaitay_1")});
                break;
            case 12:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "chick3"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shketchup_1")});
                break;
            case 13:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "chick13"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shketchup_1"),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkhoaitay_1")});
                break;
            case 14:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "chick23"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shketchup_1"),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shlectuce_1")});
                break;
            case 15:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "chick33"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shketchup_1"),
                                    GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shlectuce_1"), GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkhoaitay_1")});
                break;
            case 16:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsoup"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsoup")});
                break;
            case 17:
                OnSetInstruction(GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkem"),
                                new Sprite[] { GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkem")});
                break;
        }
        OnMoveOut();
    }

    /// <summary>
    /// Public entry point: idRestaurant 1 goes to OnSetDataBurger, 2 to OnSetDataBBQ, 3 to
    /// OnSetDataSeafood and 4 to OnSetDataSteakHouse. Any other value does nothing, not even a
    /// slide, unlike an unknown idFood, which still slides the bar out.
    /// </summary>
    public void OnSetData(int idRestaurant, int idFood)
    {
        switch (idRestaurant)
        {
            case 1:
                OnSetDataBurger(idFood);
                break;
            case 2:
                OnSetDataBBQ(idFood);
                break;
            case 3:
                OnSetDataSeafood(idFood);
                break;
            case 4:
                OnSetDataSteakHouse(idFood);
                break;
        }  
    }    
}
