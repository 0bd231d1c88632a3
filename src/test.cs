/*
 * Every frame, raycasts the UI graphics on mycanvas at the mouse position and logs when the
 * frontmost hit is tagged "Area". GraphicRaycaster sorts its results topmost first, so results[0]
 * is the element drawn on top.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class test : MonoBehaviour
{
    public Canvas mycanvas;
    private GraphicRaycaster gr;
    private PointerEventData ped;

    void Start()
    {
        gr = mycanvas.GetComponent<GraphicRaycaster>();
        // One PointerEventData is created with no EventSystem and reused, with only its position
        // updated each frame.
        ped = new PointerEventData(null);
    }

    void Update()
    {
        ped.position = Input.mousePosition;

        List<RaycastResult> results = new List<RaycastResult>();
        gr.Raycast(ped, results);

        if (results.Count != 0)
        {
            GameObject first = results[0].gameObject;

            if(first.tag == "Area")
            {
                Debug.Log("hit !");
            }
        }
    }
}
