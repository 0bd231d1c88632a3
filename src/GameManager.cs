using UnityEngine;

/// <summary>
/// Has no behaviour; only empty Unity callbacks.
/// </summary>
public class GameManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
