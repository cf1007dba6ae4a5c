/*
 * Shows an integer score on a child label and shrinks the whole object every frame. Other code
 * stores the value through SetScore, and Update copies it to the label and applies the next,
 * smaller scale.
 */
using UnityEngine;

public class ScoreBulet : MonoBehaviour {
	private const float SCALE_STEP=0.99f;
	private int _score=0;
	private UILabel _scoreLabel=null;
	/// <summary>
	/// Uniform scale for the next frame. Start sets it to 0.99 and each Update multiplies it by
	/// 0.99, so after n frames the scale is 0.99^n (about 0.366 after 100 frames). It approaches
	/// zero but never reaches it, and the speed depends on frame rate.
	/// </summary>
	private float scaleFactor=0;
	// Use this for initialization
	void Start () {
		// Needs a direct child named "ScoreLabel" carrying a UILabel, because Update writes to
		// this label every frame.
		_scoreLabel=this.transform.FindChild("ScoreLabel").GetComponent(typeof(UILabel)) as UILabel;
		scaleFactor=SCALE_STEP;
	
	}
	
	// Update is called once per frame
	void Update () {
		_scoreLabel.text=_score.ToString();
		this.transform.localScale=new Vector3(scaleFactor,scaleFactor,scaleFactor);
		scaleFactor=scaleFactor*SCALE_STEP;
	}
	
	public void SetScore(int v)
	{
		_score=v;
	}
	public int GetScore()
	{
		return _score;
	}
}
