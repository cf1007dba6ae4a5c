/*
 * Counts a UILabel toward a target number a few steps per frame and reports each value it passes
 * through to GameTopBannerView.UpdateStars. SetNumber sets only the target, so the label animates;
 * SetNumberIm jumps both values at once.
 */
using UnityEngine;

public class	NumberLabel:MonoBehaviour
{

	private	int		_number;
	private int		_targetNumber;
	
	private UILabel	_label;
	
	void Start()
	{
		_label=GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void Update()
	{
		
	
		// Step size shrinks with the remaining gap, and each step is no larger than the gap, so
		// the count lands exactly on the target. For example, 0 to 1200 moves 1000 at once, then
		// by 10s while the gap exceeds 150.
		int	step=1;
		
		if (Mathf.Abs(_targetNumber-_number)>1000)
			step=1000;
		else if (Mathf.Abs(_targetNumber-_number)>300)
			step=50;
		else if (Mathf.Abs(_targetNumber-_number)>150)
			step=10;
		else if (Mathf.Abs(_targetNumber-_number)>10)
			step=4;
		else
			step=1;
		
		
		if (_number>_targetNumber)
		{
			_number-=step;
			_label.text=_number.ToString();
			
			// Stars update on every intermediate value, not only on the final one.
			GameTopBannerView.GetInstance().UpdateStars(_number);
		}
		else if (_number<_targetNumber)
		{
			_number+=step;

			_label.text=_number.ToString();
			
			GameTopBannerView.GetInstance().UpdateStars(_number);
		}		
		else
		{
			_label.text=_number.ToString();
		}
		
	}
	
	public	void SetNumber(int number)
	{
		_targetNumber=number;
	}
	
	/// <summary>
	/// _label must already be set by Start, or this throws.
	/// </summary>
	public	void	SetNumberIm(int number)
	{
		_number=_targetNumber=number;
		_label.text=_number.ToString();
	}
	
}
