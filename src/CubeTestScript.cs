/*
 * Debug label that shows a cell's coordinates, its cube type from GameEngine and whether a cube
 * object is there (-T or -F), redrawn every frame for the cell given to SetCoordinates.
 */
using UnityEngine;

public class CubeTestScript : MonoBehaviour {

	private int xCo,yCo;
	
	private UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.localScale = new Vector3(18f,18f,1);
		
		_label.text = "("+xCo+","+yCo+")"+GameEngine.GetInstance().GetCubeType(xCo,yCo)+":"+(GameEngine.GetInstance().HasCubeObject(xCo,yCo)?"-T":"-F");
		
		_label.alpha = 1;
		
	}
	
	public void SetCoordinates(int x, int y)
	{
		xCo=x;
		yCo=y;
	}
}
