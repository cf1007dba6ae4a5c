/*
 * Fills the map with drifting light sprites. Start registers the static instance and seeds 15
 * lights, and Update occasionally adds another at maxPosY. Each light gets a random size, x
 * position and tilt. Through MapMoveLightsScript.InitParams it also gets a speed, an alpha and an
 * alpha step.
 */
using UnityEngine;

public class MapMoveLightsManager : MonoBehaviour {
	
	
	private static MapMoveLightsManager _instance;

	public GameObject moveLightPrefab;
	/// <summary>
	/// Each frame a new light appears with a chance of 1 in birthRate-1, since
	/// Random.Range(1,birthRate) excludes birthRate; 100 gives 1 in 99.
	/// </summary>
	public int birthRate=100;
	
	public int maxSpeed=800;
	public int minSpeed=200;
	
	public int maxRotation=30;
	public int minRotation=-30;
	
	public float maxAlpha=0.8f;
	public float minAlpha=0.4f;
	
	public float maxAlphaStep=0.01f;
	public float minAlphaStep=0.004f;
	

	
	public int maxWidth=900;
	public int minWidth=200;
	
	public int maxHeight=300;
	public int minHeight=40;
	
	public int maxPosY=15000;
	public int minPosY=-1000;
	
	public int maxPosX=200;
	public int minPosX=-200;
	
	private int frameIndex=0;
	
	
	// Use this for initialization
	void Start () {
		
		// GetInstance returns null until this Start has run.
		_instance=this;
		
		for(int i=0;i<15;i++){
		GameObject obj=Instantiate(moveLightPrefab) as GameObject;
		obj.transform.parent=this.transform;
		
		obj.transform.localScale=new Vector3(Random.Range(minWidth,maxWidth),Random.Range(minHeight,maxHeight),1);
		// Band i covers y from i*1000 up to (i+1)*1000, so the 15 seeded lights start spread
		// evenly from 0 to 15000.
		obj.transform.localPosition=new Vector3(Random.Range(minPosX,maxPosX),Random.Range(i*1000,(i+1)*1000),1);
		obj.transform.Rotate(new Vector3(0,0,1),Random.Range(minRotation,maxRotation));
		
		MapMoveLightsScript mapMoveLightsScript=obj.GetComponent(typeof(MapMoveLightsScript)) as MapMoveLightsScript;
		mapMoveLightsScript.InitParams(Random.Range(minSpeed,maxSpeed),Random.Range(minAlpha,maxAlpha),Random.Range(minAlphaStep,maxAlphaStep));
		
		}
		
		
		
		
	}
	
	public static MapMoveLightsManager GetInstance(){
		return _instance;
	}
	
	// Update is called once per frame
	void Update () {
		
		frameIndex++;
		if(Random.Range(1,birthRate)==1){
			GameObject obj=Instantiate(moveLightPrefab) as GameObject;
			obj.transform.parent=this.transform;
		
			obj.transform.localScale=new Vector3(Random.Range(minWidth,maxWidth),Random.Range(minHeight,maxHeight),1);
			obj.transform.localPosition=new Vector3(Random.Range(minPosX,maxPosX),maxPosY,1);
			obj.transform.Rotate(new Vector3(0,0,1),Random.Range(minRotation,maxRotation));
			
		
			MapMoveLightsScript mapMoveLightsScript=obj.GetComponent(typeof(MapMoveLightsScript)) as MapMoveLightsScript;
			mapMoveLightsScript.InitParams(Random.Range(minSpeed,maxSpeed),Random.Range(minAlpha,maxAlpha),Random.Range(minAlphaStep,maxAlphaStep));
		}
		
		
	}
}
