using UnityEngine;

public class BrushButton : MonoBehaviour
{
    private const int BRUSH_NUM = 15;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnClick()
    {
    }

}
