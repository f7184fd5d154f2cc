/*
 * Fills every boost-count label of a combo offer with "x" followed by the multiplier GameSetting
 * holds for combo IDCombo, once in Start. Example: IDCombo 2 with Cb2_BoostX = 3 sets each label
 * to "x3".
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class ComboIAP : MonoBehaviour
{
    /// <summary>
    /// Only values 1 to 4 are handled; other values leave the labels as set in the scene. It is
    /// read once in Start, so later changes do not refresh the labels.
    /// </summary>
    public int IDCombo;
    [SerializeField]
    private Text[] LstTxtBoostNum;
    
	//// Use this for initialization
	void Start ()
    {
        SetInfoCombo();
	}

    private void SetInfoCombo()
    {
        switch (IDCombo)
        {
            case 1:
                SetCombo1();
                break;
            case 2:
                SetCombo2();
                break;
            case 3:
                SetCombo3();
                break;
            case 4:
                SetCombo4();
                break;
            default:
                break;
        }
    }

    private void SetCombo1()
    {
        for(int n = 0; n < LstTxtBoostNum.Length; n++)
        {
            LstTxtBoostNum[n].text = "x" + GameSetting.Cb1_BoostX;
        }
    }

    private void SetCombo2()
    {
        for (int n = 0; n < LstTxtBoostNum.Length; n++)
        {
            LstTxtBoostNum[n].text = "x" + GameSetting.Cb2_BoostX;
        }
    }

    private void SetCombo3()
    {
        for (int n = 0; n < LstTxtBoostNum.Length; n++)
        {
            LstTxtBoostNum[n].text = "x" + GameSetting.Cb3_BoostX;
        }
    }

    private void SetCombo4()
    {
        for (int n = 0; n < LstTxtBoostNum.Length; n++)
        {
            LstTxtBoostNum[n].text = "x" + GameSetting.Cb4_BoostX;
        }
    }
}
