using UnityEngine;

public class testBtn : MonoBehaviour
{
    public RectTransform wingPersonPanel;

    // Use this for initialization
    void Start()
    {
        // Fades the panel and its children to transparent over 3 s, ping-ponging 3 times.
        LeanTween.alpha(wingPersonPanel, 0.0f, 3.0f).setRecursive(true).setLoopPingPong(3);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
