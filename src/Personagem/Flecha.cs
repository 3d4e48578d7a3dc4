using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class Flecha : MonoBehaviour {
	/// <summary>
	/// Static, so the count is shared by all arrows and survives scene loads.
	/// </summary>
	public static int pontosjog;

	void Start () {
		//voa na mira do jogador, para o lado em que ele está virado
		Vector3 direcao = PlayerRot.playerdireita1 ? transform.right : -transform.right;
		GetComponent<Rigidbody2D>().velocity = direcao * 10;
		Destroy(gameObject, 3);
	}

	void OnCollisionEnter2D(Collision2D obj)
	{
		if (obj.gameObject.tag == "Alvo")
		{
			pontosjog++;
		}
	}
}
