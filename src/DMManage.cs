/*
 * Controls the DM character's switch to video. videoPlayer hides DM and DX, starts the video on
 * DMvideoMedaiPlayer, and uses Invoke timers to show the player's DM after 0.2 s and its UIElizi
 * for only 0.7 s. isgameobj is a helper that switches one object and an array of objects on or
 * off; accessoryfalse uses it to hide every accessory.
 */
using UnityEngine;

public class DMManage : MonoBehaviour
{

    public GameObject[] accessory;
    public GameObject DX;
    public GameObject DM;

    // 1、声明一个静态的自身对象
    private static DMManage _instance = null;

    // 2、构造函数
    private DMManage()
    {

    }

    // 3、提供方法 和 属性 都为静态的

    public static DMManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new DMManage();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;

    }

    void Start()
    {

    }

    void Update()
    {

    }


    public void accessoryfalse()
    {
        isgameobj(false, null, accessory);
    }
    /// <summary>
    /// 播放视频
    /// </summary>
    public void videoPlayer()
    {
        DMvideoMedaiPlayer.GetInstance().UIElizi.transform.localPosition = new Vector3(0.03f, 1.34f, 0.03f);
        DMvideoMedaiPlayer.GetInstance().UIElizi.transform.localScale = new Vector3(3f, 2f, 8f);
        DMvideoMedaiPlayer.GetInstance().UIElizi.SetActive(true);
        // Invoke finds falselizi and trueDM by name, so renaming either method stops its timer
        // from finding it.
        Invoke("falselizi", 0.7f);

        DMvideoMedaiPlayer.GetInstance()._Play();
        DMvideoMedaiPlayer.GetInstance().DM.transform.localPosition = new Vector3(0, 1.61f, 0f);
        DMvideoMedaiPlayer.GetInstance().DM.transform.localScale = new Vector3(0.6f, 0.6f, 0.35f);
        Invoke("trueDM", 0.2f);
        DM.gameObject.SetActive(false);
        DX.gameObject.SetActive(false);
    }

    void trueDM()
    {
        DMvideoMedaiPlayer.GetInstance().DM.SetActive(true);
    }

    void falselizi()
    {
        DMvideoMedaiPlayer.GetInstance().UIElizi.SetActive(false);
    }
    /// <summary>
    /// 设置游戏失效隐藏
    /// </summary>
    /// <param name="start"></param>
    /// <param name="obj"></param>
    /// <param name="Gobj"></param>
    public void isgameobj(bool start, GameObject obj = null, GameObject[] Gobj = null)
    {
        // start sets the state for both arguments; a null obj or Gobj is skipped, but a null
        // element inside Gobj throws.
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
