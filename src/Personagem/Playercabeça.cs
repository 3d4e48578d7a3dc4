/*
 * Tilts this object with the vertical axis times 50, clamped to a narrower range than Player's
 * body. The sign and limits are mirrored when PlayerRot reports facing left, so full up input
 * facing right gives 50, clamped to 30.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class Playercabeça : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		float vAxis = Input.GetAxis("Vertical");
		
		if(PlayerRot.playerdireita1 == true && PlayerRot.playeresquerda1 == false)
		{
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Clamp(vAxis * 50, -15, 30));
		}
		if(PlayerRot.playerdireita1 == false && PlayerRot.playeresquerda1 == true)
		{
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Clamp(-vAxis * 50, -30, 15));
		}
	}
}
