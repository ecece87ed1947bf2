/*
 * Spawns walkers between registered points every 1.5 to 3.5 seconds, with at most 20 alive at
 * once. The count goes up on spawn and down when a walker calls RemovePiople. Points come from
 * AddPoint, and spawning waits until there are at least two.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusPioplesController : MonoBehaviour
{
	private const int MAX_COUNT = 20;
	private static BonusPioplesController _this;
	private int countPioples;
	private List<Vector3> points = new List<Vector3>();
	public GameObject[] prefPiopels;
	private float timer;

	void Awake ()
	{
		_this = this;
	}

	// Update is called once per frame
	void Update ()
	{
		// The timer resets even when too few points exist, so the next attempt waits a full
		// interval.
		if(timer<=0 && countPioples < MAX_COUNT){
			timer = Random.Range(1.5f, 3.5f);
			if(points.Count >= 2){
				SendPiople();
			}
		}
		else{
			timer -= Time.deltaTime;
		}
	}

	void SendPiople(){
		countPioples++;
		Vector3 pfrom = GetRndPoint(Vector3.zero);
		Vector3 pTo = GetRndPoint(pfrom);
		Transform p = Instantiate(prefPiopels[Random.Range(0, prefPiopels.Length)], pfrom, Quaternion.identity).transform;
		BonusPiople bp = p.gameObject.GetComponent<BonusPiople>();
		bp.Go(pTo);
	}
	/// <summary>
	/// Vector3.zero means nothing is excluded, so a point at the origin can never be excluded.
	/// </summary>
	Vector3 GetRndPoint(Vector3 rem){
		Vector3 v;
		if(rem == Vector3.zero){
			v = points[Random.Range(0, points.Count)];
		}
		else{
			int ir = Random.Range(0, points.Count);
			// If the pick equals the start point, the next index is used instead; with 3 points,
			// index 2 wraps to 0.
			if(points[ir]==rem){
				if((ir+=1) >= points.Count){
					ir = 0;
				}
			}
			v = points[ir];
		}
		return v;
	}
	public static void AddPoint(Vector3 v){
		_this.points.Add(v);
	}
	public static void RemovePiople(){
		_this.countPioples--;
	}
}
