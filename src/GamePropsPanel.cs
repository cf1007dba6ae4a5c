using UnityEngine;

public class GamePropsPanel : MonoBehaviour
{
	public const string PROPS_RECORD_PREFIX = "PropsRecordPrefix";
	public const int PROPS_COUNT = 5;
	private const float COLLAPSE_OFFSET_Y = -150f;

	public float tweenTime = 0.8f;

	private static GamePropsPanel _instance;
	private int[] _propsNum = new int[PROPS_COUNT + 1];
	private int _pressedProp = 0;
	private bool _collapsed = false;
	private Vector3 _origPos;

	public static GamePropsPanel GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
		_origPos = transform.localPosition;
		for (int i = 1; i <= PROPS_COUNT; i++)
		{
			_propsNum[i] = PlayerPrefs.GetInt(PROPS_RECORD_PREFIX + i.ToString(), 0);
		}
	}

	public void AddProp(int pIndex, int count)
	{
		_propsNum[pIndex] += count;
		PlayerPrefs.SetInt(PROPS_RECORD_PREFIX + pIndex.ToString(), _propsNum[pIndex]);
		PlayerPrefs.Save();
	}

	public void UseProp(int pIndex)
	{
		if (_propsNum[pIndex] > 0)
		{
			_propsNum[pIndex]--;
		}
		PlayerPrefs.SetInt(PROPS_RECORD_PREFIX + pIndex.ToString(), _propsNum[pIndex]);
		PlayerPrefs.Save();
	}

	public void ResetPropsButton()
	{
		_pressedProp = 0;
	}

	//an empty prop opens its purchase window, otherwise the prop is selected / unselected
	public void NotifyPropsButtonClicked(int pIndex)
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		if (_propsNum[pIndex] <= 0)
		{
			MessageWindow.GetInstance().ShowPurchaseBooster(pIndex);
			return;
		}
		if (_pressedProp == pIndex)
		{
			_pressedProp = 0;
		}
		else
		{
			_pressedProp = pIndex;
		}
	}

	public void NotifyPropsPanelCollapseButtonClicked()
	{
		_collapsed = !_collapsed;
		float y = _collapsed ? _origPos.y + COLLAPSE_OFFSET_Y : _origPos.y;
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(_origPos.x, y, _origPos.z), "time", tweenTime, "islocal", true));
	}
}
