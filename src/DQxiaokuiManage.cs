/*
 * Handles calls made on one character model. It forwards box opening to QQGameModesManage, sends
 * GameOver through EventCenter half a second after Gameovre, and can hide the hat object it finds
 * through its bone chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DQxiaokuiManage : MonoBehaviour
{




    // 1、声明一个静态的自身对象
    private static DQxiaokuiManage _instance = null;

    public GameObject cap;

    // 2、构造函数
    private DQxiaokuiManage()
    {
    }

    // 3、提供方法 和 属性 都为静态的

    public static DQxiaokuiManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new DQxiaokuiManage();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
        // The lookup follows the whole bone path, so renaming or reparenting any bone on it makes
        // Find return null, and this line then throws.
        cap = this.transform.Find("XK_Bip001/XK_Bip001 Pelvis/XK_Bip001 Spine/XK_Bip001 Neck/XK_Bip001 Head/haidaomaozhi").gameObject;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void Gameovre()
    {
        StartCoroutine(Gameovre(0.5f));
    }
    IEnumerator Gameovre(float time)
    {
        yield return new WaitForSeconds(time);
        EventCenter.SendEvent(new Events(EEvent.GameOver));
    }
    /// <summary>
    ///拆开盒子左
    /// </summary>
    public void openhezi()
    {
        QQGameModesManage.GetInstance().openhezi();
    }

    /// <summary>
    /// Hides the hat object held in cap.
    /// </summary>
    public void offXK_body()
    {
        cap.gameObject.SetActive(false);
    }
}
