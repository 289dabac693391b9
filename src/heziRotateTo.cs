/*
 * Spins this object about the world X axis at 450 degrees per second.
 */
using UnityEngine;

public class heziRotateTo : MonoBehaviour {

    public heziRotateTo()
    {
    }

	void Start ()
    {
		
	}
	
	void Update ()
    {
        gameObject.transform.Rotate(180 * Time.deltaTime * 2.5f, 0 * Time.deltaTime * 2.5f, 0, Space.World);
    }


}
