using UnityEngine;

public class Stars : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(this.gameObject, particleSystem.duration + 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
