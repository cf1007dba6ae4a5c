using UnityEngine;

/// <summary>
/// Initializes the native Android in-app billing plugin
/// </summary>
public class GoogleIABInit : MonoBehaviour
{

    void Start()
    {
		Debug.Log("GoogleIABEventListener  start  call query items");
		GoogleIAB.init ("YOUR_GOOGLE_PLAY_LICENSE_KEY");
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
