/*
 * Moves a target left through its Rigidbody2D and destroys it after a set lifetime. When an object
 * tagged Flecha hits it, the target plays a sound and destroys both objects. Each frame it reads
 * the shared score from Flecha and uses it to choose a faster speed and a shorter lifetime.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class Targets : MonoBehaviour {
	int pontosjog;
	public AudioSource audio;
	
	void Start () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(-1.5f, 0f);
        Destroy(gameObject, 20);
    }

    void Update()
    {
			pontosjog = Flecha.pontosjog;
		UpgradeDificuldade();
    }

    void OnCollisionEnter2D(Collision2D obj)
    {
        if (obj.gameObject.tag == "Flecha")
        {
			audio.Play();
            Destroy(gameObject);
            Destroy(obj.gameObject);
        }
    }
	/// <summary>
	/// Below 10 points no band matches, so the Start values stay: 1.5 units per second left and 20
	/// seconds.
	/// </summary>
	void UpgradeDificuldade(){
		//dificuldade media
		if(pontosjog >= 10 && pontosjog <=19){
			// Runs every frame, so the band's speed is set again each frame while the score stays
			// in that band. Example: at 25 points the target moves at 3.5.
			GetComponent<Rigidbody2D>().velocity = new Vector2(-2.5f, 0f);
			Destroy(gameObject, 13);
		}
		//dificuldade dificil 1
		if(pontosjog >= 20 && pontosjog <=29){
			GetComponent<Rigidbody2D>().velocity = new Vector2(-3.5f, 0f);
			Destroy(gameObject, 9);
		}
		//dificuldade dificil 2
		if(pontosjog >= 30 && pontosjog <=39){
			GetComponent<Rigidbody2D>().velocity = new Vector2(-4.5f, 0f);
			Destroy(gameObject, 7);
		}
		//dificuldade dificil 3
		if(pontosjog >= 40 && pontosjog <=49){
			GetComponent<Rigidbody2D>().velocity = new Vector2(-5.5f, 0f);
			Destroy(gameObject, 6);
		}
		//dificuldade dificil 4
		if(pontosjog >= 50){
			GetComponent<Rigidbody2D>().velocity = new Vector2(-6.5f, 0f);
			Destroy(gameObject, 5);
		}
	}
}
