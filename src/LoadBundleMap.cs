/*
 * Fills the map page images and the icon with sprites from the map bundle, caching them in
 * GameSetting lists that later enables can reuse.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LoadBundleMap : MonoBehaviour
{
    [SerializeField]
    private Image[] LstPageMap;
    [SerializeField]
    private Image[] LstIconRes;
    private void OnEnable()
    {
        // The cache is reused only outside gameplay and once it exists; it must hold at least as
        // many sprites as LstPageMap has images.
        if (!GameSetting.isPlayGame&&GameSetting.LstPagemapBunde!=null)
        {
            for (int i = 0; i < LstPageMap.Length; i++)
            {
                LstPageMap[i].sprite = GameSetting.LstPagemapBunde[i];
            }
            LstIconRes[0].sprite = GameSetting.LstIconResBundle[0];
        }
        else
        {
            // Otherwise the cache is rebuilt from scratch: page image i gets the sprite named
            // "page" + (i + 4), so i = 0 gives "page4".
            GameSetting.LstPagemapBunde = new List<Sprite>();
            GameSetting.LstIconResBundle = new List<Sprite>();
            for (int i = 0; i < LstPageMap.Length; i++)
            {
                Sprite _sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleMap, "page" + (i + 4));
                GameSetting.LstPagemapBunde.Add(_sprite);
                LstPageMap[i].sprite = _sprite;
            }
            Sprite iconRes = GameSetting.Sprite_FoodDone(GameSetting.myBundleMap, "ic-map-bbq");
            GameSetting.LstIconResBundle.Add(iconRes);
            LstIconRes[0].sprite = iconRes;
        }
    }
}
