using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A guest's pay bubble (the chair guest's BubblePayment or the bar guest's tip bubble). The guest
/// adds the price to NumCoins and sets the tip, then ClickBubbleCoins shows the coins on the seat
/// (id: 1-2 the bar seats, 3-6 the chairs), where they wait after the guest has gone. Tapping the
/// bubble pays them into the level; a bar guest then leaves.
/// While a bubble waits the level cannot end, and its seat counts as taken for the spawner.
/// </summary>
public class ClickCoin : MonoBehaviour
{
    public int id;
    public int NumCoins;
    public int NumCoinsTIP;
    public Text txtCoins;

    CustomerObject _customer;
    Transform _home;
    bool isWaiting, isBar;

    public void ClickBubbleCoins()
    {
        if (_customer == null)
        {
            _customer = GetComponentInParent<CustomerObject>();
            _home = transform.parent;
        }
        txtCoins.text = (NumCoins + NumCoinsTIP).ToString();
        isBar = _customer != null && _customer.MoveTarget == Target.GOTOBAR;
        // A seated guest walks away a second later; the coins stay on the chair.
        if (_customer != null && !isBar) transform.SetParent(_customer.transform.parent, true);
        gameObject.SetActive(true);
        if (isWaiting) return;
        isWaiting = true;
        if (GameSetting.IDRestaurant == 1) Singleton<GamePlay>.Instance.CountCoinsTip++;
        else Singleton<GameManage>.Instance.CountCoinsTip++;
    }

    /// <summary>The bubble's button.</summary>
    public void OnClickCoins()
    {
        if (!isWaiting) return;
        isWaiting = false;
        GameSetting.Current_Coins += NumCoins + NumCoinsTIP;
        GameSetting.Coins_Tip += NumCoinsTIP;
        NumCoins = NumCoinsTIP = 0;
        GameSetting.CountPointNull--;
        if (GameSetting.IDRestaurant == 1) Singleton<GamePlay>.Instance.CountCoinsTip--;
        else Singleton<GameManage>.Instance.CountCoinsTip--;
        TopBar.instance.updateProgressCoin();
        AudioManage.instance.PlayGetCoins();
        gameObject.SetActive(false);
        if (_home != null) transform.SetParent(_home, false);
        if (isBar) _customer.LestDoneServe();
    }
}
