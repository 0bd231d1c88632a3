using UnityEngine;

public class testByteScale : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// 1/255 is about 0.0039; multiplying back shows how close float rounding gets to 1.
		float byteScale = 1f/255f;
		float restored = byteScale * 255f;

		Debug.Log("aa : "+ byteScale);
		Debug.Log("ee : "+restored);
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		GUI.Box(new Rect(0,0,500,300),"a");
	}
}
