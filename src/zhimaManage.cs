using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zhimaManage : MonoBehaviour
{
    zhimaManage()
    {
    }
    private static zhimaManage _instance = null;
    public static zhimaManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new zhimaManage();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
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
