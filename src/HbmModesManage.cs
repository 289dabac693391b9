/*
 * Holds the scene objects for one model and toggles them. Start takes the Animator from this
 * GameObject, gathers the objects tagged "gowcheqqm" and hides them. The public methods switch
 * moive_a, hezi and that tagged group. cameraray and SetGameobj reach it through GetInstance and
 * read animator, hezi and guang directly, so Start must have run before they do.
 */
using UnityEngine;

public class HbmModesManage : MonoBehaviour
{


    public GameObject moive_a;
    public GameObject hezi;
    public GameObject[] gowcheqq;
    public GameObject guang;
    public Animator animator;
    /// <summary>
    /// 单例模式
    /// </summary>
    private HbmModesManage() { }
    private static HbmModesManage _instance = null;
    public static HbmModesManage GetInstance()
    {

        if (_instance == null)
        {
            _instance = new HbmModesManage();

        }
        return _instance;
    }



    void Awake()
    {
        _instance = this;

    }  

    // Use this for initialization
	void  Start ()
    {
        animator = GetComponent<Animator>();
        // FindGameObjectsWithTag returns only active objects, so tagged objects that are inactive
        // at this moment are left out of the array for good.
        gowcheqq = GameObject.FindGameObjectsWithTag("gowcheqqm");
        gowcheqqstate(false);
    }
	
	void  Update ()
    {
	
	}
    public void HbmodesFalse()
    {
        
        moive_a.SetActive(false);
        hezi.SetActive(false);
    }
    /// <summary>
    /// Shows moive_a and keeps hezi hidden; HbmodesFalse hides both.
    /// </summary>
    public void Hbmodestrue()
    {
        moive_a.SetActive(true);
        hezi.SetActive(false);
    }
    public void gowcheqqstate(bool state)// 聊天状态
    {
        if (state == true)
        {
            for (int i = 0; i < gowcheqq.Length; i++)
            {
                gowcheqq[i].gameObject.SetActive(true);
            }

        }
        else if (state == false)
        {
            for (int i = 0; i < gowcheqq.Length; i++)
            {
                gowcheqq[i].gameObject.SetActive(false);
            }
        }
    }

}
