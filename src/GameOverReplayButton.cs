using UnityEngine;

public class GameOverReplayButton : MonoBehaviour
{
	public UIInput _input = null;
	// Use this for initialization
	void Start ()
	{		
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}
	
	void OnClick ()
	{
		if (!this.transform.parent.gameObject.active) {
			return;
		}

		MessageWindow.GetInstance ().CloseDialog ();
		GameEngine.GetInstance ().GameDestroy ();
		GameEngine.GetInstance ().GameStart ();
	}
}
