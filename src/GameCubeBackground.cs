/*
 * Handles presses on a background grid cell by turning its local position into grid coordinates
 * and ignoring wall cells. While GameEngine's ChuiMode is on, the first press on a cell moves the
 * ChuiScript marker there and records the cell. A second press on the same cell destroys it,
 * charges corns and turns ChuiMode off.
 */
using UnityEngine;

public class GameCubeBackground : MonoBehaviour {
	private int _xCo;
	private int _yCo;

	public GameCubeBackground() {
	}

	private void Start() {
	}

	private void Update() {
	}

	private void OnPress(bool press) {
		// Cells are 80 units apart, and the y position gives _xCo. For example, a local position
		// of (160, 240) gives _xCo 3 and _yCo 2.
		this._xCo = (int)(base.transform.localPosition.y / 80f);
		this._yCo = (int)(base.transform.localPosition.x / 80f);
		if( StageManager.GetInstance().BackgroundBlockWall(this._xCo, this._yCo) ) {
			return;
		}
		if( GameEngine.GetInstance().ChuiMode ) {
			if( press ) {
				if( GameEngine.GetInstance().ChuiX==this._xCo && GameEngine.GetInstance().ChuiY==this._yCo ) {
					this.DestroyByChui();
					GameEngine.GetInstance().ChuiMode = false;
				}
				else {
					// Adding 40 centres the marker on the 80-unit cell.
					ChuiScript.GetInstance().transform.localPosition = new Vector3(
						base.transform.localPosition.x+40f,
						base.transform.localPosition.y+40f ,
						-2f
					);
					GameEngine.GetInstance().ChuiX = this._xCo;
					GameEngine.GetInstance().ChuiY = this._yCo;
				}
			}
		}
	}

	private void DestroyByChui() {
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().CHUI_COST_CORNS);
		MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_DESTROY, 100, 1);
		GameEngine.GetInstance().NotifyCubeDestroyed(
			this._xCo,
			this._yCo,
			base.gameObject,
			this._xCo,
			this._yCo,
			true
		);
	}
}
