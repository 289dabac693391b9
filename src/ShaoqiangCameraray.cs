/*
 * Each frame, every touch that began this frame is cast as a ray from the main camera for up to
 * 1000 units. A hit on a collider named button either sends goGoodsDetail to SelectPlatform or,
 * when its tag is beerDemoModebutton, starts full-screen play on beerbigDemoModeMedaiPlayer.
 */
using UnityEngine;


public class ShaoqiangCameraray : MonoBehaviour
{
    private ShaoqiangCameraray()
    {
    }
    private static ShaoqiangCameraray _instance = null;
    public static ShaoqiangCameraray GetInstance()
    {
        if (_instance == null)
        {
            _instance = new ShaoqiangCameraray();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
    }
    void Start()
    { }

    void Update()
    {
        phyics();
    }



    private void phyics()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position); // 射线的起点和方向， 
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit, 1000))//射线碰撞的信息
                {
                    string name = hit.collider.name;

                    // The two checks split on the tag, so each hit fires exactly one of them, and
                    // several touches that begin in the same frame each fire.
                    if (name == "button" && hit.collider.tag != "beerDemoModebutton")
                    {
                        SelectPlatform.SendMessage("goGoodsDetail", "加入购物车");
                        Debug.Log("按到了");
                    }

                    if (name == "button" && hit.collider.tag == "beerDemoModebutton")
                    {
                        beerbigDemoModeMedaiPlayer.GetInstance()._Play();
                        Debug.Log("全屏播放");
                    }
                }
            }
        }
    }
}
