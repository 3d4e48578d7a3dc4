/*
 * Spawns alvo copies at this object's x and z and a random integer height from -3 to 4. The first
 * spawn comes after one second, and each spawn then schedules the next using tempospawn. Update
 * reads the shared score each frame and shortens that interval in 10-point bands.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class TargetsControl : MonoBehaviour{
	int pontosjog;
    public GameObject alvo;
	float tempospawn = 5;

	void Start () {
        Invoke("CriarTarget", 1);
    }
	
	void Update () {
	pontosjog = Flecha.pontosjog;
		UpgradeDificuldade();	
	}
	
	void CriarTarget () {
		Vector3 pos = transform.position;
		pos.y = UnityEngine.Random.Range(-3,  5);
		Instantiate (alvo, pos, Quaternion.identity);
		// The delay is read here, so a changed interval applies from the next gap onward. Example:
		// at 25 points targets come every 4 seconds.
		Invoke ("CriarTarget", tempospawn);
	}
	void UpgradeDificuldade(){
		//dificuldade media
		if(pontosjog >= 10 && pontosjog <=19){
			// Below 10 points the starting value of 5 stays, so this band changes nothing.
			tempospawn = 5;
		}
		//dificuldade dificil 1
		if(pontosjog >= 20 && pontosjog <=29){
			tempospawn = 4;
		}
		//dificuldade dificil 2
		if(pontosjog >= 30 && pontosjog <=39){
			tempospawn = 3;
		}
		//dificuldade dificil 3
		if(pontosjog >= 40 && pontosjog <=49){
			tempospawn = 2;
		}
		//dificuldade dificil 4
		if(pontosjog >= 50){
			tempospawn = 1;
		}
	}
}
