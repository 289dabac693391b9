/*
 * Handles calls made on one character model. It finds its HM_leg child in Awake and can hide it,
 * forwards box opening to QQGameModesManage, and sends the GameOver event after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DQhuamiManage : MonoBehaviour
{

    // 1、声明一个静态的自身对象
    private static DQhuamiManage _instance = null;

    private GameObject HM_leg;

    // 2、构造函数
    private DQhuamiManage()
    {
    }

    // 3、提供方法 和 属性 都为静态的

    public static DQhuamiManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new DQhuamiManage();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
        // Find returns null when no direct child is named HM_leg, and this line then throws.
        HM_leg = this.transform.Find("HM_leg").gameObject;
    }

    void Start()
    {

    }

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

    public void offHM_leg()
    {
        HM_leg.gameObject.SetActive(false);
    }
}
