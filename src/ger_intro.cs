/*
 * Plays a timed intro by chaining coroutines from Start: text1 appears at 0.4 s, text2 replaces it
 * at 7.2 s (0.4 + 6.8), and at 11.24 s text3 is shown and scene "teste" loads, while a parallel
 * timer swaps tomada1 for tomada2 at 7.19 s. Update re-reads the "modo" preference every frame and
 * sets both labels for modes 1 and 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ger_intro : MonoBehaviour 
{

	public GameObject tomada1;
	public GameObject tomada2;

	public Color objeto;
	public float alphaColor;


	public GameObject logo;
	public GameObject logo2;

	public GameObject text1;
	public GameObject text2;
	public GameObject text3;

	public Text p1;
	public Text p2;

	public int modo;
	void Start ()
	{
		StartCoroutine (cam1 ());
		StartCoroutine (cre1 ());
	
	}
	IEnumerator cre1 ()
	{
		yield return new WaitForSeconds (0.4f);
		text1.gameObject.SetActive (true);
		text2.gameObject.SetActive (false);
		StartCoroutine (cre2 ());
	}
	IEnumerator cre2 ()
	{
		yield return new WaitForSeconds (6.8f);
		text1.gameObject.SetActive (false);
		text2.gameObject.SetActive (true);
		StartCoroutine (cre7 ());
	}
	IEnumerator cre7 ()
	{
		yield return new WaitForSeconds (4.04f);

		text2.gameObject.SetActive (false);
		text3.gameObject.SetActive (true);

		Application.LoadLevel ("teste");
	}

	IEnumerator cam1 ()
	{
		yield return new WaitForSeconds (7.19f);
		
		tomada1.gameObject.SetActive (false);
		tomada2.gameObject.SetActive (true);

	}

	void Update ()
	{
		// A missing key yields 0, so neither branch runs and the labels keep their current text.
		modo = PlayerPrefs.GetInt ("modo");
		if (modo == 1) {
			p1.text = "...";
			p2.text = "...";
		}
		if (modo == 2) {
			p1.text = "...";
			p2.text = "...";
		}

	}
}
