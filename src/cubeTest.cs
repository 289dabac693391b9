using UnityEngine;

public class cubeTest : MonoBehaviour {

	// Use this for initialization
	public cubeTest () {
	
	}
	void Start () {
        TransEffect.GetInstance()._isalpha = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
