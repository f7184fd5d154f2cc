/*
 * Draws a QA cheat overlay with Unity's immediate-mode GUI, shown only while isDebugAndroid is
 * set. A toggle button switches toggleAds between -1 (nothing open) and 0 (cheat window open). The
 * open window offers buttons to force a game win or loss and to add coins, gems or hearts. Start
 * places the button by screen aspect ratio and keeps the object alive across scene loads.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using Syvaza_ExtensionLibrary;

namespace ExternalModules
{
    public class CheatForQA : Singleton<CheatForQA>
    {
        public bool isDebugAndroid;

        /// <summary>
        /// Only the starting x, width and height matter here: Start overwrites y, and OnGUI stores
        /// the rectangle GUI.Window returns, so the window keeps its dragged position.
        /// </summary>
        Rect windowRect0 = new Rect(20, 150, 200, 400);
        Rect rect = new Rect(0, 150, 100, 100);

        [SerializeField] private GUISkin guiSkin;
        string logText = "";
        string currentAds = "None";
        /// <summary>
        /// -1 means the window is hidden; 0 is both the window id passed to GUI.Window and the only
        /// page WindowFunction draws.
        /// </summary>
        int toggleAds = -1;
        float ratio = 0;
        void Start()
        {
            // A 1920x1080 landscape screen gives 1.78, so the button goes to y 150 and the window
            // to 300; a 1080x1920 portrait screen gives 0.56, so they go to 140 and 290.
            ratio = (float)Screen.width / (float)Screen.height;

            if (ratio > 1.4f)
            {
                rect.y = 150;
            }
            else rect.y = 140;

            windowRect0.y = rect.y + 150;

            ChangeText();
            DontDestroyOnLoad(this);
        }

        void OnGUI()
        {
            if (!isDebugAndroid) return;

            GUI.skin = guiSkin;
            GUI.depth = 0;
            if (GUI.Button(rect, currentAds))
            {
                // Cycles through two states: -1 becomes 0, and 0 becomes 1, which is reset at once
                // to -1.
                toggleAds++;
                if(toggleAds == 1)
                {
                    toggleAds = -1;
                }

                ChangeText();
            }

            GUI.depth = 1;
            if (toggleAds == -1) return;
            windowRect0 = GUI.Window(toggleAds, windowRect0, WindowFunction, currentAds);
        }

        void WindowFunction(int id)
        {
          
            if (id == 0)
            {
                if (GUI.Button(new Rect(25, 20, 150, 50), "GameWin"))
                {
                    // Restaurant id 1 sends the test code to GamePlay and every other id sends it
                    // to GameManage; 1 is sent by the GameWin button and 2 by GameLose.
                    if (GameSetting.IDRestaurant == 1)
                    {
                        Singleton<GamePlay>.Instance.TestButton(1);
                    }
                    else
                    {
                        Singleton<GameManage>.Instance.TestButton(1);
                    }
                }

                else if (GUI.Button(new Rect(25, 80, 150, 50), "GameLose"))
                {
                    if (GameSetting.IDRestaurant == 1)
                    {
                        Singleton<GamePlay>.Instance.TestButton(2);
                    }
                    else
                    {
                        Singleton<GameManage>.Instance.TestButton(2);
                    }
                }

                else if (GUI.Button(new Rect(25, 140, 150, 50), "Add Coins"))
                {
                    GameConstan.AddCoin(5000, true);
                }

                else if (GUI.Button(new Rect(25, 200, 150, 50), "Add Gems"))
                {
                    GameConstan.AddGem(100, true);

                }

                else if (GUI.Button(new Rect(25, 260, 150, 50), "Add Heart"))
                {
                    // Returning here also skips the log label below for that frame.
                    if (TopBarMap.Instance == null) return;
                    GameConstan.AddHeart(5);
                    TopBarMap.Instance.PlusHeart();
                }
            }

            GUI.Label(new Rect(25, 325, 150, 100), logText);
        }

        void ChangeText()
        {
            // The log text is cleared on every toggle.
            logText = "";
            switch (toggleAds)
            {
                case -1:
                    currentAds = "None";
                    break;

                case 0:
                    currentAds = "GameVar";
                    break;
            }
        }
    }
}
