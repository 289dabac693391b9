/*
 * When a monster's trigger child touches the object named "BwDqgoenz(Clone)", the shield, it
 * destroys the whole monster.
 */
using UnityEngine;

public class BwDqgMonsterOnTeigger : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().name == "BwDqgoenz(Clone)")
        {

            Destroy(gameObject.transform.parent.gameObject);

        }
    }
}
