/*
 * Controls the main model's scene objects. Start takes the Animator from this GameObject, gathers
 * the active objects tagged "gowcheqq" and hides them. The public methods toggle the movie, the
 * two info planes and that tagged group. moivefales shows UIE and hides it again 0.7 s later
 * through a coroutine, then shows the movie and lizi and starts MedaiPlayer. cameraray reads
 * animator and hezi directly, so Start must have assigned them before a touch is handled.
 */
using UnityEngine;
using System.Collections;

public class ModesManage : MonoBehaviour
{
    public  Animator animator;

    public GameObject moive;

    public GameObject hezi;

    public GameObject lizi;
    public GameObject [] gowcheqq;
    public GameObject exit_plane;
    public GameObject photo_plane;

    public GameObject UIE;

    /// <summary>
    /// 单例模式
    /// </summary>
    private ModesManage() { }
    private static ModesManage _instance = null;
    public static ModesManage GetInstance()
    {

        if (_instance == null)
        {
            _instance = new ModesManage();

        }
        return _instance;
    }



    void Awake ()
    {
        _instance = this;

    }  

    // Use this for initialization
	void  Start ()
    {
        animator = GetComponent<Animator>();

        // Only objects active at this moment are found; the array is not refreshed later.
        gowcheqq = GameObject.FindGameObjectsWithTag("gowcheqq");
        gowcheqqstate(false);
    }
	
	void Update ()
    {

	}
    /// <summary>
    /// Coroutine: after waitTime seconds of scaled game time it hides UIE, undoing UIEstate or the
    /// first step of moivefales.
    /// </summary>
    IEnumerator WaitAndPrint (float waitTime)
    {
        yield return new WaitForSeconds (waitTime);
        UIE.gameObject.SetActive(false);

    }
    public void UIEstate ()
    {
        UIE.gameObject.SetActive(true);
    }
    public void moivefales ()
    {
        UIE.gameObject.SetActive(true);
        // The coroutine runs on this MonoBehaviour, so deactivating its GameObject before 0.7 s
        // have passed leaves UIE visible.
        StartCoroutine(WaitAndPrint(0.7f));
        moivestate (true);
        lizi.gameObject.SetActive(true);
        MedaiPlayer.GetInstance()._Play();

    }
    /// <summary>
    /// Shows or hides exit_plane and photo_plane together; cameraray shows them on the preview tap
    /// and hides them on exit.
    /// </summary>
    public void planestate (bool state)// 信息状态
    {
         if (state==true)
         {
             exit_plane.gameObject.SetActive(true);
             photo_plane.gameObject.SetActive(true);
            
            
         }
         else if (state==false)
         {
             exit_plane.gameObject.SetActive(false);
             photo_plane.gameObject.SetActive(false);
         }
    }
    public void moivestate (bool state)
    {
         if (state==true)
         {
             moive.gameObject.SetActive(true);
          
         }
         else if (state == false)
         {
             moive.gameObject.SetActive(false);
         }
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
