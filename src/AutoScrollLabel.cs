/*
 * Scrolls the parent UI panel upward at a fixed speed until it passes a set height. It shifts the
 * panel's clip range the opposite way, so the visible window stays put while the content moves.
 * Start caches the parent's start position and clip y, ScrollFromStart restores them and turns
 * scrolling on, and Update advances the scroll each frame.
 */
using UnityEngine;

public class AutoScrollLabel:MonoBehaviour
{
	private bool scrolling;
	private Vector3 _panelOrigPosition;
	private UIPanel _panel;
	private float scrollSpeed = 20f;
	private float scrollYLevel = 2624f;
	
	private static AutoScrollLabel _instance;
	private float _origClipY;
	private float _yGap;
	
	void Start()
	{
		_instance = this;
		
		 
		
		_panelOrigPosition = this.transform.parent.localPosition;

		_panel = (UIPanel)this.transform.parent.GetComponent(typeof(UIPanel));
		_origClipY = _panel.clipRange.y;
		
		_yGap = _panelOrigPosition.y - _origClipY;
		
	}
	
	void Update()
	{
		if(scrolling)
		{
			if(transform.parent.localPosition.y> scrollYLevel)
			{
				transform.parent.localPosition = new Vector3(transform.parent.localPosition.x, scrollYLevel, transform.parent.localPosition.z);
				scrolling = false;
			}
			else
			{
				transform.parent.localPosition = new Vector3(transform.parent.localPosition.x, transform.parent.localPosition.y + scrollSpeed*Time.deltaTime, transform.parent.localPosition.z);
				// Clip y drops by the total distance moved. For example, 0.5 s at speed 20 lifts
				// the panel 10 and lowers clip y by 10.
				_panel.clipRange = new Vector4(_panel.clipRange.x, _origClipY-(transform.parent.localPosition.y - _panelOrigPosition.y), _panel.clipRange.z, _panel.clipRange.w);
			}
		}
	}
	
	public static AutoScrollLabel GetInstance()
	{
		return _instance;
	}
	
	public void ScrollFromStart()
	{
		this.transform.parent.localPosition = _panelOrigPosition;
		_panel.clipRange = new Vector4(_panel.clipRange.x, _origClipY, _panel.clipRange.z, _panel.clipRange.w);
		
		scrolling = true;
	}

}
