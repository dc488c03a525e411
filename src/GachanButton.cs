/*
 * Only holds inspector references to an analytics tracker and to gacha objects and popups; it has
 * no methods.
 */
using UnityEngine;

public class GachanButton : MonoBehaviour
{

    public GoogleAnalyticsV3 googleAnalytics;

    public GameObject gachaActive;

    public GameObject gachaNew;

    public GameObject gachaOld;

    public GameObject popupGacha;

    public GameObject popupGachaFail;

    public GameObject buttonActive;

    public GameObject popupTrial;
}
