/*
 * Each time it is enabled, the object zooms up from zero size while spinning.
 */
using UnityEngine;

public class ClearEffect : MonoBehaviour
{
    public float y, r;

    void OnEnable()
    {
        y = 0;
        r = 0;
        transform.localScale =new Vector3(y, y, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (y <= 1)
        {
            y += 0.05f;
            transform.localScale = new Vector3(y, y, 0);
            // r grows by 36 each frame, so the spin speeds up until the scale passes 1.
            r += 36;
            transform.Rotate(0f, 0f, r);
        }
    }
}
