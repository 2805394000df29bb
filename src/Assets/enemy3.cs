/*
 * On any collision, with no tag check, it plays a sound and an effect and spawns one enemy at a
 * random point in x −5..5, y −6..6. It then destroys itself.
 */
using UnityEngine;

public class enemy3 : MonoBehaviour
{
    public GameObject enemy, SE, DeleteEffect;

    void OnCollisionEnter2D(Collision2D collision)
       {
            
            Instantiate(SE, transform.position, Quaternion.identity);
            Instantiate(DeleteEffect, transform.position, Quaternion.identity);
             Vector3 Position = new Vector3(Random.Range(-5.0f,5.0f),Random.Range(-6.0f,6.0f),0);
             Instantiate(enemy, Position, Quaternion.identity);
             Destroy(gameObject);
        
      }
}
