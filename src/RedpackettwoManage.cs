/*
 * Shows the result of the red-packet draw. winners and losinglottery each play an Animator state
 * and a clip from AudioManage.Mp3, then reveal the head packets and the Export effect; a loss also
 * hides every defaatedfasle object. HeadpacketManage(1) later hides the packets, opens the
 * openqiuqiuUIManage red-packet UI and destroys this object.
 */
using UnityEngine;

public class RedpackettwoManage : MonoBehaviour
{

    public GameObject MagicGust01_blue;
    public GameObject Export;
    public GameObject[] defaatedfasle;
    public GameObject[] _HeadpacketManage;
    public GameObject _Headpacket;
    public RedpackettwoManage()
    {
    }
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void winners()
    {
        GetComponent<Animator>().Play("Succeed");
        // Plays Mp3[7] at the world origin at full volume; the loss path uses Mp3[8], so the array
        // must reach index 8.
        AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[7], Vector3.zero, 1);
        HeadpacketManage(2);
        Export.gameObject.SetActive(true);
    }
    public void losinglottery()
    {
        GetComponent<Animator>().Play("Defeated");
        AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[8], Vector3.zero, 1);
        HeadpacketManage(2);
        for (int i = 0; i < defaatedfasle.Length; i++)
        {
            defaatedfasle[i].gameObject.SetActive(false);
        }
        Export.gameObject.SetActive(true);
    }
   /// <summary>
   /// Only code 2 (show every head packet) and code 1 (hide them, open the UI, destroy this
   /// GameObject) act; any other value changes nothing.
   /// </summary>
   public void HeadpacketManage(int T)
    {
        if (T == 2)
        {
            for (int i = 0; i < _HeadpacketManage.Length; i++)
            {
                _HeadpacketManage[i].SetActive(true);
            }
        }
        if (T == 1)
        {
            for (int i = 0; i < _HeadpacketManage.Length; i++)
            {
                _HeadpacketManage[i].SetActive(false);
            }
            openqiuqiuUIManage.GetInstance().RedpackettwoUI();
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// 1 hides _Headpacket, 2 shows it, and other values leave it as it is.
    /// </summary>
    public void Headpacket(int i)
    {
        if(i==1)
        {
            _Headpacket.gameObject.SetActive(false);
        }
        if(i==2)
        {
            _Headpacket.gameObject.SetActive(true);
        }
    }
    
    public void Particlefalse(int i)
    {
        if(i==1)
        {
            Export.gameObject.SetActive(false);
        }
    }
    public void MagicGust01_blueTrue()
    {
        MagicGust01_blue.gameObject.SetActive(true);
    }
  
}
