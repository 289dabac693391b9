/*
 * Points an on-screen arrow at this object while it is outside the camera view. Each Update tests
 * the renderer's bounds against the main camera's frustum. When the object is outside,
 * isInCameraScenes sets moveDir from the side it left by, and WorldToScreenPos shows the matching
 * arrow and rotates it toward the object while the other three are hidden. Arrows appear only
 * after _isGameover(true) has been called, and once the object is back in view they all hide and
 * moveDir returns to idle.
 */
using UnityEngine;

using UnityEngine.UI;


public class ArrowsManage : MonoBehaviour
{

    private ArrowsManage()
    {
    }

    private static ArrowsManage _instance = null;

    /// <summary>
    /// Result of the last frustum test; true while any part of the renderer's bounds lies inside
    /// the view.
    /// </summary>
    public bool arrowsstate;

    public static ArrowsManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new ArrowsManage();
        }

        return _instance;
    }
    GameObject co;
    /// <summary>
    /// Gate for showing arrows; it stays false until _isGameover(true) is called.
    /// </summary>
    bool isGameover = false;
    public Image UPjianto;
    public Image downjianto;
    public Image leftjianto;
    public Image rightjianto;

    public ObjMove moveDir = ObjMove.idle;//方向
    void Awake()
    {
        _instance = this;
        // These assignments replace any images set in the Inspector with the ones held by the
        // openqiuqiuUIManage instance.
        UPjianto = openqiuqiuUIManage.GetInstance().UPjianto;
        downjianto = openqiuqiuUIManage.GetInstance().downjianto;
        leftjianto = openqiuqiuUIManage.GetInstance().leftjianto;
        rightjianto = openqiuqiuUIManage.GetInstance().rightjianto;

    }


    void Start()
    {
    }

    public bool _isGameover(bool IsGameovers)
    {
        if (IsGameovers)
        {
            isGameover = true;
        }
        else
        {
            isGameover = false;
        }
        // Returns the flag just stored, which always equals the argument.
        return isGameover;
    }
    void Update()
    {

        //检测mode是否出镜
        arrowsstate = IsVisibleFrom(gameObject.GetComponent<Renderer>(), Camera.main);

        // While the object is off-screen, the direction is refreshed first, so the branches below
        // use this frame's side.
        if (!arrowsstate)
        {
            isInCameraScenes(gameObject);//检测出界侧

            
            // Each branch shows one arrow and hides the rest. When isGameover is false and the
            // direction is not idle, no branch matches and the arrows keep their last state.
            if (moveDir == ObjMove.up && isGameover && moveDir != ObjMove.down && moveDir != ObjMove.left && moveDir != ObjMove.right && moveDir != ObjMove.idle)
            {
                UPjianto.gameObject.SetActive(true);
                downjianto.gameObject.SetActive(false);
                leftjianto.gameObject.SetActive(false);
                rightjianto.gameObject.SetActive(false);
                WorldToScreenPos(UPjianto, gameObject);
            }
            else if (moveDir == ObjMove.down && isGameover && moveDir != ObjMove.up && moveDir != ObjMove.left && moveDir != ObjMove.right && moveDir != ObjMove.idle)
            {
                downjianto.gameObject.SetActive(true);
                UPjianto.gameObject.SetActive(false);
                leftjianto.gameObject.SetActive(false);
                rightjianto.gameObject.SetActive(false);
                WorldToScreenPos(downjianto, gameObject);
            }
            else if (moveDir == ObjMove.left && isGameover && moveDir != ObjMove.down && moveDir != ObjMove.up && moveDir != ObjMove.right && moveDir != ObjMove.idle)
            {
                leftjianto.gameObject.SetActive(true);
                UPjianto.gameObject.SetActive(false);
                downjianto.gameObject.SetActive(false);
                rightjianto.gameObject.SetActive(false);
                WorldToScreenPos(leftjianto, gameObject);
            }
            else if (moveDir == ObjMove.right && isGameover && moveDir != ObjMove.down && moveDir != ObjMove.up && moveDir != ObjMove.left && moveDir != ObjMove.idle)
            {
                rightjianto.gameObject.SetActive(true);
                UPjianto.gameObject.SetActive(false);
                downjianto.gameObject.SetActive(false);
                leftjianto.gameObject.SetActive(false);
                WorldToScreenPos(rightjianto, gameObject);
            }
            else if (moveDir == ObjMove.idle)
            {
                UPjianto.gameObject.SetActive(false);
                downjianto.gameObject.SetActive(false);
                leftjianto.gameObject.SetActive(false);
                rightjianto.gameObject.SetActive(false);
            }

        }
        else
        {
            UPjianto.gameObject.SetActive(false);
            downjianto.gameObject.SetActive(false);
            leftjianto.gameObject.SetActive(false);
            rightjianto.gameObject.SetActive(false);

            // Because of this reset, an object that later leaves through a corner, where
            // isInCameraScenes matches no side, keeps all arrows hidden.
            moveDir = ObjMove.idle;
        }

    }

    public void isInCameraScenes(GameObject go)
    {

        Vector3 screenPos = Camera.main.WorldToScreenPoint(go.transform.position);

        //显示出界侧方向
        if (screenPos.x >= 0 && (screenPos.x < Screen.width) && screenPos.y >= Screen.height)
        {
            moveDir = ObjMove.up;
        }
        if (screenPos.x <= 0 && screenPos.y >= 0 && (screenPos.y < Screen.height))
        {
            moveDir = ObjMove.left;
        }
        if (screenPos.x >= Screen.width && screenPos.y >= 0 && (screenPos.y < Screen.height))
        {
            moveDir = ObjMove.right;
        }
        if (screenPos.x >= 0 && (screenPos.x < Screen.width) && screenPos.y < 0)
        {
            moveDir = ObjMove.down;
        }

    }

    //检测mode是否出镜
    public bool IsVisibleFrom(Renderer renderer, Camera camera)
    {
        // The test uses the axis-aligned bounds, so a corner of the box inside the frustum counts
        // as visible even when no part of the mesh shows.
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
    }

    //箭头位置变换
    void WorldToScreenPos(Image Arrows, GameObject pos)
    {

        // LookAt runs first, but every branch below replaces the rotation with a pure Z rotation.
        Arrows.transform.LookAt(pos.transform);
        Vector2 arrowPos = Arrows.transform.position;
        Vector2 targetPos = Camera.main.WorldToScreenPoint(pos.transform.position);


        // Both differences compare the target's screen point with the arrow's own position, which
        // on the canvas is in screen pixels too, and their signs select the quadrant.
        float changTab = targetPos.y - arrowPos.y;//两点y差，求出角度
        float changTablook = targetPos.x - arrowPos.x;//两点x差，求出角度
        float angle = 0;

        // Angles are in degrees, with 0 pointing right. For example, dx 100 and dy 100 give 45 and
        // a rotation of 405, which equals 45; dx -100 and dy 100 give 540-45 = 495, or 135; dx
        // -100 and dy -100 give 585, or 225.
        if (changTablook >= 0)
        {
            if (changTablook == 0)
            {
                if (changTab > 0)
                {
                    // Adding 360 or 540 only wraps the angle: 450 equals 90 (up), and 270 is down.
                    Arrows.transform.rotation = Quaternion.Euler(0, 0, 90 + 360);
                }//上
                else if (changTab < 0)
                {
                    Arrows.transform.rotation = Quaternion.Euler(0, 0, 90 + 180);//下
                }
                else
                {
                    Arrows.transform.rotation = Quaternion.Euler(0, 0, 90 + 360);
                }
            }
            else
            {
                if (changTab > 0)//右上
                {
                    angle = Mathf.Atan2(Mathf.Abs(changTab), Mathf.Abs(changTablook)) * Mathf.Rad2Deg;
                    Arrows.transform.rotation = Quaternion.Euler(0, 0, 360 + angle);//右上
                }
                else if (changTab < 0)//右下
                {
                    angle = Mathf.Atan2(Mathf.Abs(changTab), Mathf.Abs(changTablook)) * Mathf.Rad2Deg;
                    Arrows.transform.rotation = Quaternion.Euler(0, 0, 360 - angle);//右下
                }
                else
                {
                    Arrows.transform.rotation = Quaternion.Euler(0, 0, 360);
                }
            }
        }
        else
        {
            if (changTab > 0)
            {
                angle = Mathf.Atan2(Mathf.Abs(changTab), Mathf.Abs(changTablook)) * Mathf.Rad2Deg;
                Arrows.transform.rotation = Quaternion.Euler(0, 0, 540 - angle);//左上
            }
            else if (changTab < 0)
            {
                angle = Mathf.Atan2(Mathf.Abs(changTab), Mathf.Abs(changTablook)) * Mathf.Rad2Deg;
                Arrows.transform.rotation = Quaternion.Euler(0, 0, 540 + angle);//左下
            }
            else
            {
                Arrows.transform.rotation = Quaternion.Euler(0, 0, 540);//左
            }
        }

    }
}
