/*
 * Spawns or re-shows the title effect when its image target is found. While enabled it listens for
 * the Foundgotitle_effect event. On each event where GameManage reports ModesTrue, it either
 * clones the gallery model under title_effectTrack or reuses what is already there. Both paths
 * start the Start animation, play the AudioSource and call pianopen(true) on title_effectManage.
 */
using UnityEngine;
using UnityEngine.UI;
public class title_effectModeManage : MonoBehaviour
{
    public Transform title_effectTrack;

    private title_effectModeManage()
    {
    }

    private static title_effectModeManage _instance = null;

    public static title_effectModeManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new title_effectModeManage();
        }

        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    void OnEnable()
    {
        EventCenter.AddEventListener(EEvent.Foundgotitle_effect, title_effectState);
    }

    void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.Foundgotitle_effect, title_effectState);
    }
    void Start()
    {
    }

    void Update()
    {
    }

    public void title_effectState(Events e)
    {

        // An empty track marks the first detection: the clone is created once, and later events
        // only reactivate the existing title effect.
        if (title_effectTrack.transform.childCount == 0)
        {

            if (GameManage.GetInstance().ModesTrue)
            {
                GameObject tempGo = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
                tempGo.SetActive(true);
                // The parent is set after cloning, so the position and rotation assigned next are
                // relative to the track.
                tempGo.transform.parent = title_effectTrack.transform;
                tempGo.transform.localPosition = new Vector3(0, 0, 0);
                tempGo.transform.localEulerAngles = new Vector3(-90, -180, 0);

                AnimatorManage.GetInstance().stateAnimator(title_effectManage.GetInstance().gameObject, "Start");
                title_effectManage.GetInstance().logo.transform.localPosition = new Vector3(0, 0.26f, 0);


                title_effectManage.GetInstance().gameObject.GetComponent<AudioSource>().Play();

                title_effectManage.GetInstance().pianopen(true);

            }
        }
        else
        {

            if (GameManage.GetInstance().ModesTrue)
            {
                title_effectManage.GetInstance().gameObject.SetActive(true);
                AnimatorManage.GetInstance().stateAnimator(title_effectManage.GetInstance().gameObject, "Start");
                title_effectManage.GetInstance().gameObject.GetComponent<AudioSource>().Play();

                title_effectManage.GetInstance().pianopen(true);
                
            }
        }
    }
}
