/*
 * Runs the game's pause and teardown, grants in-app purchase rewards, answers board-cell queries
 * and scrolls a 9-row view window over boards taller than nine rows. Pause and resume share
 * backupPauseTime so timed play does not count paused time. PurchaseCorns routes each store result
 * string to its reward, and PurchaseComplete keeps purchase totals in PlayerPrefs and gives a
 * one-time first-purchase bonus. The cell queries read the row-by-colum arrays _data, _cubeData
 * and the two reflection arrays. CheckViewWindowMoving uses those queries and StageManager to
 * choose a start row, and MoveViewWindowTo records it for the panels, which SetViewWindowByY
 * shifts and clips together.
 */
using UnityEngine;
using System;

// GameEngine
// A wrapper of game to interact with engine.
public partial class GameEngine : MonoBehaviour {
	
	public void GamePause(){
		// The pause time is stored only in time mode, because GameResume reads it only in time
		// mode.
		_gamePause = true;
		if( timeMode ){
			backupPauseTime = DateTime.Now;
		}
		lastMatchTime = DateTime.Now;
		GameHint.GetInstance().Hide();
	}
	
	public void GameResume(){
		if( timeMode ){  
			DateTime currentTime = DateTime.Now;			
			// Moves the start time forward by the paused span so that elapsed play time leaves out
			// the pause; a 3000 ms pause adds 3 s to _gameStartTime.
			_gameStartTime = _gameStartTime.AddMilliseconds( currentTime.Subtract(backupPauseTime).TotalMilliseconds );
		}
		_gamePause = false;
	}
	
	public bool IsGamePause(){
		return _gamePause;
	}
	
	/// <summary>
	/// Stops play, hides every overlay, switches back to the menu music, then destroys the board
	/// cubes and background; both flags are cleared first so the game no longer reads as paused or
	/// playing.
	/// </summary>
	public void GameDestroy(){
		
		_gamePause = false;
		_gamePlaying = false;
		
		JMBoosterPanel.GetInstance().ResetEnableFlags();
		
		HideGameBackgroundParticle();
		 
		HideVictoryParticle();
		
		BackgroundSplashSprite.GetInstance().HideSplash();
		
		BossManager.GetInstance().Hide();
		
		GirlManager.GetInstance().Hide();
		
		MusicManager.GetInstance().PlayBGM(MusicManager.BGM_CLIP_MAINMENU, 36);
		
		GameTopBannerView.GetInstance().HideWindow();

		// The child count is read once before the loop. Only children that carry a GameCube
		// component are destroyed; other children are left in place.
		int childCount = _gamePanel.transform.childCount;
		for( int i=0; i<childCount; ++i ){
			GameObject go = _gamePanel.transform.GetChild(i).gameObject;
			if( go == null ){
				continue;
			}
			
			GameCube _script = go.GetComponent(typeof(GameCube)) as GameCube;
			if( _script != null ){
				_script.DestroyMeIm();
			}
		}
		
		if ( _cubeBackground != null ){
			Destroy( _cubeBackground );
		}
		
		DestroyGameBackground();
		
		// Resetting lastMatchTime and hiding the hint matches GamePause, so no stale hint timer
		// carries into the next game.
		lastMatchTime = DateTime.Now;
		GameHint.GetInstance().Hide();
	}
	
	public void GameDestroyDelay( int frames ){
		
	}
	
	public int GetCubeDamage(){
		// The integer Random.Range excludes its upper bound, so the damage is 12 to 17.
		return UnityEngine.Random.Range( 12, 18 );
	}
	
	// purchase test
	public void PurchaseCornsTest( string result ){
		// The flag is raised only for the length of this call, so a test purchase grants its
		// rewards but skips the Umeng.GA.Pay report.
		_purchaseTestFlag = true;
		PurchaseCorns( result );
		_purchaseTestFlag = false;
	}
	
	public int PurchaseTotalTimes
	{
		get
		{
			return _purchaseTotalTimes;
		}
	}
	
	private void ReadPurchaseRecords(){
		
		// Both totals default to 0 when no record has been saved yet.
		_purchaseTotalAmount = PlayerPrefs.GetInt( PURCHASE_TOTAL_AMT_RECORD, 0 );
		
		_purchaseTotalTimes = PlayerPrefs.GetInt( PURCHASE_TOTAL_TIMES_RECORD, 0 );
		
	}
	
	
	/// <summary>
	/// Zeroes both totals and saves them, which also lets the first-purchase bonus in
	/// PurchaseComplete fire again.
	/// </summary>
	public void ResetPurchaseRecords(){
		
		_purchaseTotalAmount = 0;
		
		_purchaseTotalTimes = 0;
		
		PlayerPrefs.SetInt( PURCHASE_TOTAL_AMT_RECORD, _purchaseTotalAmount );
		
		PlayerPrefs.SetInt( PURCHASE_TOTAL_TIMES_RECORD, _purchaseTotalTimes );
		
		PlayerPrefs.Save();
	}
	
	
	/// <summary>
	/// Adds one purchase of dollarsAmt to the saved totals and saves them at once; for example, a
	/// first dPack2 leaves the amount at 5 and the count at 1.
	/// </summary>
	private void PurchaseComplete( int dollarsAmt ){
		
		_purchaseTotalAmount += dollarsAmt;
		
		_purchaseTotalTimes ++;
		
		PlayerPrefs.SetInt( PURCHASE_TOTAL_AMT_RECORD, _purchaseTotalAmount );
		
		PlayerPrefs.SetInt( PURCHASE_TOTAL_TIMES_RECORD, _purchaseTotalTimes );
		
		PlayerPrefs.Save();
		
		
		// The count equals 1 only on the first purchase after a reset, so the bonus is given once:
		// 5 extra max lives, 50 diamonds and 5 of boost 1.
		if( _purchaseTotalTimes == 1 ){
			MessageWindow.GetInstance().ShowFirstPurchaseSplashWindow(); 
			
			LifeManager.GetInstance().ExpandMaxLivesTo( LifeManager.GetInstance().MaxLives + 5 );
			UserManager.GetInstance().AddDiamonds( 50 );
			GameBottomBannerView.GetInstance().AddBoostByNumberEx( 1, 5 );
			
		}
		
	}
	

	/// <summary>
	/// Store callback keyed by result string. Each success branch grants its items, closes the
	/// purchase UI, clears IAPConnection.Purchasing, turns off ads, calls ResetGameEnginePos,
	/// records the dollar amount and reports to Umeng unless in test mode. A string that matches no
	/// branch changes nothing, and a null result throws at the first Equals.
	/// </summary>
	public void PurchaseCorns( string result ){
		
		Debug.Log("PurchaseCorns   callback result=" + result);   // traceonly
		
		if( result.Equals("dPack1")){
			UserManager.GetInstance().AddDiamonds( 8 );
			MessageWindow.GetInstance().PurchaseDiamondsClose();
			MessageWindow.GetInstance().ShowWarning("Purchase succeed. Have fun!!");
			IAPConnection.GetInstance().Purchasing = false;
			
			// Any successful pack sets AdDisabled on the user and turns off the ad banner, so ads
			// stay off after one purchase.
			UserManager.GetInstance().AdDisabled = true;
			AdBannerManager.GetInstance().DisableAd();
			MyUIRoot.GetInstance().ResetGameEnginePos();
					
			PurchaseComplete( 1 );
			
			if( !_purchaseTestFlag ){
				Umeng.GA.Pay( 1.0, Umeng.GA.PaySource.AppStore, 8 );
			}
			
		}else if( result.Equals("dPack2")){
			UserManager.GetInstance().AddDiamonds( 42 );
			MessageWindow.GetInstance().PurchaseDiamondsClose();
			MessageWindow.GetInstance().ShowWarning("Purchase succeed. Have fun!!"); 	
			IAPConnection.GetInstance().Purchasing = false;
			
			UserManager.GetInstance().AdDisabled = true;
			AdBannerManager.GetInstance().DisableAd();
			MyUIRoot.GetInstance().ResetGameEnginePos();
			
			PurchaseComplete( 5 );
			
			if( !_purchaseTestFlag ){
				Umeng.GA.Pay( 5, Umeng.GA.PaySource.AppStore, 42 );
			}
			
			
		}else if( result.Equals("dPack3")){ 
			
			// The diamonds are granted in two AddDiamonds calls, 88 and then 40.
			UserManager.GetInstance().AddDiamonds( 88 );
		
			UserManager.GetInstance().AddDiamonds( 40 );
			
			MessageWindow.GetInstance().PurchaseDiamondsClose();
			MessageWindow.GetInstance().ShowWarning("Purchase succeed. Have fun!!"); 	
			IAPConnection.GetInstance().Purchasing = false;
			
			UserManager.GetInstance().AdDisabled = true;
			AdBannerManager.GetInstance().DisableAd();
			MyUIRoot.GetInstance().ResetGameEnginePos();
			
			PurchaseComplete( 10 );
			
			if( !_purchaseTestFlag ){
				Umeng.GA.Pay( 10, Umeng.GA.PaySource.AppStore, 88 );
			}
			
			
		}else if( result.Equals("dPack4")){ 
			
			UserManager.GetInstance().AddDiamonds( 276 );
		
			UserManager.GetInstance().AddDiamonds( 200 );
			
			MessageWindow.GetInstance().PurchaseDiamondsClose();
			MessageWindow.GetInstance().ShowWarning("Purchase succeed. Have fun!!"); 	
			IAPConnection.GetInstance().Purchasing = false;
			
			UserManager.GetInstance().AdDisabled = true;
			AdBannerManager.GetInstance().DisableAd();
			MyUIRoot.GetInstance().ResetGameEnginePos();
			
			PurchaseComplete( 30 );
			
			if( !_purchaseTestFlag ){
				Umeng.GA.Pay( 30, Umeng.GA.PaySource.AppStore, 276 );
			}
			
			
		}else if( result.Equals("dPack5")){ 
			
			UserManager.GetInstance().AddDiamonds( 480 );
		
			UserManager.GetInstance().AddDiamonds( 500 );
			
			MessageWindow.GetInstance().PurchaseDiamondsClose();
			MessageWindow.GetInstance().ShowWarning("Purchase succeed. Have fun!!"); 	
			// Besides the usual warning, this pack also opens a splash window with the value 320.
			MessageWindow.GetInstance().ShowChristmasPurchaseSplashWindow( 320 );
			IAPConnection.GetInstance().Purchasing = false;
			
			UserManager.GetInstance().AdDisabled = true;
			AdBannerManager.GetInstance().DisableAd();
			MyUIRoot.GetInstance().ResetGameEnginePos();
			
			PurchaseComplete( 50 );
			
			if( !_purchaseTestFlag ){
				Umeng.GA.Pay( 50, Umeng.GA.PaySource.AppStore, 480 );
			}
			
			
			
		}else if( result.Equals("dPack6")){ 
			
			UserManager.GetInstance().AddDiamonds( 1000 ); 
		
			UserManager.GetInstance().AddDiamonds( 1200 );
			
			MessageWindow.GetInstance().PurchaseDiamondsClose();
			MessageWindow.GetInstance().ShowWarning("Purchase succeed. Have fun!!"); 	
			MessageWindow.GetInstance().ShowChristmasPurchaseSplashWindow( 1200 );
			IAPConnection.GetInstance().Purchasing = false;
			
			UserManager.GetInstance().AdDisabled = true;
			AdBannerManager.GetInstance().DisableAd();
			MyUIRoot.GetInstance().ResetGameEnginePos();

			
			PurchaseComplete( 100 );
			
			if( !_purchaseTestFlag ){
				Umeng.GA.Pay( 100, Umeng.GA.PaySource.AppStore, 1000 );
			}

			
		}else if( result.Equals("LPack")){
			
			// The limited-time offer's amounts come from LimitTimeProductManager rather than from
			// constants; the zero starting values are replaced by the out parameters.
			int offerDiamond = 0;
			int offerCorn = 0;
			int offerHeart = 0;
			int offerShuffle = 0;
			int offerAddStepBooster = 0;
			int offerAddColorBooster = 0;
			int offerAddTimeBooster = 0;
			
			LimitTimeProductManager.GetInstance().GetOfferNums( out offerDiamond,
			                                                    out offerCorn,
			                                                    out offerHeart,
			                                                    out offerShuffle,
			                                                    out offerAddStepBooster,
			                                                    out offerAddColorBooster,
			                                                    out offerAddTimeBooster );
			
			UserManager.GetInstance().AddDiamonds( offerDiamond );
			UserManager.GetInstance().AddCorns( offerCorn );
			LifeManager.GetInstance().AddLife( offerHeart );
			// Boost slots 1 to 4 receive shuffle, add-step, add-color and add-time in that order,
			// matching the order of the out values.
			GameBottomBannerView.GetInstance().AddBoostByNumberEx( 1, offerShuffle );
			GameBottomBannerView.GetInstance().AddBoostByNumberEx( 2, offerAddStepBooster );
			GameBottomBannerView.GetInstance().AddBoostByNumberEx( 3, offerAddColorBooster );
			GameBottomBannerView.GetInstance().AddBoostByNumberEx( 4, offerAddTimeBooster );
			
			MessageWindow.GetInstance().ShowWarning("Purchase succeed. All items have been added to your game. Have fun!!"); 	
			
			IAPConnection.GetInstance().Purchasing = false;
			
			UserManager.GetInstance().AdDisabled = true;
			AdBannerManager.GetInstance().DisableAd();
			MyUIRoot.GetInstance().ResetGameEnginePos();
			
			PurchaseComplete( 1 );
			
			if( !_purchaseTestFlag ){
				Umeng.GA.Pay( 1, Umeng.GA.PaySource.AppStore, 100 );
			}
			
			// The offer is disabled and its window closed only after the rewards are granted, so
			// the same offer is not shown again.
			LimitTimeProductManager.GetInstance().DisalbeCurrentOffer();

			MessageWindow.GetInstance().CloseLimitOfferWindow();
		}else if( result.Equals("FAIL" ) ){
			MessageWindow.GetInstance().ShowWarning("Purchase failed! Try it later!"); 	
			IAPConnection.GetInstance().Purchasing = false;
			
		}else if( result.Equals("RESTORE-F" ) ){
			MessageWindow.GetInstance().ShowWarning("Restore failed! Try it later!"); 	
			IAPConnection.GetInstance().Purchasing = false;
			
		}
		
	}
	
	public bool ChuiMode
	{
		get {
			return chuiMode;
		}
		// Switching the mode off moves the ChuiScript object to y 2000 and sets both coordinates
		// to -1.
		set {
			chuiMode = value;
			if( !chuiMode ){
				ChuiScript.GetInstance().transform.localPosition = new Vector3( 0, 2000, -2 );
				chuiX = chuiY = -1;
			}
		}
	}
	
	
	public int ChuiX
	{
		get {
			return chuiX;
		}
		set {
			chuiX = value;
		}
	}
	
	public int ChuiY
	{
		get {
			return chuiY;
		}
		set {
			chuiY = value;
		}
	}
	
		
	public int ScoreFactorMagic
	{
		get {
			return scoreFactorMagic;
		}
	}

	////////////////////////////////////////////////////

	//----业务--
	public bool IsFixedTrappedFruit( int xCo, int yCo ){
		// Any cell off the board returns false, so callers can pass neighbour coordinates without
		// checking them.
		if( xCo < 0 || xCo >= row ){
			return false;
		}
		
		if( yCo < 0 || yCo >= colum ){
			return false;
		}
		
		// A type of 0 or less is rejected before cubesScriptReflection is read, so a cell with no
		// cube is never read through its script.
		if( cubesTypeReflection[xCo, yCo] <= 0 ){
			return false;
		}
		
		// True only for a trapped cube whose TrappedType is 2; other trap types return false.
		if( cubesScriptReflection[xCo, yCo].Trapped && cubesScriptReflection[xCo, yCo].TrappedType == 2 ){
			return true;
		}
		
		return false;
		
	}

	//----业务--
	public bool IsCubeBug( int xCo, int yCo ){
		
		
		if( xCo < 0 || xCo >= row ){
			return false;
		}
		
		if( yCo < 0 || yCo >= colum ){
			return false;
		}
	
		if( cubesTypeReflection[xCo, yCo] <= 0 ){
			return false;
		}
	
		// True when the cube is any of bug, flower, pig or chained.
		return 
			cubesScriptReflection[xCo, yCo].IsBugCube()
         || cubesScriptReflection[xCo, yCo].IsFlowerCube()  
         || cubesScriptReflection[xCo, yCo].IsPigCube()  			
			|| cubesScriptReflection[xCo, yCo].IsChained() ;
	}
	
	
	//----业务--
	public bool IsCubeFlower( int xCo, int yCo ){
		
		
		if( xCo < 0 || xCo >= row ){
			return false;
		}
		
		if( yCo < 0 || yCo >= colum ){
			return false;
		}
		
		// This check uses the _cubeData GameObject array rather than the type array; a null cell
		// returns false before GetComponent is called.
		if( _cubeData[xCo, yCo] == null ){
			return false;
		}
		
		
		GameCube _script = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		return _script.IsFlowerCube( );
	}
	
	
	//----业务--
	public bool HasCubeEnemy(){
		// Returns at the first raspberry, strawberry or boss cell it finds; CubeEnemyNum counts
		// the same three types over the whole board.
		for( var i=0; i<row;++i ){
			for( var j=0;j<colum;++j ){
				if( _data[i,j] == BlockShape.BLOCK_TYPE_RASPBERRY
					|| _data[i,j] == BlockShape.BLOCK_TYPE_STRAWBERRY
					|| _data[i,j] == BlockShape.BLOCK_TYPE_BOSS ){
					return true;
				}
			}
		}
		
		return false;
	}
	
	public int CubeEnemyNum(){
		
		int ans = 0;
		
		for( var i=0; i<row;++i ){
			for( var j=0;j<colum;++j ){
				if( _data[i,j] == BlockShape.BLOCK_TYPE_RASPBERRY
					|| _data[i,j] == BlockShape.BLOCK_TYPE_STRAWBERRY
					|| _data[i,j] == BlockShape.BLOCK_TYPE_BOSS ){
					++ans;
				}
			}
		}
		
		return ans;
		
	} 
	
	
	/// <summary>
	/// CubeEnemy1, CubeEnemy2 and CubeEnemy3 test one cell for raspberry, strawberry and boss
	/// respectively, and return false off the board.
	/// </summary>
	public bool CubeEnemy1( int xCo, int yCo ){

		
		if( xCo < 0 || xCo >= row ){
			return false;
		}
		
		if( yCo < 0 || yCo >= colum ){
			return false;
		}
		
		return _data[xCo,yCo] == BlockShape.BLOCK_TYPE_RASPBERRY ;
	}
	

	public bool CubeEnemy2( int xCo, int yCo ){


		if( xCo < 0 || xCo >= row ){
			return false;
		}
		
		if( yCo < 0 || yCo >= colum ){
			return false;
		}
		
		return _data[xCo,yCo] == BlockShape.BLOCK_TYPE_STRAWBERRY ;
	}
	
	public bool CubeEnemy3( int xCo, int yCo ){
		
		if( xCo < 0 || xCo >= row ){
			return false;
		}
		
		if( yCo < 0 || yCo >= colum ){
			return false;
		}
		
		return _data[xCo,yCo] == BlockShape.BLOCK_TYPE_BOSS ;
	}
	
	/////////////////////////////
	
	
	
	public int CurrentWindowStartRow 
	{
		get {
			return _currentWindowStartRow;
		}
	}
	
	public int CurrentTopRow 
	{
		get {
			// The window is nine rows tall, so a start row of 6 gives a top row of 15.
			return _currentWindowStartRow + 9;
		}		
	}
	
	/// <summary>
	/// Does nothing while the window is still moving. For mud, enemy or mushroom stages it scans
	/// from the highest row down, takes the first row holding a target, subtracts a margin of 3
	/// rows for mud or 2 otherwise, clamps at 0 and moves the window only if that row is below the
	/// current start. Other stage modes do nothing.
	/// </summary>
	public void CheckViewWindowMoving(){
		
		if( IsViewWindowMoving() ){
			return;
		}
	
		int downMoveStep = 0;
		int maxRow = 0;
		int minRow = 0;
		
		bool moveDown = false;
		bool moveTop = false;
		
		switch( StageManager.GetInstance().StageMode ){
		case StageManager.STAGE_MODE_MUD_CLEAR:
			
			for( var i=this.row-1; i>=0; --i ){
				for( var j=0; j<this.colum; ++j ){
					
					if( StageManager.GetInstance().BackgroundMud( i, j ) 
					   || StageManager.GetInstance().BackgroundMud1( i, j )
					   || StageManager.GetInstance().BackgroundMud2( i, j )
					   || StageManager.GetInstance().BackgroundMud3( i, j ) ){
						
						
						// With the current start at 6 and the highest mud at row 8, the row
						// becomes 5, which is below 6, so the window moves to start at row 5.
						maxRow = i;
						
						maxRow -= 3;
						
						if( maxRow < 0 ){
							maxRow = 0;
						}
						
						// The window is only ever moved to a lower start row here; if the targets
						// are above the current start, the window stays where it is.
						if( maxRow < _currentWindowStartRow ){
							MoveViewWindowTo( maxRow );
						}
	
						return;
					}
				}
			}		
			
			
			return;
			
		case StageManager.STAGE_MODE_ENEMY:
			for( var i=this.row-1; i>=0; --i ){
				for( var j=0; j<this.colum; ++j ){
					if( CubeEnemy1(i, j) || CubeEnemy2(i, j) || CubeEnemy3( i, j ) ){
						
						maxRow = i;
						
						maxRow -= 2;
						
						if( maxRow < 0 ){
							maxRow = 0;
						}
						
						if( maxRow < _currentWindowStartRow ){
							MoveViewWindowTo( maxRow );
						}
						
						return;
					}
				}
			}	
			
			return;
			
		case StageManager.STAGE_MODE_MUSHROOM:
			for( var i=row-1; i>=0; --i ){
				for( var j=0; j<colum; ++j ){
					if( StageManager.GetInstance().BackgroundBlockMushroomAll(i, j) ){
						
						maxRow = i;
						
						maxRow -= 2;
						
						if( maxRow < 0 ){
							maxRow = 0;
						}
						
						if( maxRow < _currentWindowStartRow ){
							MoveViewWindowTo( maxRow );
						}

						return;
					}
				}
			}
			
			
			return;

		}
		
	}
	
	public void CheckStartupViewWindowMove(){
		// gameInitFinished stays false until StartupViewWindowMove's short-board branch sets it,
		// so this call has an effect only during startup.
		if( !gameInitFinished ){  // only once when game start

			StartupViewWindowMove();

			return;
		}
	}
	
	public void StartupViewWindowMove(){
		
		Debug.Log("StartupViewWindowMove  enter");   // traceonly
		
		// A board of nine rows or fewer fits the window, so startup finishes at once: pigs and
		// empty cells are checked, and the can-switch check is queued from frame 0.
		if( row <= 9 ){
			gameInitFinished = true;
			CheckPigDuplicate();
			CheckEmptyCubeAll();
			
			_pendingCheckIfCanSwitch = true;
			_pendingCheckFrameIndex = 0;
			
			return;
		}

		
		// A taller board instead starts moving the window to its top nine rows, and
		// gameInitFinished is not set on this path.
		MoveViewWindowTo( row - 9 );
	}
	
	
	public void InitViewWindow(){ // view size 9x9 max
		if( row <= 9 ){
			_currentWindowStartRow = 0;
		}else{
			// Puts the panels at y 0, which is start row 0. _orignalPosition is captured after
			// that move so it matches the panel's current place.
			SetViewWindowByY( 0 );
			_currentWindowStartRow = 0;
		}
		
		_orignalPosition = _gamePanel.transform.localPosition;
	}
	
	// Move view window to startIndex cube row
	
	public void MoveViewWindowTo( int startIndex = -1 ){
		// Asking for the current start row returns at once, which keeps the window from restarting
		// a move that is already aimed there.
		if( startIndex == _currentWindowStartRow ){
			return;
		} 
		
		// A short board is always set to row 0 and finished at once, with no slide and with a
		// disappearance check over all cubes.
		if( row <= 9 ){
			SetViewWindowByY( 0 );
			
			Debug.Log("MoveViewWindowTo 1 _currentWindowStartRow=" + _currentWindowStartRow );  // traceonly 
			
			_currentWindowStartRow = 0;
			
			CheckDisappearAll();
			
			_viewWindowSlipping = false;
		} else {
			// The default -1 means the top of the board; for 15 rows that is start row 6.
			if( startIndex < 0 ){
				_currentWindowStartRow = row - 9;
			}else{
				_currentWindowStartRow = startIndex;
			}
			
			// Only the target row, the slipping flag and the starting speed are set here; no panel
			// is moved in this method. _currentWindowStartRow already holds the target while the
			// move is still running.
			_viewWindowSlipping = true;
			viewWindowSpeed = VIEW_WINDOW_MOVE_INIT_SPEED;
		}
	}
	
	/// <summary>
	/// The game, power, background and tile panels move to the same y, and each clip centre moves
	/// by the opposite amount, so the visible area stays still on screen while the content scrolls.
	/// </summary>
	private void SetViewWindowByY( float yPos ){
		
		if( row <= 9 ){
			// A short board only centres each clip range at half of nine tile heights, and the
			// panels are not moved.
			_gamePanel.clipRange = new Vector4( _gamePanel.clipRange.x,		
			                                 		(9*tileHeight)/2,
			                                 _gamePanel.clipRange.z, _gamePanel.clipRange.w );
			
			_backgroundPanel.clipRange = new Vector4( _backgroundPanel.clipRange.x,		
			                                 		(9*tileHeight)/2,
			                                 _backgroundPanel.clipRange.z, _backgroundPanel.clipRange.w );
			
			_backgroundTilePanel.clipRange = new Vector4( _backgroundTilePanel.clipRange.x,		
			                                 		(9*tileHeight)/2,
			                                 _backgroundTilePanel.clipRange.z, _backgroundTilePanel.clipRange.w );
			
			_orignalPosition = _gamePanel.transform.localPosition;
			
		} else {
		
			_gamePanel.transform.localPosition = new Vector3( _gamePanel.transform.localPosition.x,
		                                  yPos, _gamePanel.transform.localPosition.z );
			
			_powerPanel.transform.localPosition = new Vector3( _powerPanel.transform.localPosition.x,
		                                  yPos, _powerPanel.transform.localPosition.z );
			
			// The clip centre is -yPos plus half of nine tiles; with a tileHeight of 80 and a yPos
			// of -160, that gives 160 + 360 = 520.
			_gamePanel.clipRange = new Vector4( _gamePanel.clipRange.x,		
			                                 		-yPos + (9*tileHeight)/2,
			                                 _gamePanel.clipRange.z, _gamePanel.clipRange.w );
			
			_backgroundPanel.transform.localPosition = new Vector3( _backgroundPanel.transform.localPosition.x,
		                                  yPos, _backgroundPanel.transform.localPosition.z );
		
			_backgroundPanel.clipRange = new Vector4( _backgroundPanel.clipRange.x,		
			                                 		-yPos + (9*tileHeight)/2,
			                                 _backgroundPanel.clipRange.z, _backgroundPanel.clipRange.w );
	
	
			/////////////////////
			
			
			_backgroundTilePanel.transform.localPosition = new Vector3( _backgroundTilePanel.transform.localPosition.x,
		                                  yPos, _backgroundTilePanel.transform.localPosition.z );
		
			_backgroundTilePanel.clipRange = new Vector4( _backgroundTilePanel.clipRange.x,		
			                                 		-yPos + (9*tileHeight)/2,
			                                 _backgroundTilePanel.clipRange.z, _backgroundTilePanel.clipRange.w );
			
			// _orignalPosition is updated after every move so that it follows the panel's latest
			// position.
			_orignalPosition = _gamePanel.transform.localPosition;
		}
	}
	
	
	/// <summary>
	/// Stays true from the start of a slide in MoveViewWindowTo until the flag is cleared;
	/// CheckViewWindowMoving will not begin a new move while it is true.
	/// </summary>
	public bool IsViewWindowMoving(){
		return _viewWindowSlipping;
	}
	
}
