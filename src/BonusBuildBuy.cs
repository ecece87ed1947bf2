/*
 * Restores a bonus building's stage from the profile and lets the player buy its next stage with a
 * UI button. Each purchase saves the stage, spawns an effect, raises the matching city buildings
 * and lowers the shared count in BonusPanels. The button shows only while the building is
 * incomplete, upgrades remain and the help controller is not blocking clicks. After a purchase it
 * stays hidden for 0.7 s, and buthide records when the click block hid it so it can come back.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusBuildBuy : MonoBehaviour
{
	private BonusBuild build;
	public Button button;
	public BonusInfoPanel panel;
	
	public BonusBuild[] cityBuilds;
	public GameObject prefFx;
	public Transform fxPos;
	public AudioClip[] audioFx;
	public Profile.Keys profKey;

	private float timerBuyFx;
	private bool endCountUp;
	
	private bool buthide;

	// Use this for initialization
	void Start ()
	{
		build = GetComponent<BonusBuild>();
		
		int s = Profile.GetInt(profKey);
		// Replays one StadiaUp per saved stage so the building looks as it did when saved.
		for(int i = 0; i < s; i++){
			build.StadiaUp();
		}
		if(build.IsComlite){
			button.gameObject.SetActive(false);
		}
		UpdateCityBuild();
	}

	// Update is called once per frame
	void Update ()
	{
		if(!endCountUp){
			if(timerBuyFx > 0){
				timerBuyFx -= Time.deltaTime;
				if(timerBuyFx <= 0){
					timerBuyFx = 0;
					if(!build.IsComlite){
						if(!HelpController._this.BlockClickOnJob){
							button.gameObject.SetActive(true);
						}
						else{
							buthide = true;
						}
					}
				}
			}
			// When no upgrades remain, the button is hidden for good and this branch stops
			// running.
			if(BonusPanels.GetCoutUp()==0){
				button.gameObject.SetActive(false);
				endCountUp = true;
			}
		}
		if(!buthide){
			if(HelpController._this.BlockClickOnJob){
				button.gameObject.SetActive(false);
				buthide = true;
			}
		}
		else{
			if(!HelpController._this.BlockClickOnJob && !build.IsComlite && BonusPanels.GetCoutUp()!=0){
				buthide = false;
				button.gameObject.SetActive(true);
			}
		}
	}
	public void ClickBuy(){
		if(!HelpController._this.BlockClickOnJob){
			build.StadiaUp();
			// Written after StadiaUp, so the saved value is the new stage.
			Profile.SetInt(profKey, build.GetStadia);
			BuyFx ();
			UpdateCityBuild();
			BonusPanels.DecCoutUp();
		}
	}
	void BuyFx(){
		button.gameObject.SetActive(false);
		panel.PointOFF();
		timerBuyFx = 0.7f;
		Instantiate(prefFx, fxPos.position, Quaternion.identity);
	}
	void UpdateCityBuild(){
		if(build.GetStadia>0){
			for(int i = 0; i < build.GetStadia; i++){
				if(i < cityBuilds.Length && cityBuilds[i]!=null){
					cityBuilds[i].StadiaUp();
					// Clearing the slot marks that city building as raised. A later call then
					// raises only the buildings for newly reached stages; at stage 2, slots 0 and
					// 1 are each raised once.
					cityBuilds[i] = null;
				}
			}
		}
	}
}
