/*
 * A coin pickup: when a collider tagged Player enters the trigger, it spawns CoinAudio at its
 * position, adds Coin to the saved Money and destroys this object.
 */
using UnityEngine;

public class Moedas : MonoBehaviour {

    public GameObject CoinAudio;
    public int Coin;
	void Start () {
	
	}
	

	void Update () {
	
	}
    void OnTriggerEnter(Collider collision)
    {
        if(collision.tag == "Player")
        {
            Instantiate(CoinAudio, transform.position, Quaternion.identity);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + Coin);
            Destroy(gameObject);
        }
    }
}
