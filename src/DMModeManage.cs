/*
 * Listens for the FoundgoDM event while enabled. On the first event with GameManage's ModesTrue
 * set, it clones the gallery model under DMTrack and starts DMManage's "Start" animation and
 * sound. Later events only replay the animation.
 */
using UnityEngine;

public class DMModeManage : MonoBehaviour
{
    // 1、声明一个静态的自身对象
    private static DMModeManage _instance = null;

    public Transform DMTrack;

    // 2、构造函数
    private DMModeManage()
    {
    }

    // 3、提供方法 和 属性 都为静态的

    public static DMModeManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new DMModeManage();
        }
        return _instance;
    }
    void Awake()
    {
        //设置实例
        _instance = this;
    }
    /// <summary>
    /// Adding the listener in OnEnable and removing it in OnDisable keeps it registered only while
    /// the component is active.
    /// </summary>
    private void OnEnable()
    {
        EventCenter.AddEventListener(EEvent.FoundgoDM, DMState);
    }
    private void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.FoundgoDM, DMState);
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DMState(Events e)
    {
        // An empty DMTrack marks the first find. The clone then becomes its child, which sends
        // every later event to the else branch.
        if (DMTrack.transform.childCount == 0)
        {
            if (GameManage.GetInstance().ModesTrue)
            {
                GameObject DMtrue = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
                DMtrue.SetActive(true);
                DMtrue.transform.parent = DMTrack.transform;
                // The local pose is set after parenting, so these values are relative to DMTrack.
                DMtrue.transform.localPosition = new Vector3(-0.01f, 0, -0.28f);
                DMtrue.transform.localEulerAngles = new Vector3(-90, -180, 0);
                DMtrue.transform.localScale = new Vector3(0.165f, 0.165f, 0.165f);
                AnimatorManage.GetInstance().stateAnimator(DMManage.GetInstance().gameObject, "Start");
                DMManage.GetInstance().gameObject.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (GameManage.GetInstance().ModesTrue)
            {
                AnimatorManage.GetInstance().stateAnimator(DMManage.GetInstance().gameObject, "Start");
            }
        }
    }
}
