/*
 * Plays a sound effect at its position on each ball hit and stays in place.
 */
using UnityEngine;

public class enemy2 : MonoBehaviour
{

    public GameObject SE;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "ball")
        {
            Instantiate(SE, transform.position, Quaternion.identity);
        }
    }
}
