using UnityEngine;

public class ButtonTest : MonoBehaviour
{
    public UnityEngine.Events.UnityAction buttonAction;

    // Start is called before the first frame update
    void Start()
    {
        // The delegate is added only once, at Start. Later changes to buttonAction are not picked
        // up.
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(buttonAction);
    }
}
