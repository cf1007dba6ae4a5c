/*
 * Idle pulse animation for a sprite. While idle, each frame has a random chance to start a run
 * that grows both axes evenly, then shrinks them back. A run lasts 2 * scaleFrameCount frames plus
 * one frame that restores the original scale.
 */
using System;
using UnityEngine;

public class SpriteScaleSniffScript1 : MonoBehaviour
{
	private Vector3 origScale;

	private int frameIndex;

	private UISprite _sprite;

	public int scaleFrameCount = 30;

	public float scaleMax = 0.1f;

	public int ratio = 30;

	private bool animFlag;

	private void Start()
	{
		this._sprite = (base.GetComponent(typeof(UISprite)) as UISprite);
		this.origScale = this._sprite.transform.localScale;
		this.frameIndex = 0;
	}

	private void Update()
	{
		if (!this.animFlag)
		{
			// Integer Random.Range excludes its upper bound, so with ratio 30 a run starts with a
			// chance of 1 in 29 per frame.
			if (UnityEngine.Random.Range(1, this.ratio) == 2)
			{
				this.animFlag = true;
				this.frameIndex = 0;
			}
			return;
		}
		if (this.frameIndex < this.scaleFrameCount)
		{
			// Growing half: with 30 frames and scaleMax 0.1, frame 15 gives a rate of 0.05, so
			// both x and y are 5% larger.
			float rate = this.scaleMax * (float)this.frameIndex / (float)this.scaleFrameCount;
			this._sprite.transform.localScale = new Vector3(this.origScale.x * (1f + rate), this.origScale.y * (1f + rate), this._sprite.transform.localScale.z);
		}
		else if (this.frameIndex < this.scaleFrameCount * 2)
		{
			// The shrinking half counts down from the peak: frame 45 gives (60 - 45) / 30 * 0.1 =
			// 0.05.
			float rate = this.scaleMax * (float)(this.scaleFrameCount * 2 - this.frameIndex) / (float)this.scaleFrameCount;
			this._sprite.transform.localScale = new Vector3(this.origScale.x * (1f + rate), this.origScale.y * (1f + rate), this._sprite.transform.localScale.z);
		}
		else
		{
			// Setting the stored scale removes any rounding drift, and clearing animFlag returns
			// control to the random start check.
			this._sprite.transform.localScale = this.origScale;
			this.animFlag = false;
		}
		this.frameIndex++;
	}
}
