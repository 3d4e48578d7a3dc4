/*
 * Switches between the right-facing and left-facing player objects from the arrow keys and mirrors
 * the choice in static flags that Player and Playercabeça read.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class PlayerRot : MonoBehaviour {
    public GameObject playerdireita;
    public GameObject playeresquerda;
	public static bool playerdireita1 = true;
	public static bool playeresquerda1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Left reacts to the key press but right to the key release.
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			playerdireita.SetActive(false);
			playeresquerda.SetActive(true);
			playerdireita1 = false;
			playeresquerda1 = true;
		}
		if(Input.GetKeyUp(KeyCode.RightArrow)){
			playeresquerda.SetActive(false);
			playerdireita.SetActive(true);
			playerdireita1 = true;
			playeresquerda1 = false;
		}
	}
}
