/*
 * On Start it logs the persistent data path, initialises SceneCenter with "Initialize" and runs
 * the "ARScenes" scene.
 */
using UnityEngine;

public class LoadCreateType : MonoBehaviour
{
    public LoadCreateType()
    {
    }
    // Use this for initialization
    void Start()
    {
        cameraStart("ss");
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void cameraStart(string data)
    {
        Log.trace("本地路径地址" + Application.persistentDataPath);
        // init is called before runScene on the same SceneCenter instance.
        SceneCenter.GetInstance().init("Initialize");
        SceneCenter.GetInstance().runScene("ARScenes", false, false);
    }
}
