/*
 * Picks one like effect by line number, writes its settings and then switches it on. Other code
 * reaches the component through the static Instance. The effect shows only for level types 3, 10,
 * 12, 13 and 15. The restaurant ID chooses which per-line table is applied, and only restaurant 1
 * also moves the effect.
 */
using UnityEngine;

public class ManageLike : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no check, so if several ManageLike components exist, callers reach
    /// the one whose Awake ran last.
    /// </summary>
    public static ManageLike Instance { get; set; }
    /// <summary>
    /// Indexed directly by the line number given to ShowLikeEffect. Entries 0 to 5 are the ones
    /// that get settings below, and an index past the array length throws IndexOutOfRangeException.
    /// </summary>
    [SerializeField] private LikeEffect[] LstObjLikes;
    private void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// IndexLine selects both the array entry and its settings. For example, level type 10 in
    /// restaurant 1 with IndexLine 2 moves entry 2 to (-231, 256, 0), sets path Line3 and _time
    /// 0.5, then activates it. Any level type not listed in the switch does nothing.
    /// </summary>
    public void ShowLikeEffect(int IndexLine)
    {
        switch (GameSetting.Type_Level)
        {
            case 3:
            case 10:
            case 12:
            case 13:
            case 15:
                // Restaurant 1 is the only branch that sets localPosition; the other restaurants
                // keep whatever position the effect already has. Restaurant IDs outside 1 to 4
                // apply no settings but still reach the activation after the branches.
                if (GameSetting.IDRestaurant == 1)
                {
                    switch (IndexLine)
                    {
                        case 0:
                            LstObjLikes[IndexLine].transform.localPosition = new Vector3(-505, 117.2f, 0);
                            LstObjLikes[IndexLine].path = "Line1";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 1:
                            LstObjLikes[IndexLine].transform.localPosition = new Vector3(-303, 117.2f, 0);
                            LstObjLikes[IndexLine].path = "Line2";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 2:
                            LstObjLikes[IndexLine].transform.localPosition = new Vector3(-231, 256f, 0);
                            LstObjLikes[IndexLine].path = "Line3";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                        case 3:
                            LstObjLikes[IndexLine].transform.localPosition = new Vector3(7, 256f, 0);
                            LstObjLikes[IndexLine].path = "Line4";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                        case 4:
                            LstObjLikes[IndexLine].transform.localPosition = new Vector3(207.9f, 256f, 0);
                            LstObjLikes[IndexLine].path = "Line5";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                        case 5:
                            LstObjLikes[IndexLine].transform.localPosition = new Vector3(439, 256, 0);
                            LstObjLikes[IndexLine].path = "Line6";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                    }
                }
                else if (GameSetting.IDRestaurant == 2)
                {
                    switch (IndexLine)
                    {
                        case 0:
                            LstObjLikes[IndexLine].path = "Line1";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 1:
                            LstObjLikes[IndexLine].path = "Line2";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 2:
                            LstObjLikes[IndexLine].path = "Line3";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 3:
                            LstObjLikes[IndexLine].path = "Line4";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                        case 4:
                            LstObjLikes[IndexLine].path = "Line5";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                        case 5:
                            LstObjLikes[IndexLine].path = "Line6";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                    }
                }
                else if (GameSetting.IDRestaurant == 3)
                {
                    switch (IndexLine)
                    {
                        case 0:
                            LstObjLikes[IndexLine].path = "Line1";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 1:
                            LstObjLikes[IndexLine].path = "Line2";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 2:
                            LstObjLikes[IndexLine].path = "Line3";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 3:
                            LstObjLikes[IndexLine].path = "Line4";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                        case 4:
                            LstObjLikes[IndexLine].path = "Line5";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                        case 5:
                            LstObjLikes[IndexLine].path = "Line6";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                    }
                }
                else if (GameSetting.IDRestaurant == 4)
                {
                    switch (IndexLine)
                    {
                        case 0:
                            LstObjLikes[IndexLine].path = "Line1";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 1:
                            LstObjLikes[IndexLine].path = "Line2";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 2:
                            LstObjLikes[IndexLine].path = "Line3";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                        case 3:
                            LstObjLikes[IndexLine].path = "Line4";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                        case 4:
                            LstObjLikes[IndexLine].path = "Line5";
                            LstObjLikes[IndexLine]._time = 0.5f;
                            break;
                        case 5:
                            LstObjLikes[IndexLine].path = "Line6";
                            LstObjLikes[IndexLine]._time = 1;
                            break;
                    }
                }
                // Runs for every restaurant in these level types after the branches. An IndexLine
                // outside 0 to 5 therefore still activates its entry, with whatever path and _time
                // it held before. Settings are written first, so they are already on the object
                // when it turns on.
                LstObjLikes[IndexLine].gameObject.SetActive(true);
                break;
            // Level types 11 and 14 show no like effect, the same outcome as any type not listed.
            case 11:
                break;
            case 14:
                break;
        }
    }
}
