using UnityEngine;

/// <summary>
/// Only holds a Teste reference; both lifecycle methods are empty.
/// </summary>
public class Wave_system : MonoBehaviour
{
    public GameObject Teste;
    // Start is called before the first frame update
    void Start()
    {
        
    }

     
    // Update is called once per frame
    void Update()
    {

      


    }

}
