/*
 * Shows one randomly picked localized loading tip each time the object is enabled. OnEnable first
 * fills all eleven tip strings, then isGamePlay picks the draw: any tip, or a map draw that
 * replaces tips for boosters not yet unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using I2.Loc;

public class ControlLoading : MonoBehaviour
{
    string[] textContent=new string[11];
    public Text tip;
    public bool isGamePlay;

    private void OnEnable()
    {
        for(int i=0;i<textContent.Length;i++){
            textContent[i]=LocalizationManager.GetTranslation("Tip"+(i+1), true, 0, true, false, null, null);
        }
        if(isGamePlay){
            OnShowTipsGamePlay();
        }else{
            OnShowTipsMap();
        }
    }
    void OnShowTipsGamePlay(){
        int rand = UnityEngine.Random.Range(0,textContent.Length);
        tip.text = textContent[rand];
    }
    void OnShowTipsMap()
    {
        int rand = UnityEngine.Random.Range(0, textContent.Length);
        // Each locked booster tip (4, 6, 5) is redrawn from 0 to 2; e.g. Levels below
        // LevBossterNofire with rand 4 gives 0, 1 or 2, which no later check matches.
        if (PlayerPrefs.GetInt("Levels") < GameSetting.LevBossterNofire && rand == 4)
        {
             rand = UnityEngine.Random.Range(0, 3);
        }
        if (PlayerPrefs.GetInt("Levels") < GameSetting.LevBossterSpeed && rand == 6)
        {
             rand = UnityEngine.Random.Range(0, 3);
        }
        if (PlayerPrefs.GetInt("Levels") < GameSetting.LevBossterPrice && rand == 5)
        {
             rand = UnityEngine.Random.Range(0, 3);
        }
        tip.text = textContent[rand];
    }
}
