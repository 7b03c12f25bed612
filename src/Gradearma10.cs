/*
 * Sells one weapon unlock, the PlayerPrefs flag "Arma10", paid from the stored Money. While the
 * flag is not 1, a collider tagged Player entering the trigger shows Botao. Once it is bought,
 * Update sets door1's y to B1's every frame and keeps its x and z.
 */
using UnityEngine;
using UnityEngine.UI;
public class Gradearma10 : MonoBehaviour {

    public GameObject B1;
    public GameObject door1;
    public GameObject Botao;
    public bool Comprou1;
    public int preco;
    void Start()
    {
        Botao.gameObject.SetActive(false);
    }

    void Update()
    {
        if (PlayerPrefs.GetInt("Arma10") == 1)
        {
            door1.transform.position = new Vector3(door1.transform.position.x, B1.transform.position.y, door1.transform.position.z);
        }
    }
    void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Player" && PlayerPrefs.GetInt("Arma10") != 1)
        {
            Botao.gameObject.SetActive(true);
            Debug.Log("gg");
        }
    }
    void OnTriggerExit(Collider collision)
    {
        // Hides the button when any collider leaves the trigger, whatever its tag.
        Botao.gameObject.SetActive(false);
    }
    public void Comprar1()
    {
        if (PlayerPrefs.GetInt("Arma10") != 1)
        {
            // Money equal to preco is enough: 500 at preco 500 buys it and leaves 0. With too
            // little money only a log line is written.
            if (PlayerPrefs.GetInt("Money") >= preco)
            {
                PlayerPrefs.SetInt("Arma10", 1);
                Botao.gameObject.SetActive(false);
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - preco);
            }
            else
            {
                Debug.Log("Sem money");
            }

        }
    }
}
