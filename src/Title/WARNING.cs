using UnityEngine;
using UnityEngine.UI;

public class WARNING : MonoBehaviour
{
    public float countdown;
    private Text text;

    // Start is called before the first frame update
    void Start()
    {
        countdown = 4;
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        countdown -= Time.deltaTime;
        // Red is countdown's fractional part, fading 1→0 each second: four fades, then
        // destruction.
        text.color = new Color(countdown % 1, 0, 0);

        if (countdown < 0)
        {
            Break();
        }
    }

    private void Break()
    {
        Destroy(this.gameObject);
    }

}
