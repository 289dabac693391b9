/*
 * Runs the four-step tutorial as a chain of events. Start sends BwDqgNewbieOne, and each handler
 * shows its panel and then, after a button press or a timer, sends the next event. Step one waits
 * for the twoin button. Step two waits five seconds. Step three waits for the threeb button and
 * spawns an energy effect at the tutorial monster. Step four plays the "three" animation, then
 * sends BwDqgGameGO to start the round and zeros the stored BwDqgScore. Handlers are added in
 * OnEnable, so they are already listening when Start sends the first event.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BwDqgNewbieUI : MonoBehaviour
{

    public GameObject BwDqgNewbieone, BwDqgNewbietwo, BwDqgNewbiethree, BwDqgNewbiefour;
    // Use this for initialization

    void Awake()
    {



    }
    void OnEnable()
    {

        EventCenter.AddEventListener(EEvent.BwDqgNewbieOne, GetNewBIeOne);
        EventCenter.AddEventListener(EEvent.BwDqgNewbieTwo, GetNewBIeTwo);
        EventCenter.AddEventListener(EEvent.BwDqgNewbiethree, GetNewBitThree);
        EventCenter.AddEventListener(EEvent.BwDqgNewbiefour, GetNewBitFour);
    }

    void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.BwDqgNewbieOne, GetNewBIeOne);
        EventCenter.RemoveEventListener(EEvent.BwDqgNewbieTwo, GetNewBIeTwo);
        EventCenter.RemoveEventListener(EEvent.BwDqgNewbiethree, GetNewBitThree);
        EventCenter.RemoveEventListener(EEvent.BwDqgNewbiefour, GetNewBitFour);
    }

    void Start()
    {
        EventCenter.SendEvent(new Events(EEvent.BwDqgNewbieOne, null));


    }

    // Update is called once per frame
    void Update()
    {

    }

    private void GetNewBIeOne(Events e)
    {
        BwDqgNewbieone.gameObject.SetActive(true);
        // FindChild searches only direct children, so twoin must sit directly under the first
        // panel.
        Button Btnqg = BwDqgNewbieone.transform.FindChild("twoin").GetComponent<Button>();
        Btnqg.onClick.AddListener(OneTouch);
        // Loops clip index 1 as the tutorial music, through the instance stored by BwDqgManage.
        BwDqgManage.GetInstance().playaudio(true, 1, true);


    }

    void OneTouch()
    {
        Debug.Log("开始第二部");
        // PlayClipAtPoint creates a temporary source at the world origin for clip index 3, so the
        // click sound plays even though the panel changes at once.
        AudioSource.PlayClipAtPoint(BwDqgManage.GetInstance().BwDqgMp3[3], Vector3.zero);
        EventCenter.SendEvent(new Events(EEvent.BwDqgNewbieTwo, null));
    }


    private void GetNewBIeTwo(Events e)
    {
        BwDqgNewbieone.gameObject.SetActive(false);
        BwDqgNewbietwo.gameObject.SetActive(true);


        float time = 5;

        StartCoroutine(Timer(time));

    }


    public IEnumerator Timer(float time)
    {
        // One wait of one second per loop, so a time of 5 gives about five seconds before step
        // three.
        while (time > 0)
        {


            yield return new WaitForSeconds(1f);
            time--;
        }
        EventCenter.SendEvent(new Events(EEvent.BwDqgNewbiethree, null));


    }




    private void GetNewBitThree(Events e)
    {

        Button Btnqg = BwDqgNewbiethree.transform.FindChild("threeb").GetComponent<Button>();
        Btnqg.onClick.AddListener(FourTouch);
        // Hides the dqbwz_dh animation object of BwdqgNewbieManage and shows its qxdr monster for
        // the player to hit.
        BwdqgNewbieManage.GetInstance().dqbwz_dh.gameObject.SetActive(false);
        BwdqgNewbieManage.GetInstance().qxdr.gameObject.SetActive(true);

        BwDqgNewbietwo.gameObject.SetActive(false);
        BwDqgNewbiethree.gameObject.SetActive(true);


    }

    private void GetNewBitFour(Events e)
    {
        StartCoroutine(Getdqbwz_dh(0.2f));
    }

    IEnumerator Getdqbwz_dh(float t)
    {

        yield return new WaitForSeconds(t);

        BwdqgNewbieManage.GetInstance().dqbwz_dh.gameObject.SetActive(true);
        // After the object is activated, Play starts the "three" state from the beginning.
        BwdqgNewbieManage.GetInstance().dqbwz_dh.gameObject.GetComponent<Animator>().Play("three");


        BwDqgNewbiefour.gameObject.SetActive(true);
        StartCoroutine(overBwDqgNewbie(3f));

    }

    IEnumerator overBwDqgNewbie(float t)
    {
        yield return new WaitForSeconds(t);

        BwdqgNewbieManage.GetInstance().dqbwz_dh.gameObject.SetActive(false);
        BwDqgNewbiefour.gameObject.SetActive(false);
        EventCenter.SendEvent(new Events(EEvent.BwDqgGameGO, null));
        // The stored score is zeroed only when the tutorial finishes.
        PlayerPrefs.SetInt("BwDqgScore", 0);

    }






    public void FourTouch()
    {
        BwdqgNewbieManage.GetInstance().qxdr.gameObject.SetActive(false);

        // The monster disappears at once and clip index 4 plays. The timeline after the press is
        // 0.05 s for the effect, then 0.7 s, then 0.2 s, then 3 s, so the round starts about 3.95
        // s later.
        AudioSource.PlayClipAtPoint(BwDqgManage.GetInstance().BwDqgMp3[4], Vector3.zero);
        StartCoroutine(DestroyObjAi(0.05f));

    }


    IEnumerator DestroyObjAi(float t)
    {
        yield return new WaitForSeconds(t);



        GameObject obj = (GameObject)Resources.Load("BwDqg/Particle/energy");
        GameObject energy = Instantiate(obj);
        // The energy effect takes the position of qxdr; the transform of an inactive object can
        // still be read.
        energy.transform.position = BwdqgNewbieManage.GetInstance().qxdr.transform.position;


        BwDqgNewbiethree.gameObject.SetActive(false);
        StartCoroutine(GetBwDqgNewbiefour(0.7f));
    }

    IEnumerator GetBwDqgNewbiefour(float t)
    {


        yield return new WaitForSeconds(t);



        EventCenter.SendEvent(new Events(EEvent.BwDqgNewbiefour, null));

    }


}
