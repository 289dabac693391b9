/*
 * Fills the game-over panel with the score from BwDqgTouch and a fixed time, GetCounTimeStrint(30)
 * giving "00:30". After five seconds it removes the panel, zeros the score and sends
 * EEvent.getyouhui.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BwDqgGameoverUI : MonoBehaviour
{


    public Text NumAI;
    public Text GameTime;
    // Use this for initialization
    void Start()
    {
        NumAI.text = BwDqgTouch.coinValue.ToString();
        GameTime.text = BwDqgTimeManage.GetCounTimeStrint(30);


        StartCoroutine(DestroygameObjopenUI(5f));

    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator DestroygameObjopenUI(float t)
    {
        yield return new WaitForSeconds(t);

        Destroy(gameObject);
        BwDqgTouch.coinValue = 0;
        EventCenter.SendEvent(EEvent.getyouhui);



    }
}
