/*
 * A walking townsperson. Go sets a random speed and a target and matches the walking animation to
 * the speed. Start then sends the walker there, so Go must run before Start, as SendPiople does.
 * When the move ends, it tells the controller and destroys itself.
 */
using UnityEngine;

public class BonusPiople : MoveUnit
{
	private Vector3 goIn;
	
	protected override void Start ()
	{
		base.Start ();
		MoveTo(goIn);
	}
	public void Go(Vector3 v){
		speed = Random.Range(0.3f, 0.4f);
		goIn = v;
		GetComponent<Animation>()["walking"].time = 0;
		GetComponent<Animation>()["walking"].speed = speed * 3;
		GetComponent<Animation>().Play ("walking");
	}
	protected override void MoveFinished ()
	{
		base.MoveFinished ();
		BonusPioplesController.RemovePiople();
		Destroy(gameObject);
	}
}
