/*
 * Handles the menu and pause buttons, and when the scene starts it enters the last game's score
 * into a static top-three table. Start compares Flecha's shared score with the three best and
 * shifts lower entries down. It labels the new entry with the difficulty ParedeFINISH stored,
 * refreshes all three texts and then resets the shared score to 0. The static fields outlive scene
 * loads, so the table lasts while the program runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class Menu : MonoBehaviour {
	AudioSource audio;
	public GameObject facil;
	public GameObject medio;
	public GameObject dificil;
	public AudioSource botão1;
	public AudioSource botão2;
	public AudioSource musica;
	bool pause = false;
	public GameObject pausetext;
	public static string ponts11 = "             ***";
	public static string ponts22 = "             ***";
	public static string ponts33 = "             ***";
	public Text ponts1;
	public Text ponts2;
	public Text ponts3;
	public Text dificuldade;
	public Text pontatual;
	public static string dificuldaderecebida;
	public static int melhorpont1;
	public static int melhorpont2;
	public static int melhorpont3;
	void Start () {
	dificuldade.text = "Dificuldade:    " + dificuldaderecebida;
	pontatual.text = "Pontuação Atual:    " + Flecha.pontosjog;
	// Every test is strictly greater, so a tie never enters. Example: best 12, 8 and 5 with a new
	// 10 skips this branch and takes the next, so 8 moves to third and 10 becomes second.
	if(Flecha.pontosjog > melhorpont1)
		{
			melhorpont3 = melhorpont2;
			melhorpont2 = melhorpont1;
			melhorpont1 = Flecha.pontosjog;
			ponts33 = ponts22;
			// The old first text is copied down before ponts11 is rebuilt, so the previous leader
			// moves to second.
			ponts22 = ponts11;
			ponts3.text = ponts33;
			ponts2.text = ponts22;
			ponts11 = "" + melhorpont1 + "     (" + dificuldaderecebida + ")";
			ponts1.text = ponts11;
		}
	else if(Flecha.pontosjog > melhorpont2)
		{
			melhorpont3 = melhorpont2;
			melhorpont2 = Flecha.pontosjog;
			ponts33 = ponts22;
			ponts3.text = ponts33;
			ponts22 = "" + melhorpont2 + "     (" + dificuldaderecebida + ")";
			ponts2.text = ponts22;
			ponts1.text = ponts11;
		}
	else if(Flecha.pontosjog > melhorpont3)
		{
			melhorpont3 = Flecha.pontosjog;
			ponts33 = "" + melhorpont3 + "     (" + dificuldaderecebida + ")";
			ponts3.text = ponts33;
			ponts1.text = ponts11;
			ponts2.text = ponts22;
		}
	else
		{
			ponts1.text = ponts11;
			ponts2.text = ponts22;
			ponts3.text = ponts33;
		}
	// Cleared after the table update so the next game starts at zero and reloading this scene does
	// not insert the same score again.
	Flecha.pontosjog = 0;	
	}
	
	public void JOGAR()
	{
		botão1.Play();
		facil.SetActive (true);
		medio.SetActive (true);
		dificil.SetActive (true);
	}

	public void CliqueFACIL()
	{
		botão1.Play();
		Application.LoadLevel ("JogoF");
	}

	public void CliqueMEDIO()
	{
		botão1.Play();
		Application.LoadLevel ("JogoM");
	}

	public void CliqueDIFICIL()
	{
		botão1.Play();
		Application.LoadLevel ("JogoD");
	}

	public void INFOS(){
		botão1.Play();
		Application.LoadLevel ("Infos");
	}

	public void MENUP(){
		botão2.Play();
		// PAUSE may have set the time scale to 0, and it persists across scene loads, so it is
		// restored here.
		Time.timeScale = 1;
		Application.LoadLevel ("MenuPrincipal");
	}

	public void MANUAL(){
		botão1.Play();
		Application.LoadLevel ("Manual");
	}

	public void PAUSE(){
		// Stop, unlike Pause, makes the music restart from the beginning on resume. A time scale
		// of 0 freezes physics and scaled time.
		if(pause == false)
		{
			botão1.Play();
			musica.Stop();
			Time.timeScale = 0;
			pausetext.SetActive(true);
			pause = true;
		}
		else if(pause == true)
		{
			botão2.Play();
			musica.Play();
			Time.timeScale = 1;
			pausetext.SetActive(false);
			pause = false;
		}
	}

}
