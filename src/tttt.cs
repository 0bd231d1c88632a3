using UnityEngine;

public class tttt : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// 1/255 is about 0.0039; multiplying back shows how close float rounding gets to 1.
		float a = 1f/255f;
		float c = a * 255f;

		Debug.Log("aa : "+ a);
		Debug.Log("ee : "+c);
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		GUI.Box(new Rect(0,0,500,300),"a");
	}
}
