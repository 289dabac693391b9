/*
 * Shows and hides groups of scene objects in stages, and every group change goes through
 * isgameobj. Start hides all four arrays. The stage methods then turn on the shipinqiang group,
 * the zhuan and jueshe groups, or the guangxian group, or swap between the two leihen objects.
 * Showing shipinqiang also flashes qiangdong for 1.5 seconds and starts the saoqiangMedaiPlayer
 * singleton's video unless its flag says a play is already running.
 */
using UnityEngine;
using System.Collections;


public class saoqiangManage : MonoBehaviour {
    public GameObject[] shipinqiang;
    public GameObject[] zhuan;
    public GameObject[] jueshe;
    public GameObject[] guangxian;
    public GameObject leihenone;
    public GameObject leihentwo;
    public MeshRenderer dianshiqiang;
    public GameObject qiangdong;

    private saoqiangManage() { }
   
    private static saoqiangManage _instance = null;

    public static saoqiangManage GetInstance()  //获取单例
    {
        if (_instance == null)
        {
            _instance = new saoqiangManage();
        }
        return _instance;
    }
    private void Awake()  //Awake初始化
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        isgameobj(false,null,shipinqiang);
        isgameobj(false, null, zhuan);
        isgameobj(false, null, jueshe);
        isgameobj(false, null, guangxian);
    
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void qiangbiisobj(bool state)
    {
        if (state==true)
        {

            dianshiqiang.enabled = true;
            qiangdong.gameObject.SetActive(true);
            

        }
        else
        {
            dianshiqiang.enabled = false;
            qiangdong.gameObject.SetActive(false);
            
        }
    }
    public void falseobjgame()
    {
        isgameobj(false, null, shipinqiang);
        isgameobj(false, null, zhuan);
        isgameobj(false, null, jueshe);
        isgameobj(false, null, guangxian);
       

    }
    void shipinqiangtrue()
    {

        isgameobj(true, null, shipinqiang);
        qiangdong.gameObject.SetActive(true);
        // m_bFinish is true from _Play until the video's end event, so playback starts only when
        // none is running.
        if (saoqiangMedaiPlayer.GetInstance().m_bFinish == false)
        {
            saoqiangMedaiPlayer.GetInstance()._Play();
          
        }
        StartCoroutine(Destoryqiangbiisobj());
    }

    /// <summary>
    /// Waits 1.5 seconds so qiangdong shows only briefly after the wall appears, then hides it.
    /// </summary>
    IEnumerator Destoryqiangbiisobj()
    {

        yield return new WaitForSeconds(1.5f);
        qiangdong.gameObject.SetActive(false);


    }

    void qiangtrue()
    {
        isgameobj(true, null, zhuan);
        isgameobj(true, null, jueshe);
    }

    void guangtrue()
    {
        isgameobj(true, null, guangxian);
    }

    /// <summary>
    /// Deactivating the other object first keeps the two from being active together.
    /// </summary>
    void leihenonetrue()
    {
        leihentwo.SetActive(false);
        leihenone.SetActive(true);
    }

    void leihentwotrue()
    {
        leihenone.SetActive(false);
        leihentwo.SetActive(true);
    }

    /// <summary>
    /// Applies start to obj and to every element of Gobj, and a null argument is skipped, e.g.
    /// isgameobj(false, null, zhuan) hides each element of zhuan and leaves everything else alone.
    /// </summary>
    public void isgameobj(bool start, GameObject obj = null, GameObject[] Gobj = null)
    {


        if (start)
        {
            if (obj != null)
            {
                obj.gameObject.SetActive(true);
            }
            if (Gobj != null)
            {
                for (int i = 0; i < Gobj.Length; i++)
                {
                    Gobj[i].gameObject.SetActive(true);
                }
            }

        }
        else
        {
            if (obj != null)
            {
                obj.gameObject.SetActive(false);
            }
            if (Gobj != null)
            {
                for (int i = 0; i < Gobj.Length; i++)
                {
                    Gobj[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
