/*
 * Picks one recipe for the current restaurant when the scene starts and shows its ingredient
 * sprites and finished dish on one of three panels. Start reads GameSetting.IDRestaurant and a
 * ladder of per-restaurant unlock flags in PlayerPrefs to choose a recipe index. The index is
 * either random among the unlocked recipes or, on one set level per step, the newest recipe, in
 * which case Start also writes the next flag. The index goes to that restaurant's OnSetData
 * method, which builds a sprite array and passes it to OnSetDataPanel0, 1 or 2. Each of those
 * turns on its own panel, turns off the other two, fills its image boxes and puts the array's last
 * sprite on imgIcon.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIRandomFoodHandle : MonoBehaviour
{
    /// <summary>
    /// After any panel method runs, exactly one of these three is active.
    /// </summary>
    public GameObject panel0, panel1, panel2;
    /// <summary>
    /// Each panel method loops over the length of its own box array and reads spriteFood at the
    /// same index, so every array sent to a panel needs at least that many entries or the indexing
    /// throws.
    /// </summary>
    public Image[] imgBox0, imgBox1, imgBox2;
    /// <summary>
    /// Burger ingredient indices reach 8 and finished-dish indices reach 5, so these arrays need at
    /// least 9 and 6 entries.
    /// </summary>
    public Sprite[] spriteFoodBurger, spriteFoodCompleteBurger;
    public Sprite[] spriteFoodBBQ, spriteFoodCompleteBBQ;
    /// <summary>
    /// Seafood ingredient indices reach 8 and finished-dish indices reach 6, so these arrays need
    /// at least 9 and 7 entries.
    /// </summary>
    public Sprite[] spriteFoodSeafood, spriteFoodCompleteSeafood;
    /// <summary>
    /// Steak house ingredient indices reach 9 and finished-dish indices reach 10, so these arrays
    /// need at least 10 and 11 entries.
    /// </summary>
    public Sprite[] spriteFoodSteakHouse, spriteFoodCompleteSteakHouse;

    /// <summary>
    /// Receives the last sprite of whichever array is shown, which every recipe array holds as its
    /// finished dish.
    /// </summary>
    public Image imgIcon;
    /// <summary>
    /// Chosen recipe index, written only in Start and passed straight on to one OnSetData method.
    /// </summary>
    int rand;

    /// <summary>
    /// Each restaurant checks its highest unlock flag first and works down. The forced branch needs
    /// both the exact GameSetting.Num_Levels value and a live MapController.instance. Otherwise the
    /// index is drawn with the int overload of UnityEngine.Random.Range, whose upper bound is
    /// excluded.
    /// </summary>
    void Start()
    {

        // Restaurant 1 uses flags key1open1 to key4open1, unlocked on levels 3, 12, 18 and 25.
        if (GameSetting.IDRestaurant == 1)
        {
            if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
            {
                // With every flag set, Range(0, 6) returns 0 to 5.
                rand = UnityEngine.Random.Range(0, 6);
            }
            else
            {
                if (PlayerPrefs.HasKey("key3open" + GameSetting.IDRestaurant))
                {
                    // Example: key3open1 set, key4open1 not, level 25 with the map loaded gives
                    // rand 5 and writes key4open1, so the next Start goes straight to the top
                    // branch.
                    if (GameSetting.Num_Levels == 25 && MapController.instance != null)
                    {
                        rand = 5;
                        UserDataUtils.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                    }
                    else
                    {
                        rand = UnityEngine.Random.Range(0, 5);
                    }
                }
                else
                {
                    // Example: key2open1 set, level 18 with the map forces rand 4 and writes
                    // key3open1; on any other level Range(0, 4) gives 0 to 3.
                    if (PlayerPrefs.HasKey("key2open" + GameSetting.IDRestaurant))
                    {
                        if (GameSetting.Num_Levels == 18 && MapController.instance != null)
                        {
                            rand = 4;
                            UserDataUtils.SetInt("key3open" + GameSetting.IDRestaurant, 1);
                        }
                        else
                        {
                            rand = UnityEngine.Random.Range(0, 4);
                        }
                    }
                    else
                    {
                        // Flag key1open1 is the first one written, on level 3. After that,
                        // non-forced starts draw from 0 to 2.
                        if (PlayerPrefs.HasKey("key1open" + GameSetting.IDRestaurant))
                        {
                            if (GameSetting.Num_Levels == 12 && MapController.instance != null)
                            {
                                rand = 3;
                                UserDataUtils.SetInt("key2open" + GameSetting.IDRestaurant, 1);
                            }
                            else
                            {
                                rand = UnityEngine.Random.Range(0, 3);
                            }

                        }
                        else
                        {
                            if (GameSetting.Num_Levels == 3 && MapController.instance != null)
                            {
                                rand = 2;
                                UserDataUtils.SetInt("key1open" + GameSetting.IDRestaurant, 1);
                            }
                            else
                            {
                                // Range(0, 1) can only return 0.
                                rand = UnityEngine.Random.Range(0, 1);
                            }
                        }
                    }
                }
            }


            // The index chosen above selects the burger recipe.
            OnSetDataBurger(rand);

        }
        else
        if (GameSetting.IDRestaurant == 2)
        {
            // Restaurant 2 starts its ladder at key4open2, unlocked on level 33, then keys 5, 6
            // and 7 on levels 35, 41 and 43.
            if (PlayerPrefs.HasKey("key7open" + GameSetting.IDRestaurant))
            {
                rand = UnityEngine.Random.Range(0, 7);
            }
            else
            if (PlayerPrefs.HasKey("key6open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 43 && MapController.instance != null)
                {
                    rand = 6;
                    UserDataUtils.SetInt("key7open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = UnityEngine.Random.Range(0, 5);
                }
            }
            else
            {
                if (PlayerPrefs.HasKey("key5open" + GameSetting.IDRestaurant))
                {
                    if (GameSetting.Num_Levels == 41 && MapController.instance != null)
                    {
                        rand = 4;
                        UserDataUtils.SetInt("key6open" + GameSetting.IDRestaurant, 1);
                    }
                    else
                    {
                        rand = UnityEngine.Random.Range(0, 3);
                    }

                }
                else
                {
                    if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
                    {
                        if (GameSetting.Num_Levels == 35 && MapController.instance != null)
                        {
                            rand = 2;
                            UserDataUtils.SetInt("key5open" + GameSetting.IDRestaurant, 1);
                        }
                        else
                        {
                            rand = UnityEngine.Random.Range(0, 2);
                        }
                    }
                    else
                    {
                        // Before key4open2 exists, level 33 with the map forces recipe 1 and
                        // writes the first flag; every other start gets recipe 0.
                        if (GameSetting.Num_Levels == 33 && MapController.instance != null)
                        {
                            rand = 1;
                            UserDataUtils.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                        }
                        else
                        {
                            rand = 0;
                        }
                    }
                }
            }


            // The index chosen above selects the BBQ recipe.
            OnSetDataBBQ(rand);
        }
        else
        if (GameSetting.IDRestaurant == 3)
        {
            // Restaurant 3 uses key4open3 to key8open3, unlocked on levels 74, 76, 80, 90 and 93.
            if (PlayerPrefs.HasKey("key8open" + GameSetting.IDRestaurant))
            {
                rand = UnityEngine.Random.Range(0, 6);
            }
            else
            {
                if (PlayerPrefs.HasKey("key7open" + GameSetting.IDRestaurant))
                {
                    if (GameSetting.Num_Levels == 93 && MapController.instance != null)
                    {
                        rand = 5;
                        UserDataUtils.SetInt("key8open" + GameSetting.IDRestaurant, 1);
                    }
                    else
                    {
                        rand = UnityEngine.Random.Range(0, 5);
                    }
                }
                else
                {
                    if (PlayerPrefs.HasKey("key6open" + GameSetting.IDRestaurant))
                    {
                        if (GameSetting.Num_Levels == 90 && MapController.instance != null)
                        {
                            rand = 4;
                            UserDataUtils.SetInt("key7open" + GameSetting.IDRestaurant, 1);
                        }
                        else
                        {
                            rand = UnityEngine.Random.Range(0, 4);
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.HasKey("key5open" + GameSetting.IDRestaurant))
                        {
                            if (GameSetting.Num_Levels == 80 && MapController.instance != null)
                            {
                                rand = 3;
                                UserDataUtils.SetInt("key6open" + GameSetting.IDRestaurant, 1);
                            }
                            else
                            {
                                rand = UnityEngine.Random.Range(0, 3);
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
                            {
                                if (GameSetting.Num_Levels == 76 && MapController.instance != null)
                                {
                                    rand = 2;
                                    UserDataUtils.SetInt("key5open" + GameSetting.IDRestaurant, 1);
                                }
                                else
                                {
                                    rand = UnityEngine.Random.Range(0, 2);
                                }
                            }
                            else
                            {
                                // Example: no flags and level 74 with the map gives rand 1 and
                                // writes key4open3. A later start on level 75 then draws Range(0,
                                // 2), which is 0 or 1.
                                if (GameSetting.Num_Levels == 74 && MapController.instance != null)
                                {
                                    rand = 1;
                                    UserDataUtils.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                                }
                                else
                                {
                                    rand = 0;
                                }
                            }

                        }
                    }
                }
            }

            // The index chosen above selects the seafood recipe.
            OnSetDataSeafood(rand);
        }
        else
        {
            // Any IDRestaurant other than 1, 2 or 3 falls here and gets the steak house ladder,
            // using levels 113, 115, 117, 125 and 127.
            if (PlayerPrefs.HasKey("key8open" + GameSetting.IDRestaurant))
            {
                rand = UnityEngine.Random.Range(0, 6);
            }
            else
            {
                if (PlayerPrefs.HasKey("key7open" + GameSetting.IDRestaurant))
                {
                    if (GameSetting.Num_Levels == 127 && MapController.instance != null)
                    {
                        rand = 5;
                        UserDataUtils.SetInt("key8open" + GameSetting.IDRestaurant, 1);
                    }
                    else
                    {
                        rand = UnityEngine.Random.Range(0, 5);
                    }
                }
                else
                {
                    if (PlayerPrefs.HasKey("key6open" + GameSetting.IDRestaurant))
                    {
                        if (GameSetting.Num_Levels == 125 && MapController.instance != null)
                        {
                            rand = 4;
                            UserDataUtils.SetInt("key7open" + GameSetting.IDRestaurant, 1);
                        }
                        else
                        {
                            rand = UnityEngine.Random.Range(0, 4);
                        }
                    }
                    else
                    {
                        if (PlayerPrefs.HasKey("key5open" + GameSetting.IDRestaurant))
                        {
                            if (GameSetting.Num_Levels == 117 && MapController.instance != null)
                            {
                                rand = 3;
                                UserDataUtils.SetInt("key6open" + GameSetting.IDRestaurant, 1);
                            }
                            else
                            {
                                rand = UnityEngine.Random.Range(0, 3);
                            }
                        }
                        else
                        {
                            if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
                            {
                                if (GameSetting.Num_Levels == 115 && MapController.instance != null)
                                {
                                    rand = 2;
                                    UserDataUtils.SetInt("key5open" + GameSetting.IDRestaurant, 1);
                                }
                                else
                                {
                                    rand = UnityEngine.Random.Range(0, 2);
                                }
                            }
                            else
                            {
                                if (GameSetting.Num_Levels == 113 && MapController.instance != null)
                                {
                                    rand = 1;
                                    UserDataUtils.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                                }
                                else
                                {
                                    rand = 0;
                                }
                            }

                        }
                    }
                }
            }
            // The index chosen above selects the steak house recipe.
            OnSetDataSteakHouse(rand);
        }
    }

    /// <summary>
    /// Each recipe builds on an earlier one in its line: even ids use ingredients 0, 1 and 4,
    /// adding 6 and then 8, while odd ids use 2, 3 and 5, adding 7 and then 9. Recipes 0 and 1 go
    /// to panel 0, 2 and 3 to panel 1, and 4 and 5 to panel 2. An id outside 0 to 5 matches no
    /// case, so no panel or sprite is changed.
    /// </summary>
    void OnSetDataSteakHouse(int idFood)
    {
        switch (idFood)
        {
            case 0:

                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodSteakHouse[0],
                        spriteFoodSteakHouse[1],
                        spriteFoodSteakHouse[4],
                        spriteFoodCompleteSteakHouse[0]
                });

                break;
            case 1:

                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodSteakHouse[2],
                        spriteFoodSteakHouse[3],
                        spriteFoodSteakHouse[5],
                        spriteFoodCompleteSteakHouse[8]
                });

                break;
            case 2:
                OnSetDataPanel1(new Sprite[]
                {
                        spriteFoodSteakHouse[0],
                        spriteFoodSteakHouse[1],
                        spriteFoodSteakHouse[4],
                        spriteFoodSteakHouse[6],
                        spriteFoodCompleteSteakHouse[1]
                });
                break;
            case 3:
                OnSetDataPanel1(new Sprite[]
                {
                        spriteFoodSteakHouse[2],
                        spriteFoodSteakHouse[3],
                        spriteFoodSteakHouse[7],
                        spriteFoodSteakHouse[5],
                        spriteFoodCompleteSteakHouse[9]
                });
                break;
            case 4:
                OnSetDataPanel2(new Sprite[]
                {
                        spriteFoodSteakHouse[0],
                        spriteFoodSteakHouse[1],
                        spriteFoodSteakHouse[4],
                        spriteFoodSteakHouse[6],
                        spriteFoodSteakHouse[8],
                        spriteFoodCompleteSteakHouse[3]
                });
                break;
            case 5:
                OnSetDataPanel2(new Sprite[]
                {
                        spriteFoodSteakHouse[2],
                        spriteFoodSteakHouse[3],
                        spriteFoodSteakHouse[5],
                        spriteFoodSteakHouse[7],
                        spriteFoodSteakHouse[9],
                        spriteFoodCompleteSteakHouse[10]
                });
                break;
        }
    }

    /// <summary>
    /// Even ids start from ingredients 0 and 1, and odd ids start from 3 and 4. Ids 0 to 3 use
    /// panel 0 with four sprites, and ids 4 and 5 use panel 1 with five. Any other id changes
    /// nothing.
    /// </summary>
    void OnSetDataSeafood(int idFood)
    {
        switch (idFood)
        {
            case 0:

                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodSeafood[0],
                        spriteFoodSeafood[1],
                        spriteFoodSeafood[2],
                        spriteFoodCompleteSeafood[0]
                });

                break;
            case 1:

                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodSeafood[3],
                        spriteFoodSeafood[4],
                        spriteFoodSeafood[2],
                        spriteFoodCompleteSeafood[1]
                });

                break;
            case 2:
                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodSeafood[0],
                        spriteFoodSeafood[1],
                        spriteFoodSeafood[5],
                        spriteFoodCompleteSeafood[3]
                });
                break;
            case 3:
                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodSeafood[3],
                        spriteFoodSeafood[4],
                        spriteFoodSeafood[7],
                        spriteFoodCompleteSeafood[5]
                });
                break;
            case 4:
                OnSetDataPanel1(new Sprite[]
                {
                        spriteFoodSeafood[0],
                        spriteFoodSeafood[1],
                        spriteFoodSeafood[6],
                        spriteFoodSeafood[5],
                        spriteFoodCompleteSeafood[4]
                });
                break;
            case 5:
                OnSetDataPanel1(new Sprite[]
                {
                        spriteFoodSeafood[3],
                        spriteFoodSeafood[4],
                        spriteFoodSeafood[8],
                        spriteFoodSeafood[7],
                        spriteFoodCompleteSeafood[6]
                });
                break;
        }
    }

    /// <summary>
    /// Recipes 0, 2, 3 and 4 share ingredients 0 to 2, and recipes 1, 5 and 6 share ingredients 5
    /// and 6. Any id outside 0 to 6 changes nothing.
    /// </summary>
    void OnSetDataBBQ(int idFood)
    {
        switch (idFood)
        {
            case 0:

                // BBQ ingredient indices reach 8 and finished-dish indices reach 6, so those
                // arrays need at least 9 and 7 entries. Recipes 0 to 3 and 5 share panel 0 and
                // recipes 4 and 6 share panel 1.
                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodBBQ[0],
                        spriteFoodBBQ[1],
                        spriteFoodBBQ[2],
                        spriteFoodCompleteBBQ[0]
                });

                break;
            case 1:

                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodBBQ[5],
                        spriteFoodBBQ[6],
                        spriteFoodBBQ[7],
                        spriteFoodCompleteBBQ[4]
                });

                break;
            case 2:
                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodBBQ[0],
                        spriteFoodBBQ[1],
                        spriteFoodBBQ[2],
                        spriteFoodBBQ[3],
                        spriteFoodCompleteBBQ[1]
                });
                break;
            case 3:
                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodBBQ[0],
                        spriteFoodBBQ[1],
                        spriteFoodBBQ[2],
                        spriteFoodBBQ[4],
                        spriteFoodCompleteBBQ[2]
                });
                break;
            case 4:
                OnSetDataPanel1(new Sprite[]
                {
                        spriteFoodBBQ[0],
                        spriteFoodBBQ[1],
                        spriteFoodBBQ[2],
                        spriteFoodBBQ[3],
                        spriteFoodBBQ[4],
                        spriteFoodCompleteBBQ[3]
                });
                break;
            case 5:
                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodBBQ[5],
                        spriteFoodBBQ[6],
                        spriteFoodBBQ[8],
                        spriteFoodCompleteBBQ[5]
                });
                break;
            case 6:
                OnSetDataPanel1(new Sprite[]
                {
                        spriteFoodBBQ[5],
                        spriteFoodBBQ[6],
                        spriteFoodBBQ[7],
                        spriteFoodBBQ[8],
                        spriteFoodCompleteBBQ[6]
                });
                break;
        }
    }

    /// <summary>
    /// Ids 0 to 2 use panel 0, 3 and 4 use panel 1, and 5 and 6 use panel 2. Any id outside 0 to 6
    /// changes nothing.
    /// </summary>
    void OnSetDataBurger(int idFood)
    {
        switch (idFood)
        {
            case 0:

                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodBurger[0],
                        spriteFoodBurger[1],
                        spriteFoodBurger[2],
                        spriteFoodCompleteBurger[0]
                });

                break;
            case 1:

                OnSetDataPanel0(new Sprite[]
                {
                        spriteFoodBurger[3],
                        spriteFoodBurger[4],
                        spriteFoodBurger[5],
                        spriteFoodCompleteBurger[1]
                });

                break;
            case 2:
                OnSetDataPanel0(new Sprite[]
               {
                        spriteFoodBurger[3],
                        spriteFoodBurger[4],
                        spriteFoodBurger[5],
                        spriteFoodCompleteBurger[1]
               });
                break;
            case 3:
                OnSetDataPanel1(new Sprite[]
                {
                        spriteFoodBurger[3],
                        spriteFoodBurger[4],
                        spriteFoodBurger[8],
                        spriteFoodBurger[5],
                        spriteFoodCompleteBurger[5]
                });
                break;
            case 4:
                OnSetDataPanel1(new Sprite[]
                {
                        spriteFoodBurger[0],
                        spriteFoodBurger[1],
                        spriteFoodBurger[7],
                        spriteFoodBurger[2],
                        spriteFoodCompleteBurger[2]
                });
                break;
            case 5:
                OnSetDataPanel2(new Sprite[]
                {
                        spriteFoodBurger[0],
                        spriteFoodBurger[1],
                        spriteFoodBurger[2],
                        spriteFoodBurger[6],
                        spriteFoodBurger[7],
                        spriteFoodCompleteBurger[4]
                });
                break;
            case 6:
                OnSetDataPanel2(new Sprite[]
                {
                        spriteFoodBurger[0],
                        spriteFoodBurger[1],
                        spriteFoodBurger[2],
                        spriteFoodBurger[6],
                        spriteFoodBurger[7],
                        spriteFoodCompleteBurger[4]
                });
                break;
        }
    }

    /// <summary>
    /// Switches all three panels so only panel0 shows. Entries past imgBox0.Length get no box, but
    /// the last entry still reaches imgIcon through OnSetImg.
    /// </summary>
    void OnSetDataPanel0(Sprite[] spriteFood)
    {
        panel0.SetActive(true);
        panel1.SetActive(false);
        panel2.SetActive(false);
        for (int i = 0; i < imgBox0.Length; i++)
        {
            imgBox0[i].sprite = spriteFood[i];
        }
        OnSetImg(spriteFood);
    }

    /// <summary>
    /// Same steps as OnSetDataPanel0, but for panel1 and imgBox1.
    /// </summary>
    void OnSetDataPanel1(Sprite[] spriteFood)
    {
        panel0.SetActive(false);
        panel1.SetActive(true);
        panel2.SetActive(false);
        for (int i = 0; i < imgBox1.Length; i++)
        {
            imgBox1[i].sprite = spriteFood[i];
        }
        OnSetImg(spriteFood);
    }

    /// <summary>
    /// Same steps as OnSetDataPanel0, but for panel2 and imgBox2.
    /// </summary>
    void OnSetDataPanel2(Sprite[] spriteFood)
    {
        panel0.SetActive(false);
        panel1.SetActive(false);
        panel2.SetActive(true);
        for (int i = 0; i < imgBox2.Length; i++)
        {
            imgBox2[i].sprite = spriteFood[i];
        }
        OnSetImg(spriteFood);
    }

    /// <summary>
    /// Takes the final element, so each recipe array must list its finished dish last. An empty
    /// array would index -1 and throw.
    /// </summary>
    void OnSetImg(Sprite[] spriteFood)
    {
        imgIcon.sprite = spriteFood[spriteFood.Length - 1];
    }
}
