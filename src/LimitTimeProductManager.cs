using UnityEngine;

public class LimitTimeProductManager : MonoBehaviour
{
	public const string OFFER_DISABLED_RECORD = "LimitOfferDisabledRecord";
	public const string OFFER_START_TIME_RECORD = "LimitOfferStartTimeRecord";
	public const int OFFER_TIME = 48 * 60 * 60;		//seconds the offer lasts after it is first shown

	//contents of the limited-time pack (sku fb_dpackl)
	public const int OFFER_DIAMOND = 10;
	public const int OFFER_CORN = 500;
	public const int OFFER_HEART = 5;
	public const int OFFER_BOOSTER_1 = 1;
	public const int OFFER_BOOSTER_2 = 1;
	public const int OFFER_BOOSTER_3 = 1;
	public const int OFFER_BOOSTER_4 = 1;

	private static LimitTimeProductManager _instance;
	private bool _offerNotifyed = false;

	public static LimitTimeProductManager GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	public bool OfferNotifyed
	{
		get
		{
			return _offerNotifyed;
		}
		set
		{
			_offerNotifyed = value;
			if (_offerNotifyed && PlayerPrefs.GetString(OFFER_START_TIME_RECORD, string.Empty).Equals(string.Empty))
			{
				PlayerPrefs.SetString(OFFER_START_TIME_RECORD, System.DateTime.Now.ToString());
				PlayerPrefs.Save();
			}
		}
	}

	public bool IsOfferEnable()
	{
		if (PlayerPrefs.GetInt(OFFER_DISABLED_RECORD, 0) == 1)
		{
			return false;
		}
		string record = PlayerPrefs.GetString(OFFER_START_TIME_RECORD, string.Empty);
		if (record.Equals(string.Empty))
		{
			return true;
		}
		return System.DateTime.Now.Subtract(System.DateTime.Parse(record)).TotalSeconds < OFFER_TIME;
	}

	public void GetOfferNums(out int diamond, out int corn, out int heart, out int booster1, out int booster2, out int booster3, out int booster4)
	{
		diamond = OFFER_DIAMOND;
		corn = OFFER_CORN;
		heart = OFFER_HEART;
		booster1 = OFFER_BOOSTER_1;
		booster2 = OFFER_BOOSTER_2;
		booster3 = OFFER_BOOSTER_3;
		booster4 = OFFER_BOOSTER_4;
	}

	public void DisalbeCurrentOffer()
	{
		PlayerPrefs.SetInt(OFFER_DISABLED_RECORD, 1);
		PlayerPrefs.Save();
	}
}
