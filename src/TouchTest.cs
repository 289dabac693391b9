/*
 * Turns a swipe of the first touch into a ball throw toward one of three target transforms. Update
 * records the direction of each move larger than minDis and adds frame time to timer. When the
 * touch ends with an up, left or right direction and timer is at least 0.1, it calls ThrowBall.
 * ThrowBall acts only while isGame is true and then clears it, so each arming gives one throw. The
 * t key arms it and g throws up.
 */
using UnityEngine;

public class TouchTest : MonoBehaviour
{
    private TouchTest() { }
    private static TouchTest _instance = null;
    /// <summary>
    /// Returns the instance set in Awake, or builds and keeps one through the private constructor
    /// if none is set yet.
    /// </summary>
    public static TouchTest GetInstance()
    {
        if (_instance == null)
        {
            _instance = new TouchTest();
        }
        return _instance;
    }
    private TouchMoveDir moveDir;//初始化枚举

    /// <summary>
    /// Compared with the squared move length, so with 1 a move must be longer than one pixel in a
    /// frame to count.
    /// </summary>
    private float minDis = 1;//最小距离
    /// <summary>
    /// Grows by the frame time of each counted move frame; nothing in this class resets it.
    /// </summary>
    public float timer = 0;//计时器
    public GameObject ARcam;//AR相机
    public GameObject boxprbofs;//预制小球
    public Transform left;//向左的罗盘
    public Transform right;//向右的罗盘
    public Transform up;//向上的罗盘
    /// <summary>
    /// Start, midpoint and end of the last throw, shared with OnDrawGizmos.
    /// </summary>
    private Vector3[] paths = new Vector3[3];//路径三维坐标数组
    public bool isGame;//给开始游戏和暂停游戏的依靠判断属性值
  
    // Use this for initialization
    void Awake ()
    {
        _instance = this;
    }
    void Start ()
    {
        Input.multiTouchEnabled = true;
        Input.simulateMouseWithTouches = true;//把触屏看成鼠标按下事件
	}
	
	// Update is called once per frame
	void Update ()
    {
       //开启投球
       if(Input.GetKey("t"))
        {
            isGame = true;
        }
       if (Input.GetKey("g"))
        {
            ThrowBall(up);
        }
       if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)//如果滑动
            {
                if (Input.GetTouch(0).deltaPosition.sqrMagnitude > minDis)
                {
                    Vector2 temp = Input.GetTouch(0).deltaPosition;//记录滑动距离
                    timer += Time.deltaTime;//计时器+=时间
                    // On equal x and y magnitudes neither test passes and moveDir keeps its
                    // earlier value. Example: delta (3, -5) gives down, which triggers no throw.
                    if (Mathf.Abs(temp.x) > Mathf.Abs(temp.y))//判断左右滑动
                    {
                        moveDir = (temp.x > 0) ? TouchMoveDir.right : TouchMoveDir.left;
                    
                    }


                    if (Mathf.Abs(temp.y) > Mathf.Abs(temp.x))//判断上下滑动
                    {
                        moveDir = (temp.y > 0) ? TouchMoveDir.up : TouchMoveDir.down;

                    }

                }
            }
        }
        if (Input.touchCount > 0)//判断点击
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended && moveDir == TouchMoveDir.up && timer >= 0.1f)
            {
               
                ThrowBall(up);
            }
        }
        if (Input.touchCount > 0)//判断点击
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended && moveDir == TouchMoveDir.left && timer >= 0.1f)
            {
                
                ThrowBall(left);
            }
        }
        if (Input.touchCount > 0)//判断点击
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended && moveDir == TouchMoveDir.right && timer >= 0.1f)
            {
                
                ThrowBall(right);
            }
        }
    }
    private void OnDrawGizmos()
    {
        iTween.DrawPath(paths, Color.red);//在scence视图里面画三维线段
    }
    //创造小球方法
    public void ThrowBall(Transform pos)
    {
        if (isGame)
        {
            openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(false);
            GameObject obj = GameObject.Instantiate(boxprbofs);
            AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[4], Vector3.zero, 1); ;


            Debug.Log(pos.name);
            obj.transform.parent = ARcam.transform;
            obj.transform.position = ARcam.transform.position;
            obj.transform.rotation = ARcam.transform.rotation;

            paths[0] = obj.transform.position;
            // Example: ball at (0, 0, 0) and target at (2, 1, 4) give end (2, 1.5, 4) and midpoint
            // (1, 0.75, 2).
            paths[2] = new Vector3(pos.transform.position.x, pos.transform.position.y + 0.5f, pos.transform.position.z);
            paths[1] = new Vector3((paths[0].x + paths[2].x) / 2, (paths[0].y + paths[2].y) / 2, (paths[0].z + paths[2].z) / 2);
            iTween.MoveTo(obj, iTween.Hash("path", paths,
                                         "movetopath", true,
                                         "time", 1.5f,
                                         "easetype", iTween.EaseType.easeInSine)
                                         );
            // Clearing the flag blocks further throws until t or other code sets isGame again.
            isGame = false;
        }
      
    }


}
