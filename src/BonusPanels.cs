/*
 * Controls the bonus screen through a single static instance. Available upgrades are the number of
 * earned level flags minus the stages already bought, summed over eight saved buildings. It also
 * shows a fill bar of bought stages out of 50. Other components reach it through the static
 * methods, which rely on _this being set in Awake. DecCoutUp recounts the stages from listBuilds
 * after each purchase and lowers the available count. Both buttons do nothing while the help
 * controller blocks clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusPanels : MonoBehaviour
{
	private const int COUNT_UP = 50;
	private static BonusPanels _this;
	private int countComplitet;
	public Text txtUp;
	public Text txtDown;
	public Text num;
	public Text butToMenu;
	public Text butPlay;
	public BonusBuild[] listBuilds;
	public Image imgLine;
	
	public GameObject panUp;
	public GameObject panDown;
	
	private int countUpdates;
	private int countUp;
	private bool firstCalc;
	// Use this for initialization
	void Awake ()
	{
		_this = this;
	}
	void Start ()
	{
		bool[] levelEnd = Profile.GetLineBool(Profile.Keys.LevelEnd, true);
		bool[] levelFastEnd = Profile.GetLineBool(Profile.Keys.LevelFastEnd, true);
		// Only indexes 0 to 9 of LevelEnd are counted, so that array needs at least ten entries;
		// every fast-end flag counts.
		for(int i = 0; i <= 9; i++){
			if(levelEnd[i]){
				countUp++;
			}
		}
		for(int i = 0; i < levelFastEnd.Length; i++){
			if(levelFastEnd[i]){
				countUp++;
			}
		}
		
		countComplitet = 
			Profile.GetInt(Profile.Keys.BonusBuild1) 
			+ Profile.GetInt(Profile.Keys.BonusBuild2)
			+ Profile.GetInt(Profile.Keys.BonusBuild3)
			+ Profile.GetInt(Profile.Keys.BonusBuild4)
			+ Profile.GetInt(Profile.Keys.BonusBuild5)
			+ Profile.GetInt(Profile.Keys.BonusBuild6)
			+ Profile.GetInt(Profile.Keys.BonusBuild7)
			+ Profile.GetInt(Profile.Keys.BonusBuild8);
		// Example: 12 earned flags and 5 bought stages give 7 available upgrades.
		countUpdates = countUp-countComplitet;
		UpdateNum();
		if(GetCoutComplitet()==COUNT_UP || countUpdates <= 0){
			panUp.SetActive(false);
		}
		
		UpdateLine();
		
		txtUp.text = Localization.GetText("AVAILABLE");
		txtDown.text = Localization.GetText("COMPLETENESS");
		butToMenu.text = Localization.GetText("EXIT");
		butPlay.text = Localization.GetText("PLAY");
	}
	void Update(){
		if(!firstCalc){
			firstCalc = true;
		}
	}
	public void ClickExit(){
		if(!HelpController._this.BlockClickOnJob){

				ScreenFade.SwitchScene(Scenes.NameMenu);
				// Cleared so a pending bonus level is not carried back into the menu.
				Scenes.bonusNextLevel = 0;

		}
	}
	public void ClickPlay(){
		if(!HelpController._this.BlockClickOnJob){
			if(Scenes.bonusNextLevel!=0){
				ControllerMusic.StopSmooth();
				// The scene name is built from the number; for example, 3 becomes "Level3".
				ScreenFade.SwitchScene("Level"+Scenes.bonusNextLevel, true);
				Scenes.bonusNextLevel = 0;
			}
			else{
				ScreenFade.SwitchScene(Scenes.NameSelectLevel);
			}
		}
	}
	void UpdateNum(){
		num.text = "/ "+countUpdates;
	}
	void UpdateCountStadia(){
		countComplitet = 0;
		foreach(BonusBuild bb in listBuilds){
			countComplitet += bb.GetStadia;
		}
		UpdateLine();
	}
	void UpdateLine(){
		// The float cast avoids integer division, which would give 0 until full; 25 bought stages
		// fill 0.5 of the bar.
		float fillSize = (float)countComplitet/COUNT_UP;
		imgLine.fillAmount = fillSize;
		if(countComplitet==COUNT_UP){
			panDown.SetActive(false);
		}
	}

	public static int GetCoutUp(){
		return _this.countUpdates;
	}
	public static int GetCoutComplitet(){
		return _this.countComplitet;
	}

	public static void DecCoutUp(){
		// The bar is recomputed from the buildings' real stages rather than by adding one.
		_this.UpdateCountStadia();
		_this.countUpdates--;
		if(_this.countUpdates <= 0){
			_this.panUp.SetActive(false);
		}
		_this.UpdateNum();
	}
}
