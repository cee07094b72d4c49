using UnityEngine;

public class credits : MonoBehaviour {
	public float speed = .03f;
	public float timeLeft = 22.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (new Vector3(0,0,1.0F)*-speed);
		timeLeft -= Time.deltaTime;
		if (timeLeft < 0) {
			Application.Quit ();
		}
	}
}
