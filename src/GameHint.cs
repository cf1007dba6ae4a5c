/*
 * Animates a hint sprite along a path of cube cells. The cells come as a flat array of coordinate
 * pairs, and after the last cell the path loops back to the first. Show copies the pairs, places
 * the sprite on the first cell and starts a linear iTween move. Each finished move calls
 * tweenCompleteHandle, which advances the index and starts the next move. The chain runs until
 * Hide clears display.
 */
using UnityEngine;

public class GameHint : MonoBehaviour {

	private static GameHint _instance;
	private UISprite _sprite;
	private Quaternion _origRotation;
	private bool display = false;
	private int[] points;
	/// <summary>
	/// Index of the pair being moved to; pair n is read from points[2n] and points[2n+1].
	/// </summary>
	private int displayIndex = 1;
	private float tweenTime = 0.88f;

	public GameHint()
	{
	}

	private void Start () 
	{
		_instance = this;
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_origRotation = transform.localRotation;

		_sprite.alpha = 0f;
		_sprite.depth = 180;
		
		display = false;
	}
	
	private void Update () 
	{
	}

	public static GameHint GetInstance()
	{
		return _instance;
	}

	public void Show( int[] pointsArray )
	{
		display = true;
		displayIndex = 1;
		
		_sprite.alpha = 1f;
		
		points = new int[pointsArray.Length];
		for( int i=0; i<points.Length; i++ ){
			points[i] = pointsArray[i];
		}
		
		if( pointsArray.GetLength(0) <= 0 ){ return; }
		transform.localPosition = GameEngine.GetInstance().GetCubePosition(points[0], points[1]);
		
		TweenToNext();
	}
	
	public void Hide()
	{
		display = false;
		
		_sprite.alpha = 0;
	}
	
	private void TweenToNext()
	{
		if( !display ){ return; }

		iTween.MoveTo( gameObject, iTween.Hash(
				"position", GameEngine.GetInstance().GetCubePosition(points[displayIndex*2], points[displayIndex*2+1]),
				"time", tweenTime,
				"easetype", iTween.EaseType.linear,
				"islocal", true,
				"onComplete", "tweenCompleteHandle",
				"onCompleteTarget", gameObject ) );
	}
	
	private void tweenCompleteHandle()
	{		
		if( !display ){ return; }
		
		displayIndex++;
		// With 8 entries (4 pairs), the index reaching 4 gives 10 > 8, so the sprite jumps back to
		// pair 0 and then heads for pair 1.
		if( (displayIndex*2+2) > points.Length ){
			displayIndex = 1;
			transform.localPosition = GameEngine.GetInstance().GetCubePosition(points[0], points[1]);
		}
		
		TweenToNext();
	}
}
