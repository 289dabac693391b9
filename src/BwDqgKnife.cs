/*
 * Moves the blade so it follows finger drags, shows its trail while the finger moves, plays a
 * slash sound now and then, and hides the trail shortly after a touch ends.
 */
using UnityEngine;
using System.Collections;

public class BwDqgKnife : MonoBehaviour
{

    /// <summary>
    /// Seconds of dragging added up since the last slash sound.
    /// </summary>
    float dragTime;

    /// <summary>
    /// A reused buffer for the screen point that is turned back into a world position.
    /// </summary>
    private Vector3 m_VecMouse = new Vector3(0f, 0f, 0f);
    public AudioClip[] swordSlashSounds;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {

                // Each touch that ends hides the trail 0.3 seconds later.
                StartCoroutine(Destroytuow(0.3f));
            }
        }
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Moved)
            {


                // 把z值从世界坐标转化到屏幕坐标中
                Vector3 v3 = Camera.main.WorldToScreenPoint(transform.position);
                // The x and y values come from Input.mousePosition; the touch only decides whether
                // the blade moves this frame.
                m_VecMouse.x = Input.mousePosition.x;
                m_VecMouse.y = Input.mousePosition.y;
                // Keeping the blade's current depth from the camera means ScreenToWorldPoint
                // returns a point on the same plane, so the blade slides across the screen without
                // moving nearer or farther.
                m_VecMouse.z = v3.z;//以摄像机的位置为原点到刀具位置的距离
                transform.position = Camera.main.ScreenToWorldPoint(m_VecMouse);
                gameObject.GetComponent<TrailRenderer>().enabled = true;

                // The sound plays once more than 0.15 seconds of drag time have gathered; at 60
                // frames per second this is about every tenth frame.
                dragTime += Time.deltaTime;
                if (dragTime > 0.15)
                {
                    Vector3 playerPos = Camera.main.transform.position;
                    AudioSource.PlayClipAtPoint(swordSlashSounds[0], playerPos);

                    Debug.Log("播放声音");
                    dragTime = 0;
                }
            }




        }
    }

    IEnumerator Destroytuow(float t)
    {
        yield return new WaitForSeconds(t);
        gameObject.GetComponent<TrailRenderer>().enabled = false;



    }
}
