/*
 * Shows the stored Money as "$ 120", refreshed every frame so purchases show at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
    public Text Money;
	void Start () {
        Money.text = "$ " + PlayerPrefs.GetInt("Money");
    }
	
	void Update () {
        Money.text = "$ " + PlayerPrefs.GetInt("Money");
    }
}
