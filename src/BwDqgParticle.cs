/*
 * Destroys its own game object 0.4 seconds after its Start runs.
 */
using UnityEngine;

public class BwDqgParticle : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        Destroy(gameObject, 0.4f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
