/*
 * Builds and tears down the board's visual layers and holds the grid helpers used while cubes fall
 * and swap. GenerateGameBackground first calls GenerateGameTileBackground for the checkerboard
 * tiles and their borders, then lays a background block over each cell whose sprite comes from
 * StageManager's per-cell queries. StageManager's wall, bug and trapped-fruit checks recur in the
 * helpers that decide the top open row, refill empty cells, slide cubes diagonally under walls and
 * test or perform fruit swaps. The victory methods spawn particles along the screen edges under
 * GameView and later remove them by their shared name.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Parse;
public partial class GameEngine : MonoBehaviour
{ 
	//================================ derived function declaration ==============================
	
	private void DestroyGameTileBackground()
	{
		// The child count is read once before the loop. Destroy only takes effect at the end of
		// the frame, so GetChild(i) still lines up with the same children while the loop runs.
		int cnt = _backgroundTilePanel.transform.childCount;
		for(int i = 0; i < cnt; i ++)
		{
			// Children named "backgroundNot" survive the clear. Every other child of the tile
			// panel is removed.
			if(_backgroundTilePanel.transform.GetChild(i).name.Equals("backgroundNot") )
				continue;
			Destroy( _backgroundTilePanel.transform.GetChild( i ).gameObject );
		}
	}
	
	
	public void ShowVictoryParticle()
	{
		// Returns without spawning anything when _gameParticleObjs already has a child named
		// "vParticle".
		if( _gameParticleObjs.transform.FindChild("vParticle") != null )
			return ;
		
		
		// Screen pixels are multiplied by the UI camera size to get the edge coordinates in
		// GameView's local units. The particles are then placed at plus or minus half of each
		// value.
		float width = Screen.width * MyUIRoot.GetInstance().UICameraSize();
		float height = Screen.height * MyUIRoot.GetInstance().UICameraSize();
		GameObject particleObj;
		// Walks up the left and right edges from the centre. Each step puts a particle at +dh and
		// at -dh on both sides, so dh = 0 yields two overlapping particles per side. For example,
		// with a gap of 100 and a height of 960, dh takes the values 0 to 400, which is 5 steps
		// and 20 particles.
		for(int dh = 0; dh <= height / 2 ; dh += VICTORY_PARTICLE_GAP)
		{
			particleObj = Instantiate(gameVictoryParticlePrefab) as GameObject;
			particleObj.transform.parent = GameView.GetInstance().transform;
			particleObj.transform.localScale = new Vector3(1,1,1);
			particleObj.transform.localPosition = new Vector3( - width / 2 , dh , - 10 );
			// Every particle gets the same name so HideVictoryParticle can find it by name.
			particleObj.name = "vParticle";
			
			particleObj = Instantiate(gameVictoryParticlePrefab) as GameObject;
			particleObj.transform.parent = GameView.GetInstance().transform;
			particleObj.transform.localScale = new Vector3(1,1,1);
			particleObj.transform.localPosition = new Vector3( - width / 2 , -dh , - 10 );
			particleObj.name = "vParticle";
			
			particleObj = Instantiate(gameVictoryParticlePrefab) as GameObject;
			particleObj.transform.parent = GameView.GetInstance().transform;
			particleObj.transform.localScale = new Vector3(1,1,1);
			particleObj.transform.localPosition = new Vector3( width / 2 , dh , - 10 );
			particleObj.name = "vParticle";
			
			particleObj = Instantiate(gameVictoryParticlePrefab) as GameObject;
			particleObj.transform.parent = GameView.GetInstance().transform;
			particleObj.transform.localScale = new Vector3(1,1,1);
			particleObj.transform.localPosition = new Vector3( width / 2 , -dh , - 10 );
			particleObj.name = "vParticle";
		}
		
		// Fills the top and bottom edges the same way. The test here is strictly less than width /
		// 2, while the vertical loop uses less-or-equal, so the corner spot at exactly half the
		// width is never reached from this loop.
		for(int dw = 0; dw < width / 2 ; dw+= VICTORY_PARTICLE_GAP)
		{
			particleObj = Instantiate(gameVictoryParticlePrefab) as GameObject;
			particleObj.transform.parent = GameView.GetInstance().transform;
			particleObj.transform.localScale = new Vector3(1,1,1);
			particleObj.transform.localPosition = new Vector3( dw  , - height / 2 , - 10 );
			particleObj.name = "vParticle";
			
			particleObj = Instantiate(gameVictoryParticlePrefab) as GameObject;
			particleObj.transform.parent = GameView.GetInstance().transform;
			particleObj.transform.localScale = new Vector3(1,1,1);
			particleObj.transform.localPosition = new Vector3( dw   , height / 2, - 10 );
			particleObj.name = "vParticle";
			
			particleObj = Instantiate(gameVictoryParticlePrefab) as GameObject;
			particleObj.transform.parent = GameView.GetInstance().transform;
			particleObj.transform.localScale = new Vector3(1,1,1);
			particleObj.transform.localPosition = new Vector3( -dw , - height / 2 , - 10 );
			particleObj.name = "vParticle";
			
			particleObj = Instantiate(gameVictoryParticlePrefab) as GameObject;
			particleObj.transform.parent = GameView.GetInstance().transform;
			particleObj.transform.localScale = new Vector3(1,1,1);
			particleObj.transform.localPosition = new Vector3( -dw  , height / 2, - 10 );
			particleObj.name = "vParticle";
		}
	}
	
	public void HideVictoryParticle()
	{
		GameObject particleObj;
		// The count is taken up front. Destroy is deferred, so indexing by i stays valid even as
		// matching children are destroyed during the loop.
		int cnt = GameView.GetInstance().transform.childCount;
		for(int i = 0; i < cnt; i ++)
		{
			particleObj = GameView.GetInstance().transform.GetChild( i ).gameObject;
			if ( particleObj.name.Equals("vParticle"))
				Destroy( particleObj ) ;
		}
		// Hiding the particles also closes the touch-to-use message window.
		MessageWindow.GetInstance().CloseTouchToUseWindow();
	}
	
	
	public void ShowGameBackgroundParticle()
	{
		// The splash is started before the edge particles. The hide path below undoes both in the
		// same order.
		BackgroundSplashSprite.GetInstance().StartVictorySplash( 0.4f );
		ShowVictoryParticle();
	}
	
	public void HideGameBackgroundParticle()
	{
		BackgroundSplashSprite.GetInstance().HideSplash();
		HideVictoryParticle();
	}
	
	
	
	/// <summary>
	/// Row i maps to y and column j maps to x in the tile panel's local space, with (0,0) at the
	/// panel origin. The first part builds the base tiles and the second part adds border pieces.
	/// </summary>
	private void GenerateGameTileBackground()
	{
		for( int i = 0 ; i < row ; i ++ )
		{
			for( int j = 0 ; j < colum ; j ++ )
			{
				UISprite bgSprite;
				// Cells that are a single wall or a sun get no base tile.
				if(!StageManager.GetInstance().BackgroundWallSingle(i,j) && !StageManager.GetInstance().BackgroundSun(i,j))
				{
					GameObject bgGameObj = Instantiate(cubeBackgroundPrefab) as GameObject;
					bgGameObj.transform.parent = _backgroundTilePanel.transform;
					bgGameObj.transform.localScale = new Vector3( tileWidth,tileHeight,1 );
					bgGameObj.transform.localPosition =  new Vector3( j * tileWidth ,i * tileHeight , 1) ;
					
					bgSprite = bgGameObj.GetComponent(typeof(UISprite)) as UISprite;
					// Checkerboard pattern: for example, (0,0) and (1,1) get tileBg1, while (0,1)
					// gets tileBg2.
					if((i+j) % 2 == 0)
					{
						bgSprite.spriteName = "tileBg1";
						bgSprite.alpha = 1;
					}
					else
					{
						bgSprite.spriteName = "tileBg2";
						bgSprite.alpha = 1;
					}
					
					// A shadow tile is added only when borders are off. It is 15 units larger,
					// shifted 15 down, and sits at depth -2 so it draws behind the tile. Its
					// sprite is picked by tileBgType: 1, 2, or any other value.
					if( ! displayTileBgBorder )
					{
						bgGameObj = Instantiate(cubeBackgroundPrefab) as GameObject;
						bgGameObj.transform.parent = _backgroundTilePanel.transform;
						bgGameObj.transform.localScale = new Vector3( tileWidth + 15,tileHeight + 15,1 );
						bgGameObj.transform.localPosition =  new Vector3( j * tileWidth ,i * tileHeight - 15 , 1) ;
						
						
						bgSprite = bgGameObj.GetComponent(typeof(UISprite)) as UISprite;
						if(tileBgType == 1)
							bgSprite.spriteName = "tileBg1-Shadow";
						else if(tileBgType == 2)
							bgSprite.spriteName = "tileBg3-Shadow";
						else
							bgSprite.spriteName = "tileBg5-Shadow";
						bgSprite.depth = -2;
					}
				}
				
				// Border pieces are added only when borders are on, and only around cells that
				// pass NotValidCube. A piece is drawn on each side whose neighbour fails that
				// test.
				if( !displayTileBgBorder || NotValidCube( i , j ))
					continue;
				// bv and bh pick the shape of the two ends of a border piece. Each is 3 when the
				// diagonal cell past that side is valid, 1 when the side cell next to it is valid,
				// and 2 otherwise. For example, if the cell below is invalid and (i-1, j+1) is
				// valid, bv = 3.
				int bv = 1 , bh = 1;
				int gap = 5;
				//boarder
				if( NotValidCube ( i - 1 , j ) )
				{
					
					if( ! NotValidCube ( i - 1 , j + 1))
						bv = 3;
					else if(! NotValidCube ( i , j + 1))
						bv = 1;
					else 
						bv = 2;
					
					if( ! NotValidCube ( i - 1 , j - 1))
						bh = 3;
					else if(! NotValidCube ( i , j - 1))
						bh = 1;
					else 
						bh = 2;
					GameObject bgTileBorder = Instantiate(cubeBackgroundPrefab) as GameObject;
					bgTileBorder.transform.parent = _backgroundTilePanel.transform;
					bgTileBorder.name = "bottomBoarder"+i+"_"+j;
					// The first name is overwritten immediately, so every border piece ends up
					// named "GameBoarder".
					bgTileBorder.name = "GameBoarder";
					
					bgSprite = bgTileBorder.GetComponent(typeof(UISprite)) as UISprite;
					bgSprite.spriteName = "TileBorder_" + bv +"_"+bh;
					bgSprite.color = tileBorderColor;
					bgSprite.MarkAsChanged();
					bgSprite.MakePixelPerfect(); 
					// The piece for the row below is rotated 180 degrees, and its pivot is moved
					// to the far corner plus the 5-unit gap. The row-above piece is unrotated, the
					// left piece is rotated 90 and the right piece 270. Each has its own position
					// offset, so these pairs must be changed together.
					bgTileBorder.transform.localPosition = new Vector3( (j + 1) * tileWidth + gap ,i * tileHeight, 1 );
					bgTileBorder.transform.Rotate(new Vector3(0f,0f,1f),180);
				}
				
				if( NotValidCube( i + 1 , j ))
				{
					if( ! NotValidCube ( i + 1 , j - 1))
						bv = 3;
					else if(! NotValidCube ( i , j - 1))
						bv = 1;
					else 
						bv = 2;
					
					if( ! NotValidCube ( i + 1 , j + 1))
						bh = 3;
					else if(! NotValidCube ( i , j + 1))
						bh = 1;
					else 
						bh = 2;
					
					GameObject bgTileBorder = Instantiate(cubeBackgroundPrefab ) as GameObject;
					bgTileBorder.transform.parent = _backgroundTilePanel.transform;
					bgTileBorder.name = "topBoarder"+i+"_"+j;
					bgTileBorder.name = "GameBoarder";
					
					
					
					bgSprite = bgTileBorder.GetComponent(typeof(UISprite)) as UISprite;
					bgSprite.spriteName = "TileBorder_" + bv +"_"+bh;
					bgSprite.color = tileBorderColor;
					bgSprite.MarkAsChanged();
					bgSprite.MakePixelPerfect();
					bgTileBorder.transform.localPosition = new Vector3( j * tileWidth - gap ,( i + 1) * tileHeight , 1 );
				}
				
				
				if( NotValidCube ( i , j - 1 ) )
				{
					if( ! NotValidCube ( i - 1 , j - 1))
						bh = 3;
					else if(! NotValidCube ( i - 1 , j))
						bh = 1;
					else 
						bh = 2;
					
					if( ! NotValidCube ( i + 1 , j - 1))
						bv = 3;
					else if(! NotValidCube ( i + 1 , j))
						bv = 1;
					else 
						bv = 2;
					
					
					GameObject bgTileBorder = Instantiate(cubeBackgroundPrefab) as GameObject;
					bgTileBorder.transform.parent = _backgroundTilePanel.transform;
					bgTileBorder.name = "leftBoarder"+i+"_"+j;
					bgTileBorder.name = "GameBoarder";
					
					
					bgSprite = bgTileBorder.GetComponent(typeof(UISprite)) as UISprite;
					// The left and right pieces write bh before bv in the sprite name, which is
					// the reverse of the top and bottom pieces.
					bgSprite.spriteName = "TileBorder_" + bh +"_"+bv ;
					bgSprite.color = tileBorderColor;
					bgSprite.MarkAsChanged();
					bgSprite.MakePixelPerfect();
					bgTileBorder.transform.localPosition = new Vector3( j * tileWidth ,i * tileHeight - gap , 1 );
					bgTileBorder.transform.Rotate(new Vector3(0f,0f,1f),90);
				}
				
				if( NotValidCube ( i , j + 1) )
				{
					if( ! NotValidCube ( i + 1 , j + 1))
						bh = 3;
					else if(! NotValidCube ( i + 1 , j))
						bh = 1;
					else 
						bh = 2;
					
					if( ! NotValidCube ( i - 1 , j + 1))
						bv = 3;
					else if(! NotValidCube ( i - 1 , j))
						bv = 1;
					else 
						bv = 2;
					
					
					GameObject bgTileBorder = Instantiate(cubeBackgroundPrefab) as GameObject;
					bgTileBorder.transform.parent = _backgroundTilePanel.transform;
					bgTileBorder.name = "rightBoarder"+i+"_"+j;
					bgTileBorder.name = "GameBoarder";
					
					
					bgSprite = bgTileBorder.GetComponent(typeof(UISprite)) as UISprite;
					bgSprite.spriteName = "TileBorder_" + bh +"_"+bv ;
					bgSprite.color = tileBorderColor;
					bgSprite.MarkAsChanged();
					bgSprite.MakePixelPerfect();
					bgTileBorder.transform.localPosition = new Vector3( (j + 1) * tileWidth ,(i + 1) * tileHeight + gap , 1 );
					bgTileBorder.transform.Rotate(new Vector3(0f,0f,1f),270);
				}
			}
		}
	}
	
	private void GenerateGameBackground()
	{
		GenerateGameTileBackground();
		
		// The tile panel is activated only when _background1Panel exists.
		if ( _background1Panel != null )
		{
			_background1Panel.gameObject.active = true;
			_backgroundTilePanel.gameObject.active = true;
		}
		
		// The per-cell arrays are reallocated to the current row × colum size on every call.
		_backgroundBlock = new GameObject[ row , colum ];
		
		backgroundBlockDestroyFlag = new bool[row , colum];
		GameObject cubeObj;
		shadowRowFlag = new bool[row];
		shadowColumFlag = new bool[colum];
		for( int i = 0 ; i < row ; i ++ )
		{
			for( int j = 0 ; j < colum ; j ++ )
			{
				// When testCube is set, a debug cube is placed on each cell and told its (i, j)
				// coordinates.
				if (testCube)
				{
					GameObject testCubeObj;
					testCubeObj = Instantiate(cubeTestPrefab) as GameObject;
					testCubeObj.transform.parent = _backgroundPanel.transform;
					testCubeObj.transform.localScale = new Vector3(48,48,1);
					testCubeObj.transform.localPosition = new Vector3(j * tileWidth , i * tileHeight ,-4 );
					CubeTestScript testCubeScript = testCubeObj.GetComponent(typeof(CubeTestScript)) as CubeTestScript;
					testCubeScript.SetCoordinates(i,j);
				}
				
				
				//============================
				cubeObj = Instantiate(cubeBackgroundPrefab) as GameObject;
				// The reference is stored before the sprite branch below. In the branches that
				// Destroy the object, _backgroundBlock[i,j] keeps a destroyed object, which Unity
				// compares as equal to null.
				_backgroundBlock [ i , j ] = cubeObj;
				cubeObj.transform.parent = _backgroundPanel.transform;
				cubeObj.transform.localScale = new Vector3( tileWidth,tileHeight,1 );
				cubeObj.transform.localPosition =  new Vector3( j * tileWidth ,i * tileHeight , 1) ;
				
				UISprite bgSprite = cubeObj.GetComponent(typeof(UISprite)) as UISprite;
				// The first matching stage query wins, so the order of this chain is the priority.
				// The mushroom variants come first, then sun, wall and the mud tiers, and finally
				// gold or blank.
				if(StageManager.GetInstance().BackgroundBlockMushroom(i,j))
				{
					bgSprite.spriteName = "CubeMushroom";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlankMushroomMud(i,j))
				{
					bgSprite.spriteName = "CubeMushroomMud";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlankMushroomMud1(i,j))
				{
					bgSprite.spriteName = "CubeMushroomMud1";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlankMushroomMud2(i,j))
				{
					bgSprite.spriteName = "CubeMushroomMud2";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlockMushroom1(i,j))
				{
					bgSprite.spriteName = "CubeMushroom1";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlankMushroom1Mud(i,j))
				{
					bgSprite.spriteName = "CubeMushroom1Mud";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlankMushroom1Mud1(i,j))
				{
					bgSprite.spriteName = "CubeMushroom1Mud1";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlankMushroom1Mud2(i,j))
				{
					bgSprite.spriteName = "CubeMushroom1Mud2";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlockMushroom2(i,j))
				{
					bgSprite.spriteName = "CubeMushroom2";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlankMushroom2Mud(i,j))
				{
					bgSprite.spriteName = "CubeMushroom2Mud";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlankMushroom2Mud1(i,j))
				{
					bgSprite.spriteName = "CubeMushroom2Mud1";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlankMushroom2Mud2(i,j))
				{
					bgSprite.spriteName = "CubeMushroom2Mud2";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundSun(i,j))
				{
					bgSprite.spriteName = "cubeSun";
					bgSprite.alpha = 1;
				}
				else if(StageManager.GetInstance().BackgroundBlockWall(i,j))
				{
					Destroy(bgSprite.gameObject);
				}
				else if(StageManager.GetInstance().BackgroundMud(i,j)||
						StageManager.GetInstance().BackgroundBlankNoFruitMud(i,j)||StageManager.GetInstance().BackgroundBlankFruitBugMud(i,j)||
						StageManager.GetInstance().BackgroundChainMud(i,j)||StageManager.GetInstance().BackgroundDChainMud(i,j))
				{
					bgSprite.spriteName = "FruitBgMud1";
					bgSprite.alpha = 1;
					bgSprite.transform.localPosition = new Vector3(bgSprite.transform.localPosition.x,bgSprite.transform.localPosition.y,bgSprite.transform.localPosition.z);//not move to front directly ,should not be care
					// Mud backgrounds are raised to depth 10 so they draw above the default
					// background sprites.
					bgSprite.depth = 10;
				}
				else if(StageManager.GetInstance().BackgroundMud1(i,j)||
						StageManager.GetInstance().BackgroundBlankNoFruitMud1(i,j)||StageManager.GetInstance().BackgroundBlankFruitBugMud1(i,j)||
						StageManager.GetInstance().BackgroundChainMud1(i,j)||StageManager.GetInstance().BackgroundDChainMud1(i,j))
				{
					bgSprite.spriteName = "FruitBgMud2";
					bgSprite.alpha = 1;
					bgSprite.transform.localPosition = new Vector3(bgSprite.transform.localPosition.x,bgSprite.transform.localPosition.y,bgSprite.transform.localPosition.z);//not move to front directly ,should not be care
					bgSprite.depth = 10;
				}
				else if(StageManager.GetInstance().BackgroundMud2(i,j)||
						StageManager.GetInstance().BackgroundBlankNoFruitMud2(i,j)||StageManager.GetInstance().BackgroundBlankFruitBugMud2(i,j)||
						StageManager.GetInstance().BackgroundChainMud2(i,j)||StageManager.GetInstance().BackgroundDChainMud2(i,j))
				{
					bgSprite.spriteName = "FruitBgMud3";
					bgSprite.alpha = 1;
					bgSprite.transform.localPosition = new Vector3(bgSprite.transform.localPosition.x,bgSprite.transform.localPosition.y,bgSprite.transform.localPosition.z);//not move to front directly ,should not be care
					bgSprite.depth = 10;
				}
				else if(StageManager.GetInstance().BackgroundMud3(i,j)||
						StageManager.GetInstance().BackgroundBlankNoFruitMud3(i,j)||StageManager.GetInstance().BackgroundBlankFruitBugMud3(i,j))
				{
					// The Mud3 tier reuses the FruitBgMud3 sprite of the tier above.
					bgSprite.spriteName = "FruitBgMud3";
					bgSprite.alpha = 1;
					bgSprite.transform.localPosition = new Vector3(bgSprite.transform.localPosition.x,bgSprite.transform.localPosition.y,bgSprite.transform.localPosition.z);//not move to front directly ,should not be care
					bgSprite.depth = 10;
				}
				else if(StageManager.GetInstance().BackgroundBlockGold(i,j))
				{
					bgSprite.alpha = 0;
					Destroy(bgSprite.gameObject);
				}
				else if(StageManager.GetInstance().BackgroundBlockBlank(i,j))
				{
					bgSprite.alpha = 0;
					Destroy(bgSprite.gameObject);
				}
				else 
				{
					// Cells that match no query lose their background block, just like walls, gold
					// and blank cells.
					bgSprite.alpha = 0;
					Destroy(bgSprite.gameObject);
				}
			}
		}
		// Runs after the shadow flag arrays above have been reallocated.
		SetAllCubePowerUnShadow();
	}
	
	/// <summary>
	/// x is the row and y is the column, and the result is the tile's centre in local space. For
	/// example, with 80×80 tiles, (2,3) gives (280, 200, -0.5).
	/// </summary>
	public Vector3 GetCubePosition(int x,int y)
	{
		return new Vector3( y * tileWidth + tileWidth / 2 , x * tileHeight + tileHeight / 2 , -0.5f);
	}
	
	public Vector3 GetCubeWorldPosition(int x,int y)
	{
		// Tile size is scaled only by this object's localScale and offset from _gamePanel's world
		// position. Scale on parent objects is not included.
		float w = tileWidth * transform.localScale.x;
		float h = tileHeight * transform.localScale.y;
		return new Vector3(_gamePanel.transform.position.x + y * w + w / 2, _gamePanel.transform.position.y + x * h + h / 2, -0.5f);
	}
	
	public float GetCubeMoveSpeed()
	{
		// Distance to move this frame. GetCubeFallSpeed returns the unscaled per-second value.
		return _cubeMoveSpeed * Time.deltaTime;
	}
	
	public float GetCubeFallSpeed()
	{
		return _cubeMoveSpeed;
	}
	
	private bool CubeChain(int xCo, int yCo)
	{
		// The GameObject in _cubeData converts to bool through Unity's implicit operator. It is
		// true only when a live cube is present and the stage marks the cell as chained.
		return StageManager.GetInstance().BackgroundBlockChain(xCo,yCo) && _cubeData[xCo,yCo];
	}
	
	private bool CubeDChain(int xCo, int yCo)
	{
		return StageManager.GetInstance().BackgroundBlockDChain(xCo,yCo) && _cubeData[xCo,yCo];
	}
	
	public bool CanTouchToppestRow(int yCo)
	{
		// rowT ends as the highest row in column yCo that is not a wall, bug or fixed trapped
		// fruit. If none qualifies it stays 0. The method is true when that row reaches
		// GetToppestRow. For example, a column whose top open row is 7 fails when the board's top
		// open row is 8.
		int rowT = 0;
		for(int r = 0; r < row; r ++)
		{
			if(!StageManager.GetInstance().BackgroundBlockWall(r,yCo)
				&& !IsCubeBug(r,yCo)
				&&!IsFixedTrappedFruit(r, yCo))
			{
				rowT = r;
			}
		}
		if(rowT >= GetToppestRow())
			return true;
		return false;
	}
	
	public int GetToppestRow()
	{
		// Scans from the top row down and returns the first row with any open cell. When no row
		// qualifies it returns 0, the same value as when row 0 is the top.
		for(int r = row-1; r >= 0; r--)
		{
			for(int c = 0; c < colum; c ++)
			{
				if(!StageManager.GetInstance().BackgroundBlockWall(r,c) && !IsCubeBug(r,c) && ! IsFixedTrappedFruit(r, c))
				{
					return r;
				}
			}
		}
		return 0;
	}
	
	private void DestoryCubesAboveRow()
	{
		// Cubes at row index ≥ row are gathered first and removed afterwards. Removing them inside
		// the first foreach would change allCubes while it is being enumerated.
		ArrayList result = new ArrayList();
		GameCube cube;
		foreach( GameObject obj in allCubes ) 
		{
			cube = obj.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.GetCOX() >= row )
			{
				result.Add(obj);
			}
		}
		foreach( GameObject obj in result ) 
		{
			allCubes.Remove ( obj ) ;
			Destroy( obj ) ;
		}
	}
	
	private void CheckEmptyCubeAll()
	{
		// Scans bottom to top from the current window start row. Each open, empty cell with no
		// cube already moving into it calls FallOneLevel so the cells above can drop into it.
		for( int i = _currentWindowStartRow ; i < row ; i ++ )
		{
			for( int j = 0 ; j < colum ; j ++ )
			{
				if ( ( !StageManager.GetInstance().BackgroundBlockWall(i,j) ) && (!StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(i,j) ) && (!IsCubeBug(i,j))  && ( !HaveCubeWithTarget(i,j) ) && ( _cubeData[i,j] == null ) )
				{
					FallOneLevel(i,j);
				}
			}
			
		}
	}
	
	private bool CheckEmptyCubeSlide()
	{
		// No slides happen while the view window is moving.
		if( IsViewWindowMoving() )
			return false;
		
		for( int i = _currentWindowStartRow ; i < row ; i ++ )
		{
			for( int j = 0 ; j < colum ; j ++ )
			{
				// A candidate is an open, empty cell with no incoming cube whose cell above is a
				// wall, so nothing can fall straight into it.
				if ( ( !StageManager.GetInstance().BackgroundBlockWall(i,j) ) && ( !HaveCubeWithTarget(i,j) ) && ( _cubeData[i,j] == null )
					&& (StageManager.GetInstance().BackgroundBlockWall(i+ 1,j)))
				{
					bool random;
					// Random.Range with int arguments excludes the maximum, so this returns 1 or
					// 2. That gives an even chance of trying the lower-left or lower-right column
					// first.
					if( Random.Range(1,3) == 1 )
						random = true;
					else
						random = false;
					
					if ( random )
					{
						if ( CubeValid( i + 1 ,j - 1 ) )
						{
							GameCube cube = _cubeData[ i + 1 , j -1 ].GetComponent(typeof(GameCube)) as GameCube;
							// The diagonal cube is given the empty cell's coordinates and starts
							// moving. FallOneLevel then runs on the cell it vacated.
							cube.SetGameCoordinate(i,j);
							cube.StartMove(1f);
							FallOneLevel(i + 1 , j - 1);
							// Returns after the first slide, so each call moves at most one cube.
							// Callers repeat the call until it returns false.
							return true;
						}
						else if ( CubeValid ( i + 1 , j + 1 ) )
						{
							GameCube cube = _cubeData[ i + 1, j + 1 ].GetComponent(typeof(GameCube)) as GameCube;
							cube.SetGameCoordinate(i,j);
							cube.StartMove(1f);
							FallOneLevel(i + 1 , j+1);
							return true;
						}
					}
					else
					{
						if ( CubeValid( i + 1 ,j + 1 ) )
						{
							GameCube cube = _cubeData[ i + 1 , j +1 ].GetComponent(typeof(GameCube)) as GameCube;
							cube.SetGameCoordinate(i,j);
							cube.StartMove(1f);
							FallOneLevel(i + 1 , j + 1);
							return true;
						}
						else if ( CubeValid ( i + 1 , j - 1 ) )
						{
							GameCube cube = _cubeData[ i + 1, j - 1 ].GetComponent(typeof(GameCube)) as GameCube;
							cube.SetGameCoordinate(i,j);
							cube.StartMove(1f);
							FallOneLevel(i + 1 , j-1);
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	
	public void CheckDisappearAfterBossAttack()
	{
		// Started by method name, which lets StopCoroutine with the same string cancel it.
		StartCoroutine("CheckDisappearAfterBossAttackCo");
	}
	
	IEnumerator CheckDisappearAfterBossAttackCo()
	{
		// After 0.95 s, if no swap is possible, the board is rebuilt with GameReinit.
		yield return new WaitForSeconds(0.95f);
		if( ! CheckIfCanSwitch() )
		{
			Debug.Log("There is no swich after boss attack you can do. Should restart this game!!!");
			GameReinit();
		}
	}
	
	private bool IsValidXY( int xCo, int yCo )
	{
		// A cell is valid only if it is inside the visible window rows and the column range, and
		// is not a wall, trapped-in-mud fruit or bug.
		if ( xCo < _currentWindowStartRow || xCo >= row )
		{
			return false;
		}
		
		if ( yCo < 0 || yCo >= colum )
		{
			return false;
		}
		
		if ( StageManager.GetInstance().BackgroundBlockWall( xCo,yCo )  )
		{
			return false;
		}
		
		if ( StageManager.GetInstance().BackgroundBlockTrappedInMudFruit( xCo,yCo ) )		
		{
			return false;
		}
		
		if ( IsCubeBug ( xCo,yCo ) )
		{
			return false;
		}
		return true;
	}
	
	
	private void SyncCubeDatas()
	{
		GameCube cube;
		
		foreach ( GameObject obj in allCubes ) 
		{
			cube = obj.GetComponent(typeof(GameCube)) as GameCube;
			// Calls OutputUpdate on every cube in allCubes.
			cube.OutputUpdate();
		}
	}
	
	private bool CheckFruitCanMoveTo(int xCo,int yCo)
	{
		if ( xCo < _currentWindowStartRow || xCo >= row )
		{
			return false;
		}
		
		if ( yCo < 0 || yCo >= colum )
		{
			return false;
		}
		
		// Mushroom cells are rejected here on top of IsValidXY's rules. MoveFruitsTo repeats every
		// check in this method, so the two must be kept in step.
		if ( StageManager.GetInstance().BackgroundBlockWall( xCo,yCo )
			|| StageManager.GetInstance().BackgroundBlockTrappedInMudFruit( xCo,yCo )
			|| IsCubeBug ( xCo,yCo ) || StageManager.GetInstance().BackgroundBlockMushroomAll(xCo,yCo)) 
		{
			return false;
		}
		
		// An empty target cell also fails. A swap needs a cube on both sides.
		if ( _cubeData[ xCo,yCo ] == null )
		{
			return false;
		}
		
		GameCube cube = _cubeData [ xCo ,yCo ].GetComponent(typeof(GameCube)) as GameCube;
		// power or enemy cube can't be swap
		if ( cube.IsPowerCube() ) {
			return false;
		}
		if ( cube.IsEnemyCube () ) {
			return false;
		}
		if ( cube.IsBugCube () ) {
			return false;
		}
		if ( cube.IsPigCube () ) {
			return false;
		}
		if ( cube.IsFlowerCube () ) {
			return false;
		}
		if ( cube.IsChained () ) {
			return false;
		}
		if ( cube.IsDiamondCube() ) {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Swaps fruitObj with the cube at (xCo, yCo) by exchanging their grid coordinates and starting
	/// a slow move on both. It returns silently if any check fails.
	/// </summary>
	private void MoveFruitsTo(GameObject fruitObj,int xCo,int yCo)
	{
		if ( xCo < _currentWindowStartRow || xCo >= row )
		{
			return;
		}
		
		if ( yCo < 0 || yCo >= colum ) 
		{
			return ;
		}
		
		if ( StageManager.GetInstance().BackgroundBlockWall( xCo,yCo ) 
		    	|| StageManager.GetInstance().BackgroundBlockTrappedInMudFruit( xCo,yCo )
				|| IsCubeBug ( xCo, yCo)  ||  StageManager.GetInstance().BackgroundBlockMushroomAll(xCo,yCo) ) 
		{
			return;
		}
		
		if ( _cubeData[ xCo,yCo ] == null )
		{
			return;
		}
		
		int cox1,coy1,cox2,coy2;
		
		GameCube cube1 = _cubeData[ xCo,yCo ].GetComponent(typeof(GameCube)) as GameCube;
		// power or enemy cube can't be swap
		if ( cube1.IsPowerCube() ) {
			return;
		}
		if ( cube1.IsEnemyCube () ) {
			return;
		}
		if ( cube1.IsBugCube () ) {
			return;
		}
		if ( cube1.IsPigCube () ) {
			return;
		}
		if ( cube1.IsFlowerCube () ) {
			return;
		}
		if ( cube1.IsChained () ) {
			return;
		}
		if ( cube1.IsDiamondCube () ) {
			return;
		}
		cox1 = cube1.GetCOX();
		coy1 = cube1.GetCOY();
		
		GameCube cube2 = fruitObj.GetComponent(typeof(GameCube)) as GameCube;
		cox2 = cube2.GetCOX();
		coy2 = cube2.GetCOY();
		
		// A moving fruit with TrappedType 2 is never swapped. CheckFruitCanMoveTo does not test
		// this.
		if(cube2.TrappedType == 2)
			return;
		// coordinate
		cube1.SetGameCoordinate(cox2 , coy2);
		cube1.StartMoveSlow();
		
		cube2.SetGameCoordinate(cox1 , coy1);
		cube2.StartMoveSlow();
		// The flag is set only when a swap actually starts.
		_fruitMovingFlag = true;
	}
	
	//================================getter and setter================
	
	public bool BugDestroyed{
		// Plain backing store for _bugDestroyed, with no side effects on set or get.
		set{
			_bugDestroyed = value;
		}
		get{
			return _bugDestroyed; 
		}
	}
	
}
