using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class xioaokuiManage : MonoBehaviour {
    /// <summary>
    /// 夸拳小奎身体
    /// </summary>
    public GameObject XK_body;
    /// <summary>
    /// 夸拳小奎帽子
    /// </summary>
    public GameObject cap;
    xioaokuiManage()
    {
    }
    private static xioaokuiManage _instance = null;
    public static xioaokuiManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new xioaokuiManage();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
        XK_body = transform.Find("XK_body").gameObject;
        cap = transform.Find("XK_Bip001/XK_Bip001 Pelvis/XK_Bip001 Spine/XK_Bip001 Neck/XK_Bip001 Head/cap").gameObject;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 关闭夸拳小奎身体
    /// </summary>
    public void offXK_body()
    {
        XK_body.gameObject.SetActive(false);
        cap.gameObject.SetActive(false);
    }
    /// <summary>
    /// 游戏成功胜利
    /// </summary>
    public void Gameovre()
    {
        StartCoroutine(Gameovre(0.5f));
    }
    /// <summary>
    /// 等待时间结束通知玩法中心游戏结束
    /// </summary>
    /// <param name="time">时间</param>
    /// <returns></returns>
    IEnumerator Gameovre(float time)
    {
        yield return new WaitForSeconds(time);
        EventCenter.SendEvent(new Events(EEvent.GameOver, null));
    }

    /// <summary>
    /// 打开游戏盒子
    /// </summary>
    public void openhezi()
    {
        QQGameModesManage.GetInstance().openhezi();
    }

}
