/*
 * Stretches this object's transform once at load by the ratio of the device screen's aspect to a
 * design aspect set in the inspector, and publishes static screen-to-design scale factors.
 */
using UnityEngine;

public class Scaler : MonoBehaviour {
	
	public float edithorWidth;
	public float edithorHeight;
	public bool background;
	public static float scaleX;
	public static float scaleY;
	
	void Awake () 
	{
		float phoneScreenRatio=(float)Screen.width/Screen.height;
		float developerScreenRatio=edithorWidth/edithorHeight;
		// Static, so they can be read without a reference; e.g. a 1920-wide screen with
		// edithorWidth 960 gives scaleX 2.
		scaleX=Screen.width/edithorWidth;
		scaleY=Screen.height/edithorHeight;
		// Backgrounds stretch only horizontally; e.g. a 16:9 screen over a 4:3 design gives a
		// factor of 1.333, so an x scale of 3 becomes 4.
		if(background)
		{
			transform.localScale=new Vector3(transform.localScale.x * phoneScreenRatio/developerScreenRatio,transform.localScale.y,transform.localScale.z);
			transform.position=new Vector3(transform.position.x * phoneScreenRatio/developerScreenRatio,transform.position.y,transform.position.z);
		}
		else
		{
			transform.localScale=new Vector3(transform.localScale.x * phoneScreenRatio/developerScreenRatio,transform.localScale.y*phoneScreenRatio/developerScreenRatio,transform.localScale.z);
			transform.position=new Vector3(transform.position.x * phoneScreenRatio/developerScreenRatio,transform.position.y * phoneScreenRatio/developerScreenRatio,transform.position.z);
		}
		enabled=false;
		
	}
}
