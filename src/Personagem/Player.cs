using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class Player : MonoBehaviour {
    public GameObject flecha;
	public Text pontostext;
	int pontosjog;
	int pontosjog2;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        //recebe o input de movimento
        float vAxis = Input.GetAxis("Vertical");
        float hAxis = Input.GetAxis("Horizontal");
		
		if(PlayerRot.playerdireita1 == true && PlayerRot.playeresquerda1 == false)
		{
		// Facing right, full up input gives 70 degrees and full down gives -70, which is clamped
		// to -30.
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Clamp(vAxis * 70, -30, 90));
		}
		if(PlayerRot.playerdireita1 == false && PlayerRot.playeresquerda1 == true)
		{
		// Mirrored when facing left, so the angle ranges from -70 to 30.
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Clamp(-vAxis * 70, -90, 30));
		}
        if (Input.GetKeyDown(KeyCode.W))
        {
        }
        // The arrow spawns when W is released and takes the current aim rotation.
        if (Input.GetKeyUp(KeyCode.W))
		{
            //dispara uma flecha quando solta o W
             
            Instantiate(flecha, transform.position, transform.rotation);
        }
		
			// Read every frame from the static counter in Flecha.
			pontosjog = Flecha.pontosjog;	
	
			pontostext.text = "Pontos: " + pontosjog;
	}
}
