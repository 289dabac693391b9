using UnityEngine;

public class stopU3d : MonoBehaviour
{
    public stopU3d()
    {

    }
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

        SelectPlatform.SendMessage("splashStop", string.Empty);

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region 摄像头关闭
    public void cameraStop(string data)
    {
        SceneCenter.GetInstance().runScene("Initialize", false, false);

    }
    #endregion
}
