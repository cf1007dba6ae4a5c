/*
 * Moves a UISlider toward the fraction of jewels gathered within the current score-factor band,
 * changing it by at most 0.001 per frame.
 */
using UnityEngine;

public class	JewelsCountSlider:MonoBehaviour
{
	
	private const float	step=0.001f;
	
	
	private UISlider						_slider;
	
	void Start()	
	{
		_slider=GetComponent(typeof(UISlider)) as UISlider;
		
		_slider.sliderValue=0.0f;
		
	}

	void Update()	
	{
		float	targetValue=CaculateValue();
			
		// Snapping when within one step keeps the slider from overshooting the target and swinging
		// around it.
		if (Mathf.Abs(_slider.sliderValue-targetValue)<=step)
		{
			_slider.sliderValue=targetValue;
		}
		else if (_slider.sliderValue>targetValue)
		{
			_slider.sliderValue-=step;
			
		}
		else
		{
			_slider.sliderValue+=step;
		}
		
	}
	

	private	float CaculateValue()
	{
		 int n=GameEngine.GetInstance().TotalJewels; 
		int f=GameEngine.GetInstance().ScoreFactor+1;
		
		// Example: ScoreFactor 2 and ScoreFactorMagic 10 give f=3, m=40 and a denominator of 50,
		// so 65 jewels yields 0.5.
		int m=(f-1)*(f-1)*GameEngine.GetInstance().ScoreFactorMagic;
		
		// For ScoreFactor 1 the band starts at zero.
		if (f==2)
			m=0;
		
		return 1.0f*(n-m)/(f*f*GameEngine.GetInstance().ScoreFactorMagic-m);
	
	}
}
