/*
 * Collects static UI helpers and shared tween timing and scale presets. It logs Facebook app
 * events, sets the alpha of an Image or Text, and animates a number counting up or down in a Text
 * with DOTween. It also attaches a click handler to an EventTrigger without adding a second one.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using System.Collections.Generic;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace GameSupport
{
    public class GameSupportUI
    {
        /// <summary>
        /// Shared timing and scale presets; they are mutable statics, so assigning one changes it
        /// for every caller.
        /// </summary>
        public static float timeLoadFade = 2.0f;
        public static float timeLoadFill = 2.0f;
        public static float timeStart = 0.5f;
        public static float timeStart1 = 0.13f;
        public static float timeStart2 = 0.2f;
        public static float timeStart005 = 0.05f;
        public static float timeStart15 = 0.15f;
        public static float timeStart3 = 0.3f;
        public static float timeClose = 0.1f;
        public static float timeClose15 = 0.15f;
        public static float timeClose3 = 0.33f;
        public static float timeFade = 0.4f;
        public static float timeFade1 = 1.0f;
        public static float fadeAmount = 0.5f;
        public static float fadeAmount0 = 0f;
        public static float fadeAmount1 = 1f;
        public static Vector3 endScale = new Vector3(0.7f, 0.7f, 0.7f);
        public static Vector3 endScale09 = new Vector3(0.9f, 0.9f, 0.9f);
        public static Vector3 endScale095 = new Vector3(0.95f, 0.95f, 0.9f);
        public static Vector3 startScale = new Vector3(1.02f, 1.02f, 1.02f);
        public static Vector3 startScale11 = new Vector3(1.1f, 1.1f, 1.1f);
        public static Vector3 startScale1101 = new Vector3(1.00f, 1.01f, 1);
        public static Vector3 startScale10797 = new Vector3(1.08f, 0.97f, 1.1f);
        public static Vector3 startScale12 = new Vector3(1.2f, 1.2f, 1.2f);
        public static Vector3 realScale = new Vector3(1, 1, 1);
        public static Vector3 zezoScale = new Vector3(0f, 0f, 0f);


        public static void OnLogEvent(string eventName, int data)
        {
            // Does nothing until the Facebook SDK is initialized; otherwise it logs the event with
            // value 1 and one parameter keyed by the event name, so ("win", 5) sends {win: 5}.
            if (!FB.IsInitialized)
            {
                return;
            }

            var eventParams = new Dictionary<string, object>();
            eventParams[eventName] = data;
            FB.LogAppEvent(
                eventName,
                1,
                eventParams
            );
        }

        /// <summary>
        /// The int alpha is written into the 0 to 1 alpha channel, so in practice 0 hides and 1
        /// shows the image, keeping its RGB.
        /// </summary>
        public static void OnSetAlphaImage(Image img, int alpha = 0)
        {
            Color tempColor = img.color;
            tempColor.a = alpha;
            img.color = tempColor;
        }

        /// <summary>
        /// Same as OnSetAlphaImage, for Text.
        /// </summary>
        public static void OnSetAlphaText(Text txt, int alpha = 0)
        {
            Color tempColor = txt.color;
            tempColor.a = alpha;
            txt.color = tempColor;
        }

        public static bool OnCheckIPADDevice()
        {
            if (GameSetting.isSceneIPAD)
            {
                return true;
            }
            return false;
        }

        public static bool OnGetNetworkStatus()
        {
            return true;
        }

        /// <summary>
        /// Tweens a local int from countFrom to countTo and rewrites the text on each update, so 0
        /// to 100 with strAdd "x" ends on "x100"; SetUpdate(true) keeps it running while
        /// Time.timeScale is 0.
        /// </summary>
        public static void OnPlayCountEffect(int countFrom, int countTo, float timeCount, Text txtCount, string strAdd = "", Action callBack = null)
        {
            int counNum = countFrom;
            DOTween.To(() => { return counNum; }, x => counNum = x, countTo, timeCount).SetUpdate(true).OnUpdate(delegate ()
            {
                txtCount.text = strAdd + counNum.ToString();
            }).OnComplete(delegate ()
            {
                if(callBack != null)
                {
                    callBack();
                }
            });
        }

        /// <summary>
        /// Adds a click listener only if the trigger has no PointerClick entry yet, so repeated
        /// calls don't stack; if one exists, the new callBack is dropped and the old one stays.
        /// </summary>
        public static void OnInitButton(EventTrigger trigger, UnityAction callBack)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerClick;
            entry.callback.AddListener((data) => { callBack(); });
            if (trigger.triggers.Count > 0)
            {
                foreach (var evenTrigger in trigger.triggers)
                {
                    if (evenTrigger.eventID == entry.eventID)
                    {
                        return;
                    }
                }
            }
            trigger.triggers.Add(entry);
        }
    }
}
