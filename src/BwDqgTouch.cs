/*
 * Turns finger drags over objects on layer 9 into kills that raise a two-digit coin display. Each
 * frame, every moving touch is raycast from the main camera. A hit on a collider named "fxdr",
 * "sjxdr" or "qxdr" disables that collider, raises the coin count held in the score manager's text
 * and updates the digit sprites. It then plays a sound, destroys the hit object's parent and
 * spawns an energy particle at the hit position shortly after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BwDqgTouch : MonoBehaviour
{
    private Camera mainCamera;
    private GameObject ObjAi;
    /// <summary>
    /// Only bit 9 is set, so the raycast ignores every layer except layer 9.
    /// </summary>
    LayerMask mask = 1 << 9;
    public Vector3 lziiweiz;
    /// <summary>
    /// Static, so the latest coin count is shared by every instance.
    /// </summary>
    public static int coinValue;
    void Awake()
    {
        mainCamera = Camera.main;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        CheckForRaycastHit();
    }


    #region 触碰检测方法
    void CheckForRaycastHit()
    {
        for (int count = 0; count < Input.touchCount; ++count)//遍历玩家手指.通过count来实现控制玩家手指个数.

        {
            // Only the Moved phase is checked, so a tap that never moves kills nothing.
            if (Input.GetTouch(count).phase == TouchPhase.Moved)//判断玩家当前手指是否处于移动状态.

            {
                //如果是移动状态  则检测通过屏幕点创建出来的射线是否碰撞到了物体.获取击中物体的信息.
                //发射一根 来自  玩家屏幕的射线, 这根射线的长度为    1000(这个是长度, 不是坐标) , 并且这个射线只能与     第9层   碰撞
                Ray ray = mainCamera.ScreenPointToRay(Input.GetTouch(count).position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 1000, mask)) //如果 射线 检测到物体了, 则this得到的true
                    rayState(ray, hit);

            }

        }
    }

    #endregion

    #region 短枪子弹射线方法
    //管理射线撞击到的物体
    private void rayState(Ray ray, RaycastHit hit)
    {
        string ErJi = hit.collider.name;
        if (ErJi == "fxdr" || ErJi == "sjxdr" || ErJi == "qxdr")
        {
            
            ObjAi = hit.collider.gameObject;
            ObjAi.GetComponent<MeshCollider>().enabled = false;
            Debug.Log("击杀怪物");
            lziiweiz = ObjAi.transform.position;

            // The current count is read back from the Text label, so int.Parse throws if that text
            // is not an integer.
            int coinAmount = int.Parse(BwDqgScoreManage.GetInstance().CoinValue.GetComponent<Text>().text);

            if(coinAmount < 999)
            {
                coinAmount++;

                // Example: 37 becomes 38, giving a units digit of 8 and a tens digit of 3. Only
                // these two digits get sprites, so textureArray needs ten entries indexed by
                // digit.
                int ben = coinAmount % 10;
                int shi = coinAmount / 10 % 10;

                BwDqgScoreManage.GetInstance().imgCoinAone.sprite = BwDqgScoreManage.GetInstance().textureArray[ben];
                BwDqgScoreManage.GetInstance().imgCoinTen.sprite = BwDqgScoreManage.GetInstance().textureArray[shi];
                BwDqgScoreManage.GetInstance().CoinValue.GetComponent<Text>().text = coinAmount.ToString();
                coinValue = coinAmount;
            }
            else
            {
                //程序金币多
            }
            
            //播放金币音效
            AudioSource.PlayClipAtPoint(BwDqgManage.GetInstance().BwDqgMp3[4], Vector3.zero);

            // The position was saved in lziiweiz before this line, so the particle can still be
            // placed after the object is gone.
            Destroy(ObjAi.transform.parent.gameObject);


            StartCoroutine(DestroyObjAi(0.05f, lziiweiz));

        }

    }
    IEnumerator DestroyObjAi(float t, Vector3 pos)
    {
        yield return new WaitForSeconds(t);
        GameObject obj = (GameObject)Resources.Load("BwDqg/Particle/energy");

        GameObject energy = Instantiate(obj);
        energy.transform.position = pos;
    }
    #endregion

}
