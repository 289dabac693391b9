/*
 * Each frame, every touch that began this frame casts a ray from the main camera through its
 * screen position. When the first collider hit within 1000 units is named "button", a
 * "getMarketing" message with a link and caption goes through SelectPlatform and is logged.
 * GetInstance returns the instance Awake stored.
 */
using UnityEngine;

public class SaoqiangCameraray : MonoBehaviour
{
    private static SaoqiangCameraray _instance = null;

    private SaoqiangCameraray() { }

    public static SaoqiangCameraray GetInstance()  //获取单例
    {
        if (_instance == null)
        {
            _instance = new SaoqiangCameraray();
        }
        return _instance;
    }
    private void Awake()  //Awake初始化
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
        phyics();
        
    }
    private void phyics()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            // Only the began phase counts, so a finger held down fires once.
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 1000)) {
                    if (hit.collider.name == "button")
                    {
                        SelectPlatform.SendMessage("getMarketing", "http://m.shop.example/m/html/activity/yingxiao/index.html?sectionId=74&formType=0,品质不打折 生活不掉价");
                        Debug.Log("按到了");
                    }
                }
            }
        }
    }
}
