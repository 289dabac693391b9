/*
 * Handles calls made on one character model. Awake registers it as the instance, openhezi forwards
 * box opening to QQGameModesManage, and Gameovre sends the GameOver event through EventCenter
 * after a 0.5-second coroutine delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DQzhimaManage : MonoBehaviour
{

    // 1、声明一个静态的自身对象
    private static DQzhimaManage _instance = null;

    // 2、构造函数
    private DQzhimaManage()
    {
    }

    // 3、提供方法 和 属性 都为静态的

    public static DQzhimaManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new DQzhimaManage();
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

    public void Gameovre()
    {
        StartCoroutine(Gameovre(0.5f));
    }
    /// <summary>
    /// Coroutine overload behind Gameovre(); its only caller passes 0.5.
    /// </summary>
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
}
