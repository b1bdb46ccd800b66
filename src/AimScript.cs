/*
 * Moves this object between two remembered positions that differ only in z. InitAim must run first
 * to capture the start point and pick the aim depth; AimStart then moves to the target or back to
 * the start.
 */
using UnityEngine;
using DG.Tweening;

public class AimScript : MonoBehaviour {

	private Vector3 Startpos;
	private Vector3 Targetpos;
	public float MaxDis;
	public float MinDis;


	public void AimStart(bool bol){
		if (bol) {
			transform.position = Targetpos;
		}

		else {
			transform.position = Startpos;
		}

	}

	public void InitAim(){
		Startpos = transform.position;
		// When AimId is zero or below, z becomes MinDis. For example, a start of (1,2,5) with a
		// MinDis of 3 gives (1,2,3).
		if( GameManager.Instance.shootcontrol.AimId<=0){
		Targetpos = new Vector3(Startpos.x,Startpos.y,MinDis);

		}
		else{
			Targetpos = new Vector3(Startpos.x,Startpos.y,MaxDis);

		}
	}
}
