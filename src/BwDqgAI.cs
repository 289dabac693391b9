/*
 * Every frame, turns a monster to face the main camera and moves it forward at moveSpeed units per
 * second. In Awake it gives the monster's first child the trigger component that destroys the
 * monster when it reaches the shield.
 */
using UnityEngine;

public class BwDqgAI : MonoBehaviour
{



    public GameObject target;

    public float moveSpeed;
    void Awake()
    {

        target = GameObject.FindWithTag("MainCamera");

        gameObject.transform.GetChild(0).gameObject.AddComponent<BwDqgMonsterOnTeigger>();
    }



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target.transform.position);
        transform.Translate(moveSpeed * Vector3.forward * Time.deltaTime, Space.Self);


    }
}
