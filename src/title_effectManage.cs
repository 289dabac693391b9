/*
 * Drives the title effect for a recognized image by switching between the idle panel (pian), the
 * logo, particle bursts and a video surface (moive), and by setting the alpha flag on the fade
 * components beneath it. Awake registers the static instance and attaches titleTransEffect to
 * pian, and pianopen depends on that component. title_effectModeManage calls pianopen and moves
 * logo through GetInstance. startobj resets everything, videoPlayer starts newvideoMedaiPlayer,
 * and qiuqiutrue reveals the jueshe group. Delayed steps run through Invoke by method name, so
 * renaming falselizi, newcolor or falselogo silently stops them.
 */
using UnityEngine;
using UnityEngine.UI;

public class title_effectManage : MonoBehaviour
{
    public GameObject[] jueshe;

    public GameObject logo;

    public GameObject moive;

    public GameObject pian;

    public GameObject lizi;

    public GameObject qiuqiulizi;

    private title_effectManage()
    {
    }

    private static title_effectManage _instance = null;

    public static title_effectManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new title_effectManage();
        }

        return _instance;
    }

    void Awake()
    {
        _instance = this;
        // pianopen fetches this component with GetComponent, so it has to be added here before any
        // call to pianopen, or those calls throw.
        pian.AddComponent<titleTransEffect>();
    }

    void Start()
    {
        isgameobj(false, null, jueshe);
    }

    void Update() { }

    public void pianopen(bool isaipha)
    {
        if (isaipha)
        {
            pian.GetComponent<titleTransEffect>()._isalpha = true;//叠加

        }
        else
        {
            pian.GetComponent<titleTransEffect>()._isalpha = false;//不叠加
            // Only the non-blending path rebuilds the material through _matnew; the blending path
            // only raises the flag.
            pian.GetComponent<titleTransEffect>()._matnew();

        }



    }



    public void startobj()
    {

        logo.gameObject.SetActive(true);
        qiuqiulizi.gameObject.SetActive(false);
        // GetComponentsInChildren without includeInactive returns only components on active
        // objects, so fades under hidden children keep their previous state.
        TransEffect[] faids = gameObject.GetComponentsInChildren<TransEffect>();

        for (int i = 0; i < faids.Length; i++)
        {
            faids[i]._isalpha = false;
            faids[i]._matnew();
        }
        isgameobj(false, null, jueshe);
        moive.gameObject.SetActive(false);
        pian.gameObject.SetActive(true);



    }

    /// <summary>
    /// 视频开启调用
    /// </summary>
    /// 

    public void videoPlayer()
    {

        pian.gameObject.SetActive(false);
        lizi.gameObject.SetActive(true);
        Invoke("falselizi", 0.7f);
        newvideoMedaiPlayer.GetInstance()._Play();

        moive.transform.localScale = new Vector3(1.0f, 0.8f, 1.0f);
        newvideoMedaiPlayer.GetInstance().newvideo.SetActive(true);
        // The tint is applied 0.1 s after playback starts. The colour is a mid grey with equal
        // channels and alpha 1, and reading Renderer.material gives this renderer its own material
        // copy.
        Invoke("newcolor", 0.1f);

    }
    private void newcolor()
    {
        moive.GetComponent<Renderer>().material.SetColor("_Color", new Color(0.5215686f, 0.5215686f, 0.5215686f));
    }
    private void falselizi()
    {
        lizi.gameObject.SetActive(false);

    }


    public void qiuqiutrue()
    {

        isgameobj(true, null, jueshe);


        qiuqiulizi.gameObject.SetActive(true);
        TransEffect[] faids = gameObject.GetComponentsInChildren<TransEffect>();
        for (int i = 0; i < faids.Length; i++)
        {
            faids[i]._isalpha = true;
        }
        Invoke("falselogo", 0.8f);



    }
    private void falselogo()
    {

        // The logo is hidden only if GameManage still reports isGame when the 0.8 s delay ends.
        if (GameManage.GetInstance().isGame)
        {

            isgameobj(false, logo, null);
        }

    }



    /// <summary>
    /// Either target may be null and is then skipped, so one call can switch a single object, an
    /// array, or both to the same active state.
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
