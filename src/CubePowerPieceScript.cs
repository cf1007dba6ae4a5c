/*
 * Moves a power piece in a straight line across the tile grid, faster every frame, and acts on the
 * grid cell under it each frame. Start registers the piece with GameEngine through PowerBirth.
 * Update moves and stretches the piece, then either clears the cube under it or raises fruit
 * output there, depending on DestroyFlag. The piece is removed with PowerDestroy once it passes
 * the grid edges by more than MAGIC_NUM.
 */
using UnityEngine;

public class CubePowerPieceScript : MonoBehaviour {
	public const int DIRECT_UP = 1;
	public const int DIRECT_DOWN = 2;
	public const int DIRECT_LFET = 3;
	public const int DIRECT_RIGHT = 4;
	
	/// <summary>
	/// Update picks the axis and sign from this value, and any value other than the four DIRECT_
	/// constants leaves the piece standing still.
	/// </summary>
	private int direction = DIRECT_UP;
	private const float scaleStep = 2.5f;
	private const float alphaStep = 0.012f;
	private const int MAGIC_NUM = 500;
	
	private const int FRAME_GAP = 4;
	
	private const float SCALE_STEP = 1.8f;
	
	/// <summary>
	/// Grows by 10 each frame, so speed in units per second rises with frame count: starting from
	/// 900, it is 1100 after 20 frames.
	/// </summary>
	private int SPEED = 900;
	
	private UISprite _sprite;
	private UISprite _sprite1;
	
	private int frameIndex = 0;
	
	private Vector3 origBodyScale;
	
	
	private bool destroyFlag = true;

	public bool DestroyFlag
	{
		get{ return destroyFlag;}
		set
		{
			destroyFlag = value;
		}
	}
	
	
	// Use this for initialization
	void Start () {
	
		_sprite = transform.FindChild("CubePowerPiece").GetComponent(typeof(UISprite)) as UISprite;
		_sprite1 = transform.FindChild("CubePowerPiece1").GetComponent(typeof(UISprite)) as UISprite;
		origBodyScale = _sprite.transform.localScale;
		_sprite.depth = 162;
		_sprite1.depth = 163;
		transform.localScale = new Vector3(0.5f,1f,1f);
		
		GameEngine.GetInstance().PowerBirth();
	}

	// Update is called once per frame
	void Update () {
		SPEED += 10;
		switch(direction)
		{
		case DIRECT_UP:
			// DIRECT_UP subtracts from y and DIRECT_DOWN adds to it.
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y-SPEED*Time.deltaTime,transform.localPosition.z);
			break;
		case DIRECT_DOWN:
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y+SPEED*Time.deltaTime,transform.localPosition.z);
			break;
		case DIRECT_LFET:
			transform.localPosition = new Vector3(transform.localPosition.x-SPEED*Time.deltaTime,transform.localPosition.y,transform.localPosition.z);
			break;
		case DIRECT_RIGHT:
			transform.localPosition = new Vector3(transform.localPosition.x+SPEED*Time.deltaTime,transform.localPosition.y,transform.localPosition.z);
			break;
		}
		
		// Compounds each frame: at deltaTime 0.02 the width is multiplied by 1.036 and the height
		// by 1.012, one third of that growth.
		_sprite.transform.localScale = new Vector3( _sprite.transform.localScale.x*(1+SCALE_STEP*Time.deltaTime), _sprite.transform.localScale.y*(1+SCALE_STEP*Time.deltaTime/3)  , _sprite.transform.localScale.z );
	
		frameIndex ++;
		
		if( frameIndex % FRAME_GAP == 0 )
		{
			switch( (frameIndex/FRAME_GAP) % 4  )
			{
			case 0:
				break;
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			}
		}
		
		// The four checks cover the left, right, lower (from CurrentWindowStartRow) and upper
		// edges, with MAGIC_NUM as the margin past each edge. Destroy only takes effect after this
		// frame, so the cell action below still runs once more.
		if( transform.localPosition.x < -1 * MAGIC_NUM )
		{
			Destroy(gameObject);
			GameEngine.GetInstance().PowerDestroy();
		}
		
		if( transform.localPosition.x > GameEngine.GetInstance().tileWidth * GameEngine.GetInstance().colum + MAGIC_NUM )
		{
			Destroy(gameObject);			
			GameEngine.GetInstance().PowerDestroy();
		}
		
		if( transform.localPosition.y < GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().CurrentWindowStartRow - MAGIC_NUM )
		{
			Destroy(gameObject);	
			GameEngine.GetInstance().PowerDestroy();
		}
		
		if( transform.localPosition.y > GameEngine.GetInstance().tileHeight * GameEngine.GetInstance().row + MAGIC_NUM )
		{
			Destroy(gameObject);		
			GameEngine.GetInstance().PowerDestroy();
		}
		
		if( DestroyFlag )
		{
			// Cell indices come from truncating position over tile size, so y 250 with tileHeight
			// 100 gives row 2.
			GameEngine.GetInstance().DestroyCubeWithLastPox( (int) (transform.localPosition.y / GameEngine.GetInstance().tileHeight) , (int) (transform.localPosition.x / GameEngine.GetInstance().tileWidth));

		}
		else
		{
			GameEngine.GetInstance().IncreaseFruitsOutputWithTargetByTarget( (int) (transform.localPosition.y / GameEngine.GetInstance().tileHeight) , (int) (transform.localPosition.x / GameEngine.GetInstance().tileWidth) );
		}
	}
	
	
	public void SetDirection(int direct)
	{
		direction = direct;
	}
}
