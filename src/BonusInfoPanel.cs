/*
 * A label panel for a bonus building. At start it is placed by projecting two world anchor points
 * to screen space, then hidden. When shown, it displays a localized title with the building's
 * current and total stages.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusInfoPanel : MonoBehaviour
{
	public BonusBuild build;
	public Button button;
	public Transform pointPosPanel;
	public Transform pointPosBut;
	public Text txtTitle;
	public string titleLocTag;
	private string txt;
	// Use this for initialization
	void Start ()
	{
		// The localized title is fetched once here; each Show(true) only refreshes the stage
		// numbers.
		txt = Localization.GetText(titleLocTag);
		SetPosition();
		Show(false);
	}

	public void PointON(){
		Show(true);
	}
	public void PointOFF(){
		Show(false);
	}
	
	public void Show(bool flag){
		gameObject.SetActive(flag);
		if(flag){
			UpdateTitle();
		}
	}
	void UpdateTitle(){
		// Example: title text, 2 stages done out of 5, gives "Title (2/5)".
		txtTitle.text = txt+" ("+build.GetStadia+"/"+build.CountStadias+")";
	}
	void SetPosition(){
		transform.position = Camera.main.WorldToScreenPoint(pointPosPanel.position);
		button.transform.position = Camera.main.WorldToScreenPoint(pointPosBut.position);
	}
}
