using UnityEngine;

public class BombButton : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Sets the flag for GameEngine to act on, then disables button index 1.
    /// </summary>
    void OnClick()
    {
        GameEngine.GetInstance().BombPressed = true;
        GameEngine.GetInstance().EnableButton(1, false);
    }

}
