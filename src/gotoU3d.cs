using UnityEngine;

public class gotoU3d : MonoBehaviour
{
    public gotoU3d()
    {

    }


    void Awake()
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

    public void cameraStart(string data)
    {
        PlayerPrefs.DeleteKey("BwDqgScore");
        SceneCenter.GetInstance().init("Initialize");
        SceneCenter.GetInstance().runScene("PenguinRoot", false, false);
        Debug.Log("进入U3D");

    }
}
