/*
 * Controls the video-wall scene on the shaoqiang targets. Start and falseobjgame hide the wall,
 * the spinner, the light button and the jueshe group. shipinqiangtrue shows the wall with a mural
 * texture chosen by GameManage.TrackableName, and playmedai starts the video through
 * shaoqiangMedaiPlayer. The qiangdong animated frame and the lizil particles are shown briefly,
 * then hidden by coroutines or Invoke. The m_bFinish flag on shaoqiangMedaiPlayer, true while a
 * clip plays, decides whether showing the wall stops the previous playback.
 */
using System.Collections.Generic;
using UnityEngine;

using System.Collections;

public class shaoqiangManage : MonoBehaviour
{
    public GameObject ship;

    public GameObject shipinqiang;

    public GameObject zhuan;

    public GameObject[] zhuanzu;

    public GameObject guangxianbutton;

    public GameObject leihenone;

    public GameObject leihentwo;

    public GameObject[] jueshe;

    public GameObject lizil;

    public MeshRenderer dianshiqiang;
    public GameObject qiangdong;

    private shaoqiangManage()
    {
    }

    private static shaoqiangManage _instance = null;

    public static shaoqiangManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new shaoqiangManage();
        }

        return _instance;
    }
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        isgameobj(false, shipinqiang);
        isgameobj(false, zhuan);
        isgameobj(false, guangxianbutton);
        isgameobj(false, null, jueshe);
    }
    void Update() { }


    //退出识别时回调
    public void falseobjgame()
    {
        // Mirrors Start, so a re-found target begins from the same hidden state.
        isgameobj(false, shipinqiang);

        isgameobj(false, zhuan);
        isgameobj(false, guangxianbutton);
        isgameobj(false, null, jueshe);
    }

    //带有动画帧的UI检测
    public void qiangbiisobj(bool state)
    {
        if (state)
        {
            qiangdong.gameObject.SetActive(true);
        }
        else
        {
            qiangdong.gameObject.SetActive(false);
        }
    }

    //销毁动画帧UI
    IEnumerator Destoryqiangbiisobj()
    {
        // The frame shown by shipinqiangtrue stays visible for 1.5 s before this hides it.
        yield return new WaitForSeconds(1.5f);
        qiangbiisobj(false);
    }

    public void shipinqiangtrue()
    {
        isgameobj(true, shipinqiang);

        // Each known target name loads its own texture from Resources/Mark onto the child at
        // dianshiqiang/bihua. That path must exist under shipinqiang, or Find returns null and the
        // call throws. An unknown name leaves the current texture in place.
        if (GameManage.GetInstance().TrackableName == "suyuanHai")
        {
            GameObject bihua = shipinqiang.transform.Find("dianshiqiang/bihua").gameObject;

            bihua.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Mark/bihuaHai");

        }
        if (GameManage.GetInstance().TrackableName == "saoqiang")
        {
            GameObject bihua = shipinqiang.transform.Find("dianshiqiang/bihua").gameObject;

            bihua.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Mark/bihua");
        }
        if (GameManage.GetInstance().TrackableName == "suyuancoyote")
        {
            GameObject bihua = shipinqiang.transform.Find("dianshiqiang/bihua").gameObject;

            bihua.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Mark/bihuacoyote");

        }
        if (GameManage.GetInstance().TrackableName == "biaoping")
        {
            GameObject bihua = shipinqiang.transform.Find("dianshiqiang/bihua").gameObject;

            bihua.GetComponent<Renderer>().material.mainTexture = (Texture)Resources.Load("Mark/biaoping");
        }


        // m_bFinish is true from _Play until the clip's end event. Re-showing the wall during
        // playback therefore turns off autoplay and stops the clip, which also empties its file
        // name.
        if (shaoqiangMedaiPlayer.GetInstance().m_bFinish)
        {
            ship.GetComponent<MediaPlayerCtrl>().m_bAutoPlay = false;
            shaoqiangMedaiPlayer.GetInstance()._Stop();
        }
        qiangdong.gameObject.SetActive(true);
        StartCoroutine(Destoryqiangbiisobj());
    }

    public void playmedai()
    {
        // The mid-grey tint goes onto this renderer's own material copy before the particles play
        // for 0.7 s.
        ship.GetComponent<Renderer>().material.SetColor("_Color", new Color(0.5215686f,0.5215686f,0.5215686f));
        lizil.gameObject.SetActive(true);
        StartCoroutine(WaitAndPrint(0.7f));
        // Only biaoping unloads the current clip first; both paths then wait 0.1 s, load the file
        // path and play.
        if (GameManage.GetInstance().TrackableName == "biaoping")
        {
            shaoqiangMedaiPlayer.GetInstance()._UnLoad();
            Invoke("biaopingPlayer", 0.1f);
        }
        else
        {
            Invoke("biaopingPlayer", 0.1f);
        }
    }
    public void biaopingPlayer()
    {
        shaoqiangMedaiPlayer.GetInstance()._Load();
        shaoqiangMedaiPlayer.GetInstance()._Play();
    }

    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        lizil.gameObject.SetActive(false);

        // Autoplay is switched back on only after the 0.7 s particle delay, reversing the
        // switch-off in shipinqiangtrue.
        ship.GetComponent<MediaPlayerCtrl>().m_bAutoPlay = true;
    }

    IEnumerator shipAudioSource()
    {
        yield return new WaitForSeconds(0.2f);
        ship.GetComponent<AudioSource>().playOnAwake = false;
    }

    public void guangxianbuttontrue()
    {
        isgameobj(true, guangxianbutton);
        isgameobj(false, null, zhuanzu);
    }
    /// <summary>
    /// Shows the spinner and the jueshe group and hides both leihen objects; leihenonetrue and
    /// leihentwotrue then keep at most one of the two visible.
    /// </summary>
    void guangtrue()
    {
        isgameobj(true, zhuan);
        isgameobj(true, null, jueshe);
        isgameobj(false, leihenone);
        isgameobj(false, leihentwo);
    }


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
    /// Either target may be null and is then skipped; every element of a non-null array must itself
    /// be non-null.
    /// </summary>
    public void isgameobj(bool start, GameObject obj = null, GameObject[] Gobj = null)
    {
        //初始化UI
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
