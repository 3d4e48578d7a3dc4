/*
 * Spawns a powerup1 copy every 30 seconds, starting after half a second, at this object's x and z
 * and a random integer height from -3 to 4.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class PowerupsControl : MonoBehaviour {
   
    public GameObject powerup1;
	void Start () {
        InvokeRepeating("CriarPowerup", 0.5f, 30);
    }
	
	void Update () {
	
	}

    void CriarPowerup()
    {
        Vector3 pos = transform.position;
        pos.y = UnityEngine.Random.Range(-3, 5);
        Instantiate(powerup1, pos, Quaternion.identity);

    }

}
