/*
 * Places the product model for the shaoqiang family of image targets. While enabled it handles the
 * Foundgoshaoqiang event and, when GameManage reports ModesTrue, clones the gallery model from
 * ModelObj under the anchor for the current TrackableName. Each target name has its own anchor and
 * scale, and every branch starts the Start animation and sound on shaoqiangManage. The choice
 * between spawning and only re-showing depends on the child count of that target's anchor.
 */
using UnityEngine;


public class shaoqiangModeManage : MonoBehaviour
{
    /// <summary>
    /// Anchor for the saoqiang target.
    /// </summary>
    public Transform shaoqingTrack;

    public Transform saoqiangHai;

    public Transform saoqiangcoyote;

    public Transform saoqiangbiaoping;

    public Transform wuchangdami;

    private shaoqiangModeManage()
    {
    }

    private static shaoqiangModeManage _instance = null;

    public static shaoqiangModeManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new shaoqiangModeManage();
        }

        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    void OnEnable()
    {
        EventCenter.AddEventListener(EEvent.Foundgoshaoqiang, shaoqiangState);
    }

    void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.Foundgoshaoqiang, shaoqiangState);
    }
    void Start()
    {
    }

    void Update()
    {
    }

    public void shaoqiangState(Events e)
    {
        // Each branch parents its clone under its own anchor, so the anchor of the current target
        // tells whether its model is already there.
        Transform track = GameManage.GetInstance().TrackableName == "suyuanHai" ? saoqiangHai : GameManage.GetInstance().TrackableName == "suyuancoyote" ? saoqiangcoyote : GameManage.GetInstance().TrackableName == "biaoping" ? saoqiangbiaoping : GameManage.GetInstance().TrackableName == "wuchangdami" ? wuchangdami : shaoqingTrack;
        if (track.transform.childCount == 0)
        {
            if (GameManage.GetInstance().ModesTrue)
            {
                if (GameManage.GetInstance().TrackableName == "saoqiang")
                {
                    GameObject tempGo = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);

                    // Scale is set before parenting. Assigning transform.parent keeps the world
                    // scale, so the local scale becomes 0.06 divided by the anchor's world scale,
                    // for example 0.03 under an anchor scaled 2.
                    tempGo.transform.localScale = new Vector3(0.06f,0.06f,0.06f);
                    tempGo.SetActive(true);
                    tempGo.transform.parent = shaoqingTrack.transform;
                    // Position and rotation are set after parenting, so they are local: the clone
                    // sits at the anchor's origin, turned -90 on X and -180 on Y.
                    tempGo.transform.localPosition = new Vector3(0, 0, 0);
                    tempGo.transform.localEulerAngles = new Vector3(-90, -180, 0);

                    // The animation and sound belong to the shaoqiangManage object rather than the
                    // clone, so every branch drives the same scene.
                    AnimatorManage.GetInstance().stateAnimator(shaoqiangManage.GetInstance().gameObject, "Start");
                    shaoqiangManage.GetInstance().gameObject.GetComponent<AudioSource>().Play();
                }
                if (GameManage.GetInstance().TrackableName == "suyuanHai")
                {
                    GameObject tempGo = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);

                    tempGo.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
                    tempGo.SetActive(true);
                    tempGo.transform.parent = saoqiangHai.transform;
                    tempGo.transform.localPosition = new Vector3(0, 0, 0);
                    tempGo.transform.localEulerAngles = new Vector3(-90, -180, 0);

                    AnimatorManage.GetInstance().stateAnimator(shaoqiangManage.GetInstance().gameObject, "Start");
                    shaoqiangManage.GetInstance().gameObject.GetComponent<AudioSource>().Play();
                }
                if (GameManage.GetInstance().TrackableName == "suyuancoyote")
                {
                    GameObject tempGo = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);

                    tempGo.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
                    tempGo.SetActive(true);
                    tempGo.transform.parent = saoqiangcoyote.transform;
                    tempGo.transform.localPosition = new Vector3(0, 0, 0);
                    tempGo.transform.localEulerAngles = new Vector3(-90, -180, 0);

                    AnimatorManage.GetInstance().stateAnimator(shaoqiangManage.GetInstance().gameObject, "Start");
                    shaoqiangManage.GetInstance().gameObject.GetComponent<AudioSource>().Play();
                }
                // The name checks are separate ifs, but TrackableName matches at most one of them,
                // so each event makes at most one clone.
                if (GameManage.GetInstance().TrackableName == "biaoping")
                {
                    GameObject tempGo = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);

                    tempGo.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
                    tempGo.SetActive(true);
                    tempGo.transform.parent = saoqiangbiaoping.transform;
                    tempGo.transform.localPosition = new Vector3(0, 0, 0);
                    tempGo.transform.localEulerAngles = new Vector3(-90, -180, 0);

                    AnimatorManage.GetInstance().stateAnimator(shaoqiangManage.GetInstance().gameObject, "Start");
                    shaoqiangManage.GetInstance().gameObject.GetComponent<AudioSource>().Play();
                }
                if (GameManage.GetInstance().TrackableName == "wuchangdami")
                {
                    GameObject tempGo = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);

                    // This target uses the smaller scale of 0.042, and by the same parenting rule
                    // its world scale stays 0.042.
                    tempGo.transform.localScale = new Vector3(0.042f, 0.042f, 0.042f);
                    tempGo.SetActive(true);
                    tempGo.transform.parent = wuchangdami.transform;
                    tempGo.transform.localPosition = new Vector3(0, 0, 0);
                    tempGo.transform.localEulerAngles = new Vector3(-90, -180, 0);

                    AnimatorManage.GetInstance().stateAnimator(shaoqiangManage.GetInstance().gameObject, "Start");
                    shaoqiangManage.GetInstance().gameObject.GetComponent<AudioSource>().Play();
                }
            }
        }
        else
        {

            // When the anchor already has a child, no clone is made; instead the
            // shaoqiangManage object is reactivated and its animation and sound restart.
            if (GameManage.GetInstance().ModesTrue)
            {
                shaoqiangManage.GetInstance().gameObject.SetActive(true);
                AnimatorManage.GetInstance().stateAnimator(shaoqiangManage.GetInstance().gameObject, "Start");
                shaoqiangManage.GetInstance().gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }
}
