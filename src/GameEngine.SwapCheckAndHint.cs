/*
 * Part of the GameEngine partial class. It spawns boss bullets at random fruit cells and searches
 * the nine visible rows for a swap that would make a run of three, storing that swap as a hint. It
 * validates a player drag and turns it into a Switch call, and reports whether any cube is still
 * moving. It also works out how far cubes fall when a cell opens up. The code shares the type grid
 * _data, the object grid _cubeData, the reflection arrays and _currentWindowStartRow. The cube
 * lookup helpers either scan allCubes or index the reflection arrays, depending on
 * _userCubesReflection.
 */
using System;
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	
	/// <summary>
	/// Chooses targetNum cells with GetARandomFruitForBoss and aims one bullet at each cell that
	/// still has a cube script. Only the first two picks are remembered for the duplicate check, so
	/// the third and later draws are kept distinct from those two only. The attack coroutine is
	/// started once after all bullets are created.
	/// </summary>
	public void InvokeBossAttack(int targetNum,int targetTypeNum){
		// Runs on the singleton before any target is chosen, so the disappear check sees the board
		// as it was before this attack.
		GetInstance().CheckDisappearAfterBossAttack();
		
		// A value of -1 marks "no pick stored yet" for the first and second targets.
		int firstTargetX = -1;
		int firstTargetY = -1;
		int secondTargetX = -1;
		int secondTargetY = -1;		
		for (int i=0 ;i<targetNum ;i++){
			
			int targetX;
			int targetY ;
			GetARandomFruitForBoss(out targetX,out targetY);
			// Draws again while the pick equals either stored target.
			while (targetX==firstTargetX && targetY==firstTargetY || targetX==secondTargetX && targetY==secondTargetY ){
				GetARandomFruitForBoss(out targetX,out targetY);
			}
			
			if(i==0){
				firstTargetX = targetX;
				firstTargetY=targetY;
			}
			else if(i==1){
				secondTargetX=targetX;
				secondTargetY=targetY;
			}
			
			// The pick has already been recorded above, so an empty cell still counts as used and
			// is skipped without a bullet.
			if(cubesScriptReflection[targetX,targetY]==null ){
				continue;
			}			
			
			GameObject tmpGameObject = Instantiate(bossBulletPrefab) as GameObject;
			tmpGameObject.transform.parent = 	_gamePanel.transform;
			// Sets the world position at the banner's boss anchor, then moves it 80 units down and
			// 30 units back in local space under the game panel.
			tmpGameObject.transform.position = GameTopBannerView.GetInstance().bossCubeTargetAnchor.transform.position;
			tmpGameObject.transform.localPosition = new Vector3(	tmpGameObject.transform.localPosition.x,	tmpGameObject.transform.localPosition.y -80	 ,tmpGameObject.transform.localPosition.z-30);
			BossAttackBulletScript bulletScript = tmpGameObject.GetComponent(typeof(BossAttackBulletScript))	as BossAttackBulletScript;
			// Random.Range with int arguments excludes the upper bound; for example, targetTypeNum
			// 3 gives a type of 1, 2 or 3.
			bulletScript.SetBulletType(UnityEngine.Random.Range(1,targetTypeNum+1));
			bulletScript.SetTargetCube(cubesScriptReflection[targetX,targetY]);
		}
		if(targetNum>0){
			StartCoroutine("InvokeBossAttackCo");
		}
	}			
	
	/// <summary>
	/// Reports whether a cube of the given type placed at (xCo,yCo) would form a run of three or
	/// more along either index. The cell counts itself as 1, and neighbours are counted with
	/// IsCubeOfType until the first mismatch. Only rows in the visible window
	/// [_currentWindowStartRow, +9) and columns [0, colum) are allowed. The cell is rejected if its
	/// cube is ice-trapped, pig, enemy, bug, flower or chained. _cubeData at the cell is
	/// dereferenced without a check, so callers test it for null first.
	/// </summary>
	private bool CheckIfCanWitchSingle(int xCo,int yCo,int type){
		int i;
	
		bool canMatch = false;
				
		if(xCo<  _currentWindowStartRow || xCo >= _currentWindowStartRow+ 9){
			return canMatch;
		}
		
		if(yCo<0 || yCo>=colum){
			return canMatch;
		}
		GameCube	gameCubeScript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		if(gameCubeScript.Trapped && gameCubeScript.TrappedType ==2 ){//  trapped in ice
			return canMatch;
		}
		if(gameCubeScript.IsPigCube()){			
			return canMatch;
		}		
		if(gameCubeScript.IsEnemyCube()){			
			return canMatch;
		}
		if(gameCubeScript.IsBugCube()){							
			return canMatch;
		}
		if(gameCubeScript.IsFlowerCube()){							
			return canMatch;
		}
		if(gameCubeScript.IsChained()){							
			return canMatch;
		}
		
		
		// Counts the cell itself. For example, matches at xCo-1 and xCo+1 with misses at xCo-2 and
		// xCo+2 give 1+1+1 = 3, so the result is true.
		i = 1;
		
		int j= xCo-1;
		
		while(j>=  _currentWindowStartRow){
			if(	IsCubeOfType(j,yCo,type)){
				i++;
			}
			else{
				// Moves j out of the loop range so the count stops at the first cell that does not
				// match.
				j=-1;
			}
			
			j--;
		}
		
		j = xCo+1;
		while(j<_currentWindowStartRow+9){
			if(		IsCubeOfType(j,yCo,type)){
				i++;
			}
			else{
				j=100;
			}
			j++;
		}
		
		// A run along the first index is enough; canMatch stays true even if the second-index
		// count below is short.
		if(i>=3){
			canMatch = true;
		}
		// Resets the count for the run along the second index (columns).
		i= 1;
		
		
		j = yCo-1;
		
		while(j>=0){
			if(IsCubeOfType(xCo,j,type)){
				i++;				
			}
			else{
				j = -1;
			}
			j--;
		}
		j = yCo+1;
		while(j<colum){
			if(IsCubeOfType(xCo,j,type)){
				i=i+1;				
			}
			else{
				// Ends the column scan at the first mismatch by moving j past the loop bound.
				j= 100;
			}	
			j++;
		}
		if(i>=3){
			canMatch = true;
		}

		return canMatch;
	}
		
		
	/// <summary>
	/// Reports true while _powerFlyNum is positive.
	/// </summary>
	private bool HavePowerSplashing(){
		if(_powerFlyNum>0){
			return true;
		}		
		return false;
	}
	
	/// <summary>
	/// Same check as HaveMovingCubes, except that a bug cube that is moving, destroying or falling
	/// does not count. Rows are scanned from the window start to the last row, so rows below the
	/// nine visible ones are included.
	/// </summary>
	public 	bool HaveMovingCubesExBug(){
		if(DestroyingCubes){
			return true;
		}
		if(IsGameReiniting()){
			return true;
		}
		for(int i = _currentWindowStartRow;i<row;i++){
			for(int j =0;j<colum;j++){
				// Skips empty cells (type 0 or less) and cells without a script before asking
				// about motion.
				if(cubesTypeReflection[i,j]>0&&	cubesScriptReflection[i,j]!=null	){					
					if(cubesScriptReflection[i,j].IsMoving() || cubesScriptReflection[i,j].IsDestroying() || cubesScriptReflection[i,j].IsFalling() ){
						if(!cubesScriptReflection[i,j].IsBugCube()){
							return true;
						}
					}					
				}	
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true if cubes are being destroyed, the game is reinitialising, or any cube from the
	/// window start to the bottom row is moving, destroying or falling.
	/// </summary>
	public 	bool HaveMovingCubes(){
		if(DestroyingCubes){
			return true;
		}
		if(IsGameReiniting()){
			return true;
		}
		for(int i = _currentWindowStartRow;i<row;i++){
			for(int j =0;j<colum;j++){
				if(cubesTypeReflection[i,j]>0&&	cubesScriptReflection[i,j]!=null	){					
					if(cubesScriptReflection[i,j].IsMoving() || cubesScriptReflection[i,j].IsDestroying() || cubesScriptReflection[i,j].IsFalling() ){
						return true;
					}
				}	
			}
		}
		return false;
	}
	
	/// <summary>
	/// Plays the selection animation on the stored hint cube and on the neighbour it should swap
	/// with. The direction codes match those written by CheckIfCanSwitch: 4 means x-1, 3 means x+1,
	/// 1 means y-1 and 2 means y+1. Any other code keeps the default neighbour (hintX, hintY+1).
	/// </summary>
	public void ShowHint2(){
		GameCube hintScript;
		int i =hintX;
		int k = hintY+1;
		
		switch (hintDirection) {
		case 4:
			i = hintX - 1;			
			k = hintY;
			break;
		case 3:
			i = hintX + 1;			
			k = hintY;
			break;
		case 1:
			i = hintX;			
			k = hintY - 1;
			break;
		case 2:
			i = hintX;			
			k = hintY + 1;
			break;			
		}		
		// Each lookup may return null for a cell with no cube, so both animations are guarded.
		hintScript = GetCubeScriptWithTarget(hintX,hintY);		
		if(hintScript!=null){
			hintScript.SniffSelectJump();
		}
		hintScript  = GetCubeScriptWithTarget(i,k);		
		if(hintScript!=null){
			hintScript.SniffSelectJump();
		}		
	}
	
	/// <summary>
	/// Stores the hint cell and direction code that ShowHint2 later reads.
	/// </summary>
	private void StoreHint(int x ,int y,int direction){
		hintX = x;
		hintY = y;
		hintDirection = direction;	
	}

	
	/// <summary>
	/// A cell can move only if it is inside the full grid, has a positive type and a GameObject, is
	/// not trapped in any way, and has none of the three chain backgrounds.
	/// </summary>
	private bool CanMovingCube(int xCo,int yCo){		
		if(xCo<0 || xCo>=row){
			return false;
		}
		if(yCo<0 || yCo>=colum){
			return false;
		}
		if(_data[xCo,yCo]<=0){
			return false;
		}
		if(_cubeData[xCo,yCo]==null)
		{
			return false;
		}		
		GameCube gameCubeScript = _cubeData[xCo,yCo].GetComponent(typeof(GameCube)) as GameCube;
		if(gameCubeScript.Trapped){
			return false;
		}
		if(StageManager.GetInstance().BackgroundBlockChain(xCo,yCo)||(StageManager.GetInstance().BackgroundBlockDChain(xCo,yCo))||StageManager.GetInstance().BackgroundBlockTChain(xCo,yCo)){
			return false;
		}				
		return true;
	}
	
	/// <summary>
	/// Returns true both when a valid swap is found and whenever the board is busy or not yet
	/// playing. A false result therefore means an idle board with no swap available. On success the
	/// swap is stored through StoreHint and _hintValid is set. Each test writes the neighbour's
	/// type into _data[i,j], asks whether the original type k would match at the neighbour, and
	/// restores k before the next direction or before returning. Only the move of k into the
	/// neighbour is tested.
	/// </summary>
	private bool CheckIfCanSwitch(){

		// Set to true to log which busy condition or which swap direction produced the result.
		bool	verbose		= false;
		if(Splashing){
			if(verbose){
				UnityEngine.Debug.Log("CheckIfCanSwitch  splashing");
			}
			return true;
		}
		if(!gameInitFinished){
			if(verbose){
				UnityEngine.Debug.Log("CheckIfCanSwitch  !gameInitFinished");
			}
			return true;
		}
		if(InState(GAME_STATE_INIT)){
			if(verbose){
				UnityEngine.Debug.Log("CheckIfCanSwitch  in state GAME_STATE_INIT");
			}
			return true;
		}
		if(  IsViewWindowMoving()	) {
			if(verbose){
				UnityEngine.Debug.Log("CheckIfCanSwitch  IsViewWindowMoving");
			}
			return true;
		}
		if(	!GameTimePlaying() ) {
			if(verbose){
				UnityEngine.Debug.Log("CheckIfCanSwitch  !GameTimePlaying");
			}
			return true;
		}
		
		if(	destroyingCubesFlag	) {
			if(verbose){
				UnityEngine.Debug.Log("CheckIfCanSwitch  DestroyingCubes");
			}
			return true;
		}
		if(IsViewWindowMoving())
		{
			if(verbose){
				UnityEngine.Debug.Log("CheckIfCanSwitch  IsViewWindowMoving");
			}
			return true;
		}
		if(	HaveMovingCubes())
		{
			if(verbose){
				UnityEngine.Debug.Log("CheckIfCanSwitch  have moving cubes");
			}
			return true;
		}		
		// Only the nine visible rows starting at _currentWindowStartRow are searched for a source
		// cell.
		for(int i=  _currentWindowStartRow;i< _currentWindowStartRow+9;i++){
			for(int j =0;j<colum;j++){
				// Cells with wall, chain, blank, double-chain, second-wall or mushroom backgrounds
				// cannot act as a swap source.
				if(StageManager.GetInstance().BackgroundBlockWall(i,j)
					||	StageManager.GetInstance().BackgroundBlockChain(i,j)
					||	StageManager.GetInstance().BackgroundBlockBlankNoFruit(i,j)
					||StageManager.GetInstance().BackgroundBlockDChain(i,j)
					||	StageManager.GetInstance().BackgroundBlockWall2(i,j)  || StageManager.GetInstance().BackgroundBlockMushroomAll(i,j)		){
					continue;
				}
				if( _cubeData[i,j] == null){
					continue;
				}
				GameCube gameCubeScript = _cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube;
				if(gameCubeScript.IsEnemyCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				else if(gameCubeScript.IsBugCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				else if(gameCubeScript.IsPigCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				else if(gameCubeScript.IsFlowerCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				if(	gameCubeScript.Trapped && gameCubeScript.TrappedType ==2 ){//  trapped in ice
					continue;
				}
				if(gameCubeScript.IsChained()){					
					continue;
				}
				// Saves the cell's type so it can be restored after each trial swap.
				int k = _data[i,j];
				// The i-1 neighbour is tried only while it is still inside the window.
				if(i>=1+_currentWindowStartRow){
					// Puts the neighbour's type into the source cell so that lookups through _data
					// see the swapped board.
					_data[i,j] =  _data[i-1,j];
					if(	!StageManager.GetInstance().BackgroundBlockChain(i-1,j)
						&&	!StageManager.GetInstance().BackgroundBlockDChain(i-1,j) 
						&& 	!StageManager.GetInstance().BackgroundBlockWall(i-1,j)
						&& _cubeData[i-1,j]!=null && CheckIfCanWitchSingle(i-1,j,k)){						
						if(verbose){
							UnityEngine.Debug.Log("CheckIfCanSwitch 1  i="+i+",j="+j+" - DOWN");
						}
						_data[i,j] = k;
						StoreHint(i,j,4);
						_hintValid = true;
						return true;
					}
				}
				
				_data[i,j] =  k;				
				// This bound is the last grid row rather than the window. An i+1 below the window
				// is then rejected by CheckIfCanWitchSingle's window test.
				if(i<row-1 ){
					_data[i,j] =  _data[i+1,j];
					if(	!StageManager.GetInstance().BackgroundBlockChain(i+1,j)
						&&	!StageManager.GetInstance().BackgroundBlockDChain(i+1,j) 
						&& 	!StageManager.GetInstance().BackgroundBlockWall(i+1,j)
						&& _cubeData[i+1,j]!=null && CheckIfCanWitchSingle(i+1,j,k)){						
						if(verbose){
							UnityEngine.Debug.Log("CheckIfCanSwitch 3  i="+i+",j="+j+" - UP");
						}
						_data[i,j] = k;
						StoreHint(i,j,3);						
						_hintValid = true;
						return true;
					}									
				}
				_data[i,j] =  k;				
				if(j>= 1){
					_data[i,j] =  _data[i,j-1];
					if(	!StageManager.GetInstance().BackgroundBlockChain(i,j-1)
						&&	!StageManager.GetInstance().BackgroundBlockDChain(i,j-1) 
						&& 	!StageManager.GetInstance().BackgroundBlockWall(i,j-1)
						&& _cubeData[i,j-1]!=null && CheckIfCanWitchSingle(i,j-1,k)){						
						if(verbose){
							UnityEngine.Debug.Log("CheckIfCanSwitch 5  i="+i+",j="+j+" - LEFT");
						}
						_data[i,j] = k;
						StoreHint(i,j,1);						
						_hintValid = true;
						return true;
					}				
				}
				_data[i,j] = k;
				if(j<colum -1){
					_data[i,j] =   _data[i,j+1];
					if(	!StageManager.GetInstance().BackgroundBlockChain(i,j+1)
						&&	!StageManager.GetInstance().BackgroundBlockDChain(i,j+1) 
						&& 	!StageManager.GetInstance().BackgroundBlockWall(i,j+1)
						&& _cubeData[i,j+1]!=null && CheckIfCanWitchSingle(i,j+1,k)){						
						if(verbose){
							UnityEngine.Debug.Log("CheckIfCanSwitch 7  i="+i+",j="+j+" - RIGHT");
						}
						_data[i,j] = k;
						StoreHint(i,j,2);						
						_hintValid = true;
						return true;
					}									
				}
				_data[i,j] =k;
			}
		}		
		return false;		
	}	
	
	/// <summary>
	/// Logs the type and object of every row in column c.
	/// </summary>
	private void DebugColum(int c){
		for(int i=0;i<row;i++){
			UnityEngine.Debug.Log("_data["+i+","+c+"]="+_data[i,c]);
			UnityEngine.Debug.Log("_cubeData["+i+","+c+"]="+_cubeData[i,c]);
		}
	}
	
	/// <summary>
	/// When the cube at (xCo,yCo) is released, counts the empty, passable cells toward lower row
	/// indices and makes the cube fall that many levels. Nothing happens unless the adjacent cell
	/// xCo-1 already passes the same test. For example, with window start 2, cells 4 and 3 empty
	/// and cell 2 occupied, xCo=5 gives i=2, so both the cube and the grid fall 2 levels.
	/// </summary>
	public void NotifyCubeNChained(int xCo,int yCo,int type,GameObject cube){
			if(	xCo>_currentWindowStartRow 
			 	&& !StageManager.GetInstance().BackgroundBlockWall(xCo-1,yCo) 
				&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo-1,yCo) 
			 	&& !IsCubeBug(xCo-1,yCo) 
				&& !StageManager.GetInstance().BackgroundBlockChain(xCo-1,yCo) 
				&& !StageManager.GetInstance().BackgroundBlockDChain(xCo-1,yCo)			 
				&& !StageManager.GetInstance().BackgroundBlockTChain(xCo-1,yCo)
				&& !HaveCubeWithTarget(xCo-1,yCo)  
				&& 	_data[xCo-1,yCo]==0	){
				int i = 0;
				// The count stops at the first blocked cell or at the window start, so the fall
				// never leaves the visible window.
				for(int j =xCo-1;j>= _currentWindowStartRow ; j--){
					if(	_data[j,yCo]==0 
					   && 	!StageManager.GetInstance().BackgroundBlockWall(j,yCo) 
						&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(j,yCo) 
					   && !IsCubeBug(j,yCo) 
					   && !StageManager.GetInstance().BackgroundBlockChain(j,yCo) 
					   && !StageManager.GetInstance().BackgroundBlockDChain(j,yCo)						
					   && !StageManager.GetInstance().BackgroundBlockTChain(j,yCo)
					   && !HaveCubeWithTarget(j,yCo)	){
						i++;
					}
					else{
						break;
					}
				}
				
				GameCube gameCubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				
				gameCubeScript.FallNLevel(i);	
				// Clears the source cell before the grid fall so the moved cube is not left
				// recorded at its old place.
				_data[xCo,yCo] = 0;
				
				FallNLevel(xCo,yCo,i);				
			}
	}					
	
	/// <summary>
	/// Has an empty body; a finished drag swipe triggers nothing here.
	/// </summary>
	public void NotifyCubeDragSwipeFinished(int lastX,int lastY,GameObject cube){
		
	}
		
	public void SetSuperBombTargetCube(GameObject c){
		_superBombTargetCube = c;
	}
		
	/// <summary>
	/// Has an empty body, so every PrintDebugMessage call in this file produces no output.
	/// </summary>
	public void PrintDebugMessage(String m){
	}
	
	/// <summary>
	/// Shows the cube's power debug text at local point (320,320) on the game panel.
	/// </summary>
	public void PringCubePowerDebugMessage(GameCube cubeScript){		
		FloatingTextManager.GetInstance().DisplayTextAt(_gamePanel.transform,320,320, cubeScript.GetPowerDebugMessage());		
	}	
	
	/// <summary>
	/// Checks a drag of the cube at (xCo,yCo) against a long list of guards, each of which ends the
	/// drag silently. If all pass, it records any super-bomb or power-combo data and calls Switch
	/// on the target cell. The target is found from _pressedCubeX/_pressedCubeY rather than from
	/// xCo/yCo. The checks run in order: game state, moves left, window, win/lose pending, motion,
	/// chains, then the target cube itself.
	/// </summary>
	public void NotifyCubeDragged(int xCo,int yCo,int direction,GameObject cube){
		int i = _pressedCubeX;
		int j = _pressedCubeY;
		if(	!_gamePlaying || _loseAnimingFlag	) {
			return;
		}
		// With no moves left the drag is always rejected. A lose is raised only if one is not
		// already pending and CheckLose agrees.
		if(StageManager.GetInstance().StageMoves<=0 ){
			if(	!StageManager.GetInstance().IsPendingCheckLose() 
				&&	StageManager.GetInstance().CheckLose() ) {
				GameLosePending();
			}
			return;
		}
		if(xCo<_currentWindowStartRow || xCo>= _currentWindowStartRow+ 9) {
			PrintDebugMessage("GameEngine NotifyCubeDragged out ViewWindow");
			
			return;
		}			
		if(	victoryAnimingFlag 
			|| _victoryDialogAniming	) {
			return;
		}
		if(BossAtttacking){
			return;
		}
		if(BossManager.GetInstance().Attacking){
			return;
		}
		
		
		if(IsViewWindowMoving()){	
			PrintDebugMessage("GameEngine NotifyCubeDragged ViewWindow moving");
			return;
		}
		if(_pendingGameLose || _pendingGameVictory || _gamePendingV){
			PrintDebugMessage("GameEngine NotifyCubeDragged _pendingGameVictory");
			return;
		}
		if(HaveMovingCubes()){
			PrintDebugMessage("GameEngine NotifyCubeDragged HaveMovingCubes");
			return;
		}		
		if(DestroyingCubes){
			PrintDebugMessage("GameEngine NotifyCubeDragged DestroyingCubes");
			return;
		}
		if(ISDestroying(xCo,yCo)){
			PrintDebugMessage("GameEngine NotifyCubeDragged ISDestroying(xCo,yCo)");
			return;
		}
		if(StageManager.GetInstance().BackgroundBlockChain(xCo,yCo)){
			PrintDebugMessage("GameEngine NotifyCubeDragged BackgroundBlockChain");
			return;
		}
		if(StageManager.GetInstance().BackgroundBlockDChain(xCo,yCo)){
			PrintDebugMessage("GameEngine NotifyCubeDragged BackgroundBlockDChain");
			return;
		}
		if(	_switching	) {
			PrintDebugMessage("GameEngine NotifyCubeDragged _switching");
			return;
		}		
		// A lose detected at this point also cancels the drag before any swap state is changed.
		if(	StageManager.GetInstance().CheckLose() ) {
			GameLosePending();
			return;
		}				
		// Direction codes: 3 means y-1, 4 means y+1, 2 means x-1 and 1 means x+1. Code 0 rejects
		// the drag, and any other value leaves the target equal to the pressed cell.
		switch(direction){			
			case 0:
				PrintDebugMessage("GameEngine NotifyCubeDragged TOUCH_DIRECTION_NONE");
				return;
			case 3:
				j = _pressedCubeY-1;
				break;
			case 4:
				j = _pressedCubeY+1;
				break;
			case 2:
				i = _pressedCubeX-1;				
				break;
			case 1:
				i = _pressedCubeX+1;				
				break;
		}
		if(i<_currentWindowStartRow || i>= _currentWindowStartRow+ 9) {
			PrintDebugMessage("GameEngine NotifyCubeDragged tx _currentWindowStartRow");
			
			return;
		}
		if(j<0 || j>=colum) {
			PrintDebugMessage("GameEngine NotifyCubeDragged tx<0");
			return;
		}
		// Only a negative type is rejected here; a type of 0 passes to the null-object check
		// below.
		if(_data[i,j]<0) {
			PrintDebugMessage("GameEngine NotifyCubeDragged _data[tx,ty]<0");
			return;
		}
		if(_cubeData[i,j]==null) {
			PrintDebugMessage("GameEngine NotifyCubeDragged _cubeData[tx,ty]==null");
			return;
		}		
		if(StageManager.GetInstance().BackgroundBlockChain(i,j)) {
			PrintDebugMessage("GameEngine NotifyCubeDragged BackgroundBlockChain(tx,ty)");
			return;
		}
		if(StageManager.GetInstance().BackgroundBlockDChain(i,j)) {
			PrintDebugMessage("GameEngine NotifyCubeDragged BackgroundBlockDChain(tx,ty)");
			return;
		}
		GameCube targetCubeScript = _cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube;
		if(targetCubeScript.IsMoving()|| targetCubeScript.IsFalling() || targetCubeScript.IsDestroying() || targetCubeScript.Covered){
			PrintDebugMessage("GameEngine NotifyCubeDragged targetCubeScript.Covered");
			return;
		}
		if(targetCubeScript.IsBugCube() || targetCubeScript.IsFlowerCube() || targetCubeScript.IsChained() || targetCubeScript.IsPigCube() ||  targetCubeScript.IsEnemyCube() || (targetCubeScript.Trapped  && targetCubeScript.TrappedType==2)) {//  enemies , can not be swiped, already destroying the enemy,
			PrintDebugMessage("GameEngine NotifyCubeDragged targetCubeScript.IsEnemyCube()");
			return;
		}
		GameCube cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
		// if the cube is bug , can not be swiped
		if(cubeScript.IsBugCube() || cubeScript.IsFlowerCube()  ||cubeScript.IsEnemyCube() ||cubeScript.IsPigCube() ||  (cubeScript.Trapped && cubeScript.TrappedType==2)){
			PrintDebugMessage("GameEngine NotifyCubeDragged cubeScript.IsEnemyCube()");
			return;
		}
		if(ISDestroying(i,j)) {	// destroy the cube in the move
			PrintDebugMessage("GameEngine NotifyCubeDragged ISDestroying(tx,ty)");
			return;
		}
		ResetStoreTrappedTargetsEx();		
		// A super bomb cannot be swapped with a diamond cube, whichever of the two is dragged.
		if(cubeScript.IsPowerSuperBomb() && targetCubeScript.IsDiamondCube()){
			PrintDebugMessage("GameEngine NotifyCubeDragged targetCubeScript.IsDiamondCube()");
			return;
		}					
		if(targetCubeScript.IsPowerSuperBomb() && cubeScript.IsDiamondCube()){
			PrintDebugMessage("GameEngine NotifyCubeDragged cubeScript.IsDiamondCube()");
			return;
		}				
		// A dragged super bomb records the target cube, its type and its power type. The
		// trapped-fruit flags are set when that type equals one of the trapped fruit types.
		if(cubeScript.IsPowerSuperBomb()){				
			_superBombTargetCube = _cubeData[i,j];			
		 	_superBombTargetCubeType = targetCubeScript.GetCubeType();
			if(_superBombTargetCubeType==	_trappedFruit1Type){
				_trapped1FruitSelected = true;
			}
			if(_superBombTargetCubeType==	_trappedFruit2Type){
				_trapped2FruitSelected = true;				
			}
			_superBombTargetPowerType  = targetCubeScript.GetPowerType();			
		}		
		// targetCubeBackup holds the dragged cube's script, so its data can be recorded if the
		// target turns out to be the super bomb.
		GameCube targetCubeBackup = cubeScript;			
		cubeScript = _cubeData[i,j].GetComponent(typeof(GameCube)) as GameCube;
		if(cubeScript.IsPowerSuperBomb()){			
			
			_superBombTargetCube = cube;							
			Debug.Log("GameEngine   NotfiyCubeDragged   store target cube 2");
			_superBombTargetCubeType = targetCubeBackup.GetCubeType();
			if(_superBombTargetCubeType==	_trappedFruit1Type){
				_trapped1FruitSelected = true;
			}
			if(_superBombTargetCubeType==	_trappedFruit2Type){
				_trapped2FruitSelected = true;				
			}			
			_superBombTargetPowerType  = targetCubeBackup.GetPowerType();
			Debug.Log("NotifycubeDragged 1   store targetcube  enter   power type="+targetCubeBackup.GetPowerType());
		}
		// Reloads the dragged cube's script and writes it back into both grids at the source cell
		// before the swap.
		cubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
		_data[xCo,yCo] = cubeScript.GetCubeType();
		_cubeData[xCo,yCo] = cube;				
		if(cubeScript.IsPowerCube() && targetCubeScript.IsPowerCube()){			
			_powerCubesCombine = true;
			_powerCubeType1 = cubeScript.GetPowerType();
			_powerCubeType2 = targetCubeScript.GetPowerType();
			// The two scripts are kept only for a super bomb paired with a super bomb; other power
			// pairs keep just their power types.
			if(cubeScript.IsPowerSuperBomb() && targetCubeScript.IsPowerSuperBomb()){				
				_powerCubeScript1 = cubeScript;
				_powerCubeScript2 = targetCubeScript;
			}
			else{
				_powerCubeScript1 = null;
				_powerCubeScript2  = null;
			}
		}
		else{
			_powerCubesCombine = false;
		}
		_draggedCubeX = xCo;
		_draggedCubeY = yCo;		
		// Resets per-move state (background flags, hint, match time, score factor 1, drag and bug
		// flags) before Switch starts the swap.
		ResetBackgroundBlockFlags();		
		GameHint.GetInstance().Hide();
		lastMatchTime = DateTime.Now;
		scoreFactor = 1;
		_userDragFlag = true;
		_userDragMatched = false;
		BugDestroyed = false;
		Switch(i,j);
	}
	
	/// <summary>
	/// Clears the destroyed mushroom's cell first so that it counts as empty. It then uses the same
	/// upward scan as NotifyCubeNChained but falls i+1 levels, which counts the cleared cell
	/// itself. For example, with cells 4 and 3 free above xCo=5, FallNLevel(5,y,3) is called. If
	/// the adjacent cell fails the test, FallOneLevel is used instead.
	/// </summary>
	public void NotifyMushroomDestroyed(int xCo,int yCo,int lastX,int lastY){
		_data[xCo,yCo] = 0;
		 								
				if(	xCo>_currentWindowStartRow 
			 	&& !StageManager.GetInstance().BackgroundBlockWall(xCo-1,yCo) 
				&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo-1,yCo) 
			 	&& !IsCubeBug(xCo-1,yCo) 
				&& !StageManager.GetInstance().BackgroundBlockChain(xCo-1,yCo) 
				&& !StageManager.GetInstance().BackgroundBlockDChain(xCo-1,yCo)			 
				&& !StageManager.GetInstance().BackgroundBlockTChain(xCo-1,yCo)
				&& !HaveCubeWithTarget(xCo-1,yCo)  
				&& 	_data[xCo-1,yCo]==0	){

				int i = 0;
				// The scan stops at the first occupied or blocked cell, or at the window start.
				for(int j =xCo-1;j>= _currentWindowStartRow ; j--){
					if(	_data[j,yCo]==0 
					   && 	!StageManager.GetInstance().BackgroundBlockWall(j,yCo) 
						&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(j,yCo) 
					   && !IsCubeBug(j,yCo) 
					   && !StageManager.GetInstance().BackgroundBlockChain(j,yCo) 
					   && !StageManager.GetInstance().BackgroundBlockDChain(j,yCo)						
					   && !StageManager.GetInstance().BackgroundBlockTChain(j,yCo)
					   && !HaveCubeWithTarget(j,yCo)	){
						i++;
					}
					else{
																
						break;
					}
				}
				Debug.Log("NotifyCubeNChained  fall n level  2   N="+i+",["+xCo+","+yCo+"]");
				_data[xCo,yCo] = 0;
				FallNLevel(xCo,yCo,i+1);				
			}
			else{				
				FallOneLevel(xCo,yCo);
			}
	}
	
	/// <summary>
	/// Same cell clearing and fall logic as NotifyMushroomDestroyed, applied to a destroyed wall:
	/// FallNLevel with i+1 when the cell above is free, otherwise FallOneLevel.
	/// </summary>
	public void NotifyWallDestroyed(int xCo,int yCo,int lastX,int lastY){
		_data[xCo,yCo] = 0;
		 								
				if(	xCo>_currentWindowStartRow 
			 	&& !StageManager.GetInstance().BackgroundBlockWall(xCo-1,yCo) 
				&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(xCo-1,yCo) 
			 	&& !IsCubeBug(xCo-1,yCo) 
				&& !StageManager.GetInstance().BackgroundBlockChain(xCo-1,yCo) 
				&& !StageManager.GetInstance().BackgroundBlockDChain(xCo-1,yCo)			 
				&& !StageManager.GetInstance().BackgroundBlockTChain(xCo-1,yCo)
				&& !HaveCubeWithTarget(xCo-1,yCo)  
				&& 	_data[xCo-1,yCo]==0	){
				int i = 0;
				for(int j =xCo-1;j>= _currentWindowStartRow ; j--){
					if(	_data[j,yCo]==0 
					   && 	!StageManager.GetInstance().BackgroundBlockWall(j,yCo) 
						&& !StageManager.GetInstance().BackgroundBlockTrappedInMudFruit(j,yCo) 
					   && !IsCubeBug(j,yCo) 
					   && !StageManager.GetInstance().BackgroundBlockChain(j,yCo) 
					   && !StageManager.GetInstance().BackgroundBlockDChain(j,yCo)						
					   && !StageManager.GetInstance().BackgroundBlockTChain(j,yCo)
					   && !HaveCubeWithTarget(j,yCo)	){
						i++;
					}
					else{
						break;
					}
				}
				
				_data[xCo,yCo] = 0;
				FallNLevel(xCo,yCo,i+1);				
			}
			else{				
				FallOneLevel(xCo,yCo);
			}
	}	
	/// <summary>
	/// Counts the cubes in allCubes whose IsFlowerCubeSingle is true.
	/// </summary>
	public int GetFlowerNum(){
		int i= 0;		
		GameCube gameCubeScript;
		foreach(GameObject cube in allCubes){
				gameCubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				if(gameCubeScript.IsFlowerCubeSingle()){				
					i++;
				}
		
		}
		return i;
	}
	/// <summary>
	/// Reports whether a usable cube occupies (xCo,yCo). Ice-trapped, bug, pig, flower and chained
	/// cubes are ignored. Without reflection it scans allCubes and matches GetCOX and GetCOY. With
	/// reflection it bounds-checks the cell and reads cubesTypeReflection and cubesScriptReflection
	/// directly.
	/// </summary>
	private bool	HaveCubeWithTargetExChained(int xCo,int yCo){		
		if(!_userCubesReflection){
			foreach(GameObject cube in allCubes){
				GameCube gameCubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				if(gameCubeScript.Trapped && gameCubeScript.TrappedType==2){
					continue;
				}
				if(gameCubeScript.IsBugCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				if(gameCubeScript.IsPigCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				if(gameCubeScript.IsFlowerCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				if(gameCubeScript.IsChained()){				
					continue;
				}				
				if(gameCubeScript.GetCOX()==xCo && gameCubeScript.GetCOY()==yCo){
					return	true;
				}
			}
			return	false;		
		}
		else{
			if(xCo<0 || xCo>=row){
				return false;
			}
			if(yCo<0 || yCo>=colum){
				return false;	
			}
			if(cubesTypeReflection[xCo,yCo]>0){
				GameCube gameCubeScript = cubesScriptReflection[xCo,yCo];
				if(gameCubeScript.Trapped && gameCubeScript.TrappedType==2){
					return false;
				}
				if(gameCubeScript.IsBugCube()){//  enemy pig snake scorpion spider flower bug 				
					return false;
				}
				if(gameCubeScript.IsPigCube()){//  enemy pig snake scorpion spider flower bug 				
					return false;
				}
				if(gameCubeScript.IsFlowerCube()){//  enemy pig snake scorpion spider flower bug 				
					return false;
				}
				if(gameCubeScript.IsChained()){				
					return false;
				}
				return true;
			}
		}
		// Reached only in reflection mode when the cell type is 0 or less.
		return false;		
	}				
	/// <summary>
	/// Returns the local y of the cube at the cell, raised to at least row*tileHeight -
	/// tileHeight/2, or -1 when no cube is found. For example, with row 9 and tileHeight 80 the
	/// floor is 680, so a cube at y 500 reports 680 and a cube at y 700 reports 700.
	/// </summary>
	private float GetCubePosYWithTarget(int xCo,int yCo){
		GameCube gameCubeScript;				
		if(!_userCubesReflection){
			foreach(GameObject cube in allCubes){
				gameCubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				if(gameCubeScript.GetCOX()==xCo && gameCubeScript.GetCOY()==yCo){
					if(gameCubeScript.transform.localPosition.y<row*tileHeight - tileHeight/2){						
						return	row*tileHeight - tileHeight/2;
					}
					else{					
						return	gameCubeScript.transform.localPosition.y;
					}
						
				}
			}
			return	-1;	
		}
		else{
			if(xCo<0 || xCo>=row){
				return -1;
			}
			if(yCo<0 || yCo>=colum){
				return -1;	
			}
			if(cubesTypeReflection[xCo,yCo]>0 && cubesScriptReflection[xCo,yCo]!=null){
				if(cubesScriptReflection[xCo,yCo].transform.localPosition.y<row*tileHeight - tileHeight/2){					
					return	row*tileHeight - tileHeight/2;
				}
				else{					
					return	cubesScriptReflection[xCo,yCo].transform.localPosition.y;
				}
			}
			
			return -1;
		}
	}
	/// <summary>
	/// Same two lookup modes as HaveCubeWithTargetExChained, but it ignores cubes that are
	/// destroying instead of chained ones. In reflection mode it also requires a non-null script.
	/// </summary>
	private bool	HaveCubeWithTargetExDestroying(int xCo,int yCo){					
		if(!_userCubesReflection){
			foreach(GameObject cube in allCubes){
				GameCube gameCubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				if(gameCubeScript.Trapped && gameCubeScript.TrappedType==2){
					continue;
				}
				if(gameCubeScript.IsBugCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				if(gameCubeScript.IsPigCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				if(gameCubeScript.IsFlowerCube()){//  enemy pig snake scorpion spider flower bug 				
					continue;
				}
				if(gameCubeScript.IsDestroying()){
					continue;
				}
				if(gameCubeScript.GetCOX()==xCo && gameCubeScript.GetCOY()==yCo ){
					return	true;
				}
			}
			return	false;
		}
		else{
			if(xCo<0 || xCo>=row){
				return false;
			}
			if(yCo<0 || yCo>=colum){
				return false;
			}
			if(cubesTypeReflection[xCo,yCo]>0 && cubesScriptReflection[xCo,yCo]!=null){
				GameCube gameCubeScript = cubesScriptReflection[xCo,yCo];
				if(gameCubeScript.Trapped && gameCubeScript.TrappedType==2){
					return false;
				}
				if(gameCubeScript.IsBugCube()){//  enemy pig snake scorpion spider flower bug 				
					return false;
				}
				if(gameCubeScript.IsPigCube()){//  enemy pig snake scorpion spider flower bug 				
					return false;
				}
				if(gameCubeScript.IsFlowerCube()){//  enemy pig snake scorpion spider flower bug 				
					return false;
				}
				if(gameCubeScript.IsDestroying()){					
					return false;
				}	
				return true;
			}
		}
		return false;
		
		
	}							
			
	/// <summary>
	/// Returns the raw local y of the cube at the cell with no clamping, or -1 when the cell is out
	/// of range or has no cube.
	/// </summary>
	public float GetCubePosYWithTargetEx(int xCo,int yCo){	
		GameCube gameCubeScript;
				
		if(!_userCubesReflection){
			foreach(GameObject cube in allCubes){
				gameCubeScript = cube.GetComponent(typeof(GameCube)) as GameCube;
				if(gameCubeScript.GetCOX()==xCo && gameCubeScript.GetCOY()==yCo){
					return gameCubeScript.transform.localPosition.y;
				}
			}
			return	-1;	
		}			
		else{
			if(xCo<0 || xCo>=row){
				return -1;
			}
			if(yCo<0 || yCo>=colum){
				return -1;	
			}			
			if(cubesTypeReflection[xCo,yCo]>0 && cubesScriptReflection[xCo,yCo]!=null){
				gameCubeScript = cubesScriptReflection[xCo,yCo];
				return gameCubeScript.transform.localPosition.y;
			}
			return -1;
		}
	}
}
