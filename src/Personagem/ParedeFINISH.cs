/*
 * Counts the player's lives for the difficulty string set on this object. On start it shows as
 * many of the coração1–5 hearts as that difficulty allows and stores the difficulty for Menu. Each
 * collision with an object tagged Alvo destroys that object and hides one heart from the
 * coração11–55 set. When the lives run out it loads the GameOver scene. Each difficulty has its
 * own counter, and only the one matching dificuldade changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class ParedeFINISH : MonoBehaviour
{
    public string dificuldade;
    public GameObject coração5;
    public GameObject coração4;
    public GameObject coração3;
    public GameObject coração2;
    public GameObject coração1;
    public GameObject coração55;
    public GameObject coração44;
    public GameObject coração33;
    public GameObject coração22;
    public GameObject coração11;
    public AudioSource coração;
    /// <summary>
    /// Starting lives match how many hearts Start shows, and the matching method hides hearts from
    /// that count's index up to 55.
    /// </summary>
    int vidajogFACIL = 5;
    int vidajogMEDIO = 3;
    int vidajogDIFICIL = 2;

    void Start()
    {
        // Stored statically so the Menu scene loaded after game over can label the score with this
        // difficulty.
        Menu.dificuldaderecebida = dificuldade;
        if (dificuldade == "FACIL")
        {
            coração1.SetActive(true);
            coração2.SetActive(true);
            coração3.SetActive(true);
            coração4.SetActive(true);
            coração5.SetActive(true);
        }
        if (dificuldade == "MEDIO")
        {
            coração3.SetActive(true);
            coração4.SetActive(true);
            coração5.SetActive(true);
        }
        if (dificuldade == "DIFICIL")
        {
            coração4.SetActive(true);
            coração5.SetActive(true);
        }
    }

    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D obj)
    {
        // The sound plays on every collision, not only on a hit by Alvo.
        coração.Play();
        if (obj.gameObject.tag == "Alvo")
        {

            Destroy(obj.gameObject);
            if(dificuldade == "FACIL"){
                      ContagemVidasFACIL();
            }
            if(dificuldade == "MEDIO"){
                      ContagemVidasMEDIO();
            }
            if(dificuldade == "DIFICIL"){
                      ContagemVidasDIFICIL();
            }
        }
    }

    public void ContagemVidasFACIL()
    {

        // Example for FACIL: the first hit finds 5, hides coração11 and drops to 4. The fifth hit
        // hides coração55 and reaches 0.
        if (vidajogFACIL == 5)
        {
            coração11.SetActive(false);
        }
        if (vidajogFACIL == 4)
        {
            coração22.SetActive(false);
        }
        if (vidajogFACIL == 3)
        {
            coração33.SetActive(false);
        }
        if (vidajogFACIL == 2)
        {
            coração44.SetActive(false);
        }
        if (vidajogFACIL == 1)
        {
            coração55.SetActive(false);
        }
        vidajogFACIL--;
        // Only an exact 0 loads the scene. A string that matches no difficulty leaves every
        // counter untouched.
        if (vidajogFACIL == 0)
        {
            Application.LoadLevel("GameOver");
        }
    }

    public void ContagemVidasMEDIO()
    {

        if(vidajogMEDIO == 3) {
                coração33.SetActive(false);
        }
        if(vidajogMEDIO == 2) {
                coração44.SetActive(false);
        }
        if(vidajogMEDIO == 1) {
                coração55.SetActive(false);
        }
        vidajogMEDIO--;
        if (vidajogMEDIO == 0)
        {
            Application.LoadLevel("GameOver");
        }
    }

    public void ContagemVidasDIFICIL()
    {

        if(vidajogDIFICIL == 2) {
                coração44.SetActive(false);
        }
        if(vidajogDIFICIL == 1) {
                coração55.SetActive(false);
        }
        vidajogDIFICIL--;
        if (vidajogDIFICIL == 0)
        {
            Application.LoadLevel("GameOver");
        }
    }
}
