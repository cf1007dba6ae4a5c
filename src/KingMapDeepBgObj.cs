/*
 * Moves a background layer with the map at a reduced rate and slowly cycles one tint across four
 * sprites. Each frame the layer's y is its starting y plus the map's y divided by SLOW_FACTOR, so
 * a map at -3000 with factor 3 shifts it by -1000. Each colour channel steps on its own and turns
 * back at the edge of its range.
 */
using UnityEngine;

public class KingMapDeepBgObj : MonoBehaviour {
	private const float R_BASE=0.4353f;
	private const float G_BASE=0.8353f;
	private const float B_BASE=0.8863f;

	private const float R_OFF=0.11f;
	private const float G_OFF=0.09f;
	private const float B_OFF=0.07f;
		
	private const float R_STEP=0.001f;
	private const float G_STEP=0.001f;
	private const float B_STEP=0.001f;

	public GameObject mapObj;
	public float SLOW_FACTOR=3f;
	private Vector3 orgPos;
	
	public UISprite colorBgSprite1;
	public UISprite colorBgSprite2;
	public UISprite colorBgSprite3;
	public UISprite colorBgSprite4;
	public float colorBgAlpha=0.8f;
	
	
	/// <summary>
	/// True means the channel is rising. All three channels start rising from the base colour.
	/// </summary>
	private bool rDirectionFlag=true;
	private bool gDirectionFlag=true;
	private bool bDirectionFlag=true;
	
	
	// Use this for initialization
	void Start () {
		orgPos=this.transform.localPosition;
		
		colorBgSprite1.color=new Color(R_BASE,G_BASE,B_BASE,colorBgAlpha);
		colorBgSprite2.color=new Color(R_BASE,G_BASE,B_BASE,colorBgAlpha);
		colorBgSprite3.color=new Color(R_BASE,G_BASE,B_BASE,colorBgAlpha);
		colorBgSprite4.color=new Color(R_BASE,G_BASE,B_BASE,colorBgAlpha);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		this.transform.localPosition=new Vector3(orgPos.x,orgPos.y+mapObj.transform.localPosition.y/SLOW_FACTOR,orgPos.z);
		
		
		// Sprite 1's colour is the source for the next step. The other three sprites copy it, and
		// sprite 1's alpha is kept.
		Color tempColor=colorBgSprite1.color;
		float tempR=tempColor.r;
		float tempG=tempColor.g;
		float tempB=tempColor.b;
		if(rDirectionFlag){
			tempR+=R_STEP;
			// Red swings between 0.3253 and 0.5453 in steps of 0.001, so one sweep takes about 220
			// frames. The value can pass the bound by at most one step before it turns.
			if(tempR>=(R_BASE+R_OFF)){
				rDirectionFlag=false;
			}
		}else{
			tempR-=R_STEP;
			if(tempR<=(R_BASE-R_OFF)){
				rDirectionFlag=true;
			}
		}
		
		
		if(gDirectionFlag){
			tempG+=G_STEP;
			if(tempG>=(G_BASE+G_OFF)){
				gDirectionFlag=false;
			}
		}else{
			tempG-=G_STEP;
			if(tempG<=(G_BASE-G_OFF)){
				gDirectionFlag=true;
			}
		}
		
		if(bDirectionFlag){
			tempB+=B_STEP;
			if(tempB>=(B_BASE+B_OFF)){
				bDirectionFlag=false;
			}
		}else{
			tempB-=B_STEP;
			if(tempB<=(B_BASE-B_OFF)){
				bDirectionFlag=true;
			}
		}
		
		
		colorBgSprite1.color=new Color(tempR,tempG,tempB,tempColor.a);
		colorBgSprite2.color=new Color(tempR,tempG,tempB,tempColor.a);
		colorBgSprite3.color=new Color(tempR,tempG,tempB,tempColor.a);
		colorBgSprite4.color=new Color(tempR,tempG,tempB,tempColor.a);
		

	}
}
