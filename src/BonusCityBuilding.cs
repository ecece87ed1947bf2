/*
 * At start it spreads level stages (20, capped at 36) over randomly chosen houses. A house that is
 * already complete passes the stage to the next house, wrapping to index 0.
 */
using UnityEngine;

public class BonusCityBuilding : MonoBehaviour {

	public BonusBuild[] listHouses;
	private int countStadias;
	
	private int level = 20;
	
	// Use this for initialization
	void Start () {
		if(level>36){
			level = 36;
		}
		for(int i = 0; i < level; i++){
			int r = Random.Range(0, listHouses.Length);
			Add (r);
		}
	}
	void Add(int r){
		if(!listHouses[r].IsComlite){
			listHouses[r].StadiaUp();
		}
		else{
			r++;
			if(r >= listHouses.Length){
				r = 0;
			}
			Add (r);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Adds every house's stage count onto countStadias without clearing it first.
	/// </summary>
	void CalcStadias(){
		foreach(BonusBuild bb in listHouses){
			countStadias += bb.CountStadias;
		}
	}
}
