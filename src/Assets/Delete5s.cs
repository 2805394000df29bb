using UnityEngine;

public class Delete5s : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds d by name, so renaming the method would stop the 5 s removal.
        Invoke("d",5.0f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void d()
    {
        Destroy(gameObject);
    }
}
