/*
 * Runs a box that ends itself after a qualifying contact or a 1.5-second timeout. When a collider
 * named XK_Bip001, ZM_Bip001 or HM_Bip001 enters the trigger, it requests the coupon, marks the
 * contact, destroys the box and sends BoxQQ. Any other collider shows the weicaozl hint. The
 * coroutine started in Start waits, shows that hint if there was no contact, and re-enables
 * TouchTest with its timer reset. heziisopen sets the colour state of three given parts.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏逻辑处理
/// </summary>
public class HeziManage : MonoBehaviour
{
    public GameObject QQ;
    private bool iscollider;
    private HeziManage() { }
    private static HeziManage _instance = null;
    public static HeziManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new HeziManage();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
        // This needs ModelObj's gallery object to exist when the box is created.
        QQ = ModelObj.GetInstance().getGalleryObj().gameObject;
        Debug.Log(QQ.name);
    }

    void Start()
    {
        StartCoroutine(DestorySelf());
    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.name == "XK_Bip001")
        {
            // getyouhui goes out first, so Gameout sends the coupon request before BoxQQ listeners
            // run.
            EventCenter.SendEvent(EEvent.getyouhui);
            iscollider = true;
            Destroy(this.gameObject);
            Debug.Log("开始接触");
            EventCenter.SendEvent(EEvent.BoxQQ);

        }
        else if (collider.name == "ZM_Bip001")
        {
            EventCenter.SendEvent(EEvent.getyouhui);
            iscollider = true;
            Destroy(this.gameObject);
            Debug.Log("开始接触");
            EventCenter.SendEvent(EEvent.BoxQQ);
        }
        else if (collider.name == "HM_Bip001")
        {
            EventCenter.SendEvent(EEvent.getyouhui);
            iscollider = true;
            Destroy(this.gameObject);
            Debug.Log("开始接触");
            EventCenter.SendEvent(EEvent.BoxQQ);
        }
        else
        {
            // Any other collider shows the hint immediately, and the hint is shown again at the
            // timeout.
            iscollider = false;
            openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(true);
        }
    }

    IEnumerator DestorySelf()
    {
        // Destroying this GameObject stops this coroutine, so code past this wait runs only when
        // no matching contact happened within 1.5 seconds.
        yield return new WaitForSeconds(1.5f);
        if (!iscollider)
        {
         openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(true);
        }

        // Handing control back to TouchTest with timer 0 starts its count again from zero.
        TouchTest.GetInstance().isGame = true;
        TouchTest.GetInstance().timer = 0f;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 盒子是否抓起来
    /// </summary>
    public void heziisopen(bool isopen, GameObject hezia, GameObject hezib, GameObject hezic)
    {
        if (isopen)
        {
            // Each part gets colorone with the same value as isopen; a part without a trans
            // component throws NullReferenceException.
            hezia.GetComponent<trans>().colorone(true);
            hezib.GetComponent<trans>().colorone(true);
            hezic.GetComponent<trans>().colorone(true);
        }
        else
        {
            hezia.GetComponent<trans>().colorone(false);
            hezib.GetComponent<trans>().colorone(false);
            hezic.GetComponent<trans>().colorone(false);
        }
    }

}
