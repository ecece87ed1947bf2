/*
 * A bonus building whose stages swap materials on two renderers, plus one extra last stage that
 * only turns on a streetlight. It reports updates.Length stages and is complete once ticState
 * reaches that value.
 */
using UnityEngine;

public class BonusBuildMap: BonusBuild {
	public Material[] updates2;
	public MeshRenderer r1 ;
	public MeshRenderer r2 ;
	public GameObject streetlight;
	override public void SetState(int state)
	{
		ticState = state;
		if(state >= updates.Length){
			if(state == updates.Length){
				streetlight.SetActive(true);
				if(IsComlite){
					AddPioplePoint();
				}
			}
			else{
				// Any state past the streetlight stage is rolled back, so ticState stays at
				// updates.Length.
				ticState--;
			}
			return;
		}
		r1.material = updates[state];
		r2.material = updates2[state];
		if(IsComlite){
			AddPioplePoint();
		}
	}
	override public bool IsComlite{
		get{ 
			if(ticState >= updates.Length){
				return true;
			}
			return false;
		}
	}
	override public int CountStadias{
		get{
			return updates.Length;
		}
	}
}
