using UnityEngine;

public class enemy : MonoBehaviour
{
    public GameObject DeleteEffect, SE;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

       /// <summary>
       /// On the first hit by an object tagged ball, this spawns the effect and the sound where it
       /// stands, then removes itself.
       /// </summary>
       void OnCollisionEnter2D(Collision2D collision)
       {
        if (collision.gameObject.tag == "ball")
        {
             //消滅エフェクトを生成する
         Instantiate(DeleteEffect, transform.position, Quaternion.identity);
         Instantiate(SE, transform.position, Quaternion.identity);
            
         Destroy(gameObject);
        }
      }
}
