/*
 * Plays a looping slideshow of movie clips on one renderer. Before each clip the object is hidden
 * for a pause, then shown with a grow-in scale effect while the clip plays, and it moves to the
 * next clip, wrapping around, when that clip stops. Five buttons close the object, step back or
 * forward, or open the link at the current clip's index. defID indexes both movTexture and links,
 * so the two arrays must line up. At start the object removes itself if the FirstShowHistory
 * profile flag is false.
 */
using UnityEngine;

public class AddMove : MonoBehaviour
{
	public Renderer renderScreen;
	public MovieTexture[] movTexture;
	public string[] links;
	public int defID; 
	public float showFXScaleTo;
	public MGUIButton[] buttons;
	private bool showFx;
	private float showFxScale;
	
	/// <summary>
	/// Seconds left before the current clip is shown and started; at or below zero the clip counts
	/// as running.
	/// </summary>
	private float pause;
	
	// Use this for initialization
	void Start ()
	{
		renderScreen.material.mainTexture = movTexture[defID];
		pause = 1;
		Show = false;
		buttons[0].eventPushOnButton += ButClose; // X
		buttons[1].eventPushOnButton += ButBack; // Back
		buttons[2].eventPushOnButton += ButNext; // Next
		buttons[3].eventPushOnButton += ButDownload;
		buttons[4].eventPushOnButton += ButDownload;
		if(!Profile.GetBool(Profile.Keys.FirstShowHistory)){
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked only once the pause is over, so a clip that has not started yet is not mistaken
		// for a finished one and skipped.
		if(pause <= 0 && !movTexture[defID].isPlaying){
			NextMove();
		}
		if(pause > 0){
			if((pause -= Time.deltaTime)<=0){
				Show = true;
				movTexture[defID].Play();
				ShowFX();
			}
		}
		ShowFXCikl();
	}
	
	void NextMove(){
		movTexture[defID].Stop();
		// Example: with 3 clips and defID 2, the increment gives 3, which equals Length, so it
		// wraps to 0.
		if((defID+=1) == movTexture.Length){
			defID = 0;
		}
		renderScreen.material.mainTexture = movTexture[defID];
		pause = 1;
		Show = false;
	}
	void BackMove(){
		movTexture[defID].Stop();
		if((defID-=1) < 0){
			defID = movTexture.Length-1;
		}
		renderScreen.material.mainTexture = movTexture[defID];
		pause = 1;
		Show = false;
	}
	void ButClose(MGUIButton b){
		Destroy(gameObject);
	}
	void ButBack(MGUIButton b){
		BackMove();
		// Overrides the 1 second set by BackMove, so a manual step shows the clip sooner than an
		// automatic advance.
		pause = 0.2f;
	}
	void ButNext(MGUIButton b){
		NextMove();
		pause = 0.2f;
	}
	void ButDownload(MGUIButton b){
		Application.OpenURL(links[defID]);
	}
	void ShowFX(){
		showFx = true;
		showFxScale = 0;
		transform.localScale = new Vector3(showFxScale, showFxScale, showFxScale);
	}
	void ShowFXCikl(){
		if(showFx){
			// Lerp only approaches the target and never quite reaches it, so the check below stops
			// at 0.1 short of it.
			showFxScale = Mathf.Lerp(showFxScale, showFXScaleTo, 3*Time.deltaTime);
			transform.localScale = new Vector3(showFxScale, showFxScale, showFxScale);
			if(showFxScale >= showFXScaleTo-0.1f){
				showFx = false;
			}
		}
	}
	/// <summary>
	/// Write-only. It switches every renderer and collider on this object and its children, so a
	/// hidden slideshow also takes no clicks.
	/// </summary>
	bool Show{
		set{
			foreach(Renderer r in gameObject.GetComponentsInChildren<Renderer>()){
				r.enabled = value;
			}
			foreach(Collider c in gameObject.GetComponentsInChildren<Collider>()){
				c.enabled = value;
			}
		}
	}
}
