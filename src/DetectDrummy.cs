/*
 * When a collider tagged Grade enters this trigger, it destroys Drummy and switches on Drummy2 and
 * BOSS.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DetectDrummy : MonoBehaviour {
    public GameObject Drummy;
    public GameObject Drummy2;
    public GameObject BOSS;

	void Start () {
	
	}
	

	void Update () {
	
	}
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Grade")
        {
            Destroy(Drummy, 0);
            Drummy2.SetActive(true);
            BOSS.SetActive(true);
        }
    }
    public void FimDaFase()
    {
        // Time scale is reset to 1 before loading teste, so the next level does not inherit a
        // changed time scale.
        Time.timeScale = 1;
        MadLevelManager.MadLevel.LoadLevelByName("teste");
    }
}
