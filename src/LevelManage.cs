using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Play() {
		Application.LoadLevel ("Objective");
	}
	public void Shop() {
		Application.LoadLevel ("Shop");
	}

	/// <summary>
	/// Loads "teste", the same scene that DetectDrummy.FimDaFase loads; the names must match
	/// exactly.
	/// </summary>
	public void Lack() {
		Application.LoadLevel ("teste");
	}

	public void Menu() {
		Application.LoadLevel ("Menu");
	}
}
