using UnityEngine;
/*
 * 这个类主要是获取底层toast弹框的返回值
 */
public class androidMessage : MonoBehaviour
{
    public androidMessage()
    {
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
    /// 安卓端返回toast信息
    /// </summary>
    /// <param name="str"></param>
    public void message(string str)
    {
        GameUtil.showToolTips(str);
        Debug.Log(str);
    }
}
