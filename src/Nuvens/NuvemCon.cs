/*
 * Spawns clouds from three prefabs, each on its own repeating timer, at this object's x and z and
 * a random height.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class NuvemCon : MonoBehaviour {
   
    public GameObject nuvem1;
    public GameObject nuvem2;
    public GameObject nuvem3;
	void Start () {
		// First delays of 5, 3 and 1 seconds and periods of 15, 20 and 25 keep the three prefabs
		// out of step. The methods are found by string name, so renaming one stops its spawning.
		InvokeRepeating ("CriarNuvem", 5, 15);
        InvokeRepeating("CriarNuvem2", 3, 20);
        InvokeRepeating("CriarNuvem3", 1, 25);
    }
	
	void Update () {
	
	}

    void CriarNuvem()
    {
        Vector3 pos = transform.position;
        // The integer overload of Range excludes the maximum, so y is 2, 3 or 4.
        pos.y = UnityEngine.Random.Range(2, 5);
        Instantiate(nuvem1, pos, Quaternion.identity);

    }

    void CriarNuvem2()
    {
        Vector3 pos = transform.position;
        pos.y = UnityEngine.Random.Range(2, 5);
        Instantiate(nuvem2, pos, Quaternion.identity);

    }

    void CriarNuvem3()
    {
        Vector3 pos = transform.position;
        pos.y = UnityEngine.Random.Range(2, 5);
        Instantiate(nuvem3, pos, Quaternion.identity);

    }

}
