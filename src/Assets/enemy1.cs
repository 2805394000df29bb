using UnityEngine;

public class enemy1 : MonoBehaviour
{
    public GameObject enemy, SE;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

       void OnCollisionEnter2D(Collision2D collision)
       {
        if (collision.gameObject.tag == "ball")
        {
            Instantiate(SE, transform.position, Quaternion.identity);
             Vector3 Position = transform.localPosition; 
             // On a ball hit, this swaps itself for the enemy prefab at the same spot, so the
             // target takes two stages to clear.
             Instantiate(enemy, Position, Quaternion.identity);
             Destroy(gameObject);
        }
      }
}
