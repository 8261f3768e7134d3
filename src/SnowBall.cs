/*
 * Drives the player snowball: it pushes the ball along negative z up to a speed cap, grows it on a
 * timer, derives mass from the distance travelled, updates the HUD, and logs play time to
 * analytics. Timer starts a short invulnerability window through the static saveMe fields, which
 * Update consumes.
 */
using UnityEngine;
using System.Collections;

public class SnowBall : MonoBehaviour {

	public float scaleSpeed;
	public float scaleTimer;
	public UILabel massLabel;
	public UILabel coinsLabel;
	private float startZ;
	public static float saveMeTimer;
	public static bool saveMe;
	public float playedTime;
	public UILabel testLabel;

	void Start () {
		startZ=transform.position.z;
		InvokeRepeating("ScaleSnowball",scaleTimer,scaleTimer);
		playedTime=Time.time;
		// Logs the seconds played every 5 seconds, starting immediately.
		InvokeRepeating("ReportScreen",0,5);
		if(GoogleAnalytics.instance)
		GoogleAnalytics.instance.LogScreen(PlayGameServices.getLocalPlayerInfo().name+" Sksec Xax@  Jam@ "+System.DateTime.Now);
	}
	void ReportScreen () {
		StartCoroutine(Report());
	}
	IEnumerator Report () {
		yield return new WaitForEndOfFrame();
		if(GoogleAnalytics.instance)
		GoogleAnalytics.instance.LogScreen(PlayGameServices.getLocalPlayerInfo().name+" aranc krvel xaxac "+(Time.time-playedTime));
	}
	void Update () {
		// Accelerates at 10 units/s² toward -z, and the next check clamps any overshoot, so z
		// speed never exceeds 90.
		if(rigidbody.velocity.z>-90 && !GameTools.gameOver)
		rigidbody.AddForce(0,0,-10,ForceMode.Acceleration);
		if(rigidbody.velocity.z<-90)
		rigidbody.velocity=new Vector3(rigidbody.velocity.x,rigidbody.velocity.y,-90);
		// Mass starts at 2 kg and adds 1 kg per about 67 units travelled; e.g. 200 units past the
		// start gives (int)3 + 2 = 5.
		GameTools.mass=(int)((transform.position.z*-1-startZ*-1)*0.015f)+2;
		massLabel.text=GameTools.mass+" KG";
		coinsLabel.text=GameTools.coins+"";
		// One-shot request: turns off the game-over collider and makes the ball half transparent,
		// then clears itself.
		if(saveMe)
		{
			GetComponentInChildren<GameOverLogic>().collider.enabled=false;
			Color color=renderer.material.color;
			color.a=0.5f;
			renderer.material.color=color;
			saveMe=false;
		}
		// -1 means no window is active; after 2 seconds, collision and full opacity return.
		if(saveMeTimer!=-1&&Time.time-saveMeTimer>2)
		{
			GetComponentInChildren<GameOverLogic>().collider.enabled=true;
			Color color=renderer.material.color;
			color.a=1f;
			renderer.material.color=color;
			saveMeTimer=-1;
		}
	}
	void ScaleSnowball () {
		if(transform.localScale.x>10||GameTools.gameOver)
			return;
		StartCoroutine(Scale());
	}
	/// <summary>
	/// Grows toward one unit larger on each axis, lerping from the current scale each frame with a
	/// rising tParam, so growth eases out.
	/// </summary>
	IEnumerator Scale () {
		float tParam = Time.deltaTime*scaleSpeed;
		Vector3 to=transform.localScale+Vector3.one;
		while(tParam < 1) 
		{
			transform.localScale=Vector3.Lerp(transform.localScale,to,tParam);
			tParam += Time.deltaTime*scaleSpeed;
			yield return null;
		}
	}
}
