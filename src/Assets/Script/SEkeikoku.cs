/*
 * Destroys its own GameObject five seconds after it starts.
 */
using UnityEngine;

public class SEkeikoku : MonoBehaviour
{

    private void Start()
    {
        Invoke("Break",5f);
        
    }
    

    void Break()
    {
        Destroy(gameObject);
    }
}
