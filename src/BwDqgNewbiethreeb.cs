/*
 * Defines no behaviour; both of its Unity callbacks are empty.
 */
using UnityEngine;

public class BwDqgNewbiethreeb : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
