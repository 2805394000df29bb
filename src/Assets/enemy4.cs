/*
 * Grows by 0.002 per frame until its size passes 8, and each ball hit shrinks it by 2.5.
 */
using UnityEngine;

public class enemy4 : MonoBehaviour
{
    public GameObject SE;
    public float size = 8;
    float bigspeed = 0.002f;

    // Update is called once per frame
    void Update()
    {
        if (size <= 8)
        {
            size += bigspeed;
            transform.localScale = new Vector3(size, size, 1);
        }
    }


    void OnCollisionEnter2D(Collision2D collision)
      {
        if (collision.gameObject.tag == "ball")
        {
            size -= 2.5f;
            Instantiate(SE, transform.position, Quaternion.identity);

            // Starting from 8.002 with no regrowth, hits give 5.502, 3.002 and 0.502, so the third
            // hit destroys it.
            if (size < 1)
            {
                Destroy(gameObject);
            }
        }
      }
}
