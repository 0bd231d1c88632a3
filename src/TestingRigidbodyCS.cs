using UnityEngine;

/// <summary>
/// Rotates Sphere1 a quarter turn, then moves it forever.
/// </summary>
public class TestingRigidbodyCS : MonoBehaviour {

	GameObject ball1;

	// Use this for initialization
	void Start () {
		ball1 = GameObject.Find ("Sphere1");
		LeanTween.rotateAround (ball1, Vector3.forward, -90f,1f);
		// Waits 1 s, moves to (2,0,7) in 1 s; -1 repeats endlessly.
		LeanTween.move(ball1,new Vector3(2.0f,0.0f,7.0f),1.0f).setDelay(1).setRepeat(-1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
