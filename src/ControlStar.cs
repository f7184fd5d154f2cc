/*
 * Reveals star icons one at a time: 0.25 s after Start, then every 0.55 s, ActiveStar activates
 * the next starIcon entry until numberStar are shown.
 */
using UnityEngine;
using UnityEngine.UI;


public class ControlStar : MonoBehaviour
{
    public int numberStar = 0;
    public static ControlStar intance;
    public GameObject[] starIcon;
    int starsShown = 0;
    private void Awake()
    {
        intance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("ActiveStar", 0.25f, 0.55f);
    }
    private void ActiveStar()
    {
        // Checked on each tick, so numberStar may still be set after Start.
        if(starsShown == numberStar)
        {
            return;
        }
        starIcon[starsShown].SetActive(true);
        starsShown++;

    }
}
