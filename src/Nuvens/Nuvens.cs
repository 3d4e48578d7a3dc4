/*
 * Drifts this cloud right at 0.5 units per second through its Rigidbody2D and destroys it after 60
 * seconds.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class Nuvens : MonoBehaviour {
    
	void Start () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0.5f, 0f);
        Destroy(gameObject, 60);
    }
	
	void Update () {
	
	}
}
