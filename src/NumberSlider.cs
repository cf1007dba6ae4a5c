/*
 * Eases a UISlider toward a target value at a fixed 0.01 per frame. SetValue sets the target only
 * for values in 0 to 1, and Update moves or snaps the slider, then forces the foreground sprite
 * and slider to redraw.
 */
using UnityEngine;

public class	NumberSlider:MonoBehaviour
{
	
	private const float	STEP=0.01f;

	
	private UISlider						_slider;
	private UISlicedSprite					_foreground;
	
	void Start()	
	{
		_slider=GetComponent(typeof(UISlider)) as UISlider;
		_foreground=transform.FindChild("Foreground").GetComponent(typeof(UISlicedSprite)) as UISlicedSprite;
	}

	void Update()	
	{
		// Within one step of the target the slider snaps to it, for example 0.495 to 0.5, so it
		// never oscillates around it.
		if (Mathf.Abs(_targetValue-_slider.sliderValue)<=STEP)
		{
			_slider.sliderValue=_targetValue;
			
			_foreground.MarkAsChanged();
			_slider.ForceUpdate();
		}
		else if (_targetValue<_slider.sliderValue)
		{
			_slider.sliderValue-=STEP;
		
			_foreground.MarkAsChanged();
			_slider.ForceUpdate();
		}
		else if (_targetValue>_slider.sliderValue)
		{
			_slider.sliderValue+=STEP;
		
			_foreground.MarkAsChanged();
			_slider.ForceUpdate();
		}
	}
	
	private float	_value=-2.0f;
	/// <summary>
	/// Starts at -2, outside the accepted range, until the first valid SetValue.
	/// </summary>
	private float	_targetValue=-2.0f;
	
	public	void	SetValue(float v)
	{
		// Values outside 0 to 1 are ignored and the previous target is kept.
		if (v<0 || v>1)
			return;
		
		_targetValue=v;
	}
}
