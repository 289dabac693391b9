/*
 * Turns touches into actions on the model managers. Every frame Update calls phyics, which
 * raycasts from the main camera for each touch that has just begun and branches on the hit
 * collider's name and tag. isphoto gates the preview and add-to-cart buttons; photo taps, exit and
 * the two "add to cart_a" buttons work regardless. curBig and needBig record which photo last had
 * its "go" state requested, and faseanim clears the Animator bools used to swap photos. Exit runs
 * the back and WaitAndPrint coroutines in turn to restore the movie and set isphoto again.
 */
using UnityEngine;
using System.Collections;

public class cameraray : MonoBehaviour
{
    /// <summary>
    /// While true, the "photo preview" and "add to cart" names react. The preview tap sets it
    /// false, and only the end of the exit sequence sets it true again.
    /// </summary>
    public bool isphoto;
    /// <summary>
    /// Name of the photo just tapped; it is set and nulled again within the same photo branch of
    /// phyics.
    /// </summary>
    public string needBig;
    /// <summary>
    /// Name of the photo whose "go" state was last requested, or null when none is.
    /// </summary>
    public string curBig;
    /// <summary>
    /// 单例模式
    /// </summary>
    private cameraray() { }
    private static cameraray _instance = null;
    public static cameraray GetInstance()
    {

        if (_instance == null)
        {
            _instance = new cameraray();

        }
        return _instance;
    }
    // Use this for initialization
    void Awake ()
    {
        _instance = this;
    }

    void  Start ()
    {
        // Start resets all three fields, so any inspector values for them are overwritten when the
        // scene runs.
        isphoto = true;
        needBig = null;
        curBig = null;
    }
	
	void  Update()
    {

        phyics();


    }
    /// <summary>
    /// Second stage of the exit sequence, started 0.8 s after the exit tap. It clears the photo
    /// state and swap bools, hides hezi and the info planes, requests the "exit" state and
    /// schedules WaitAndPrint.
    /// </summary>
    IEnumerator back(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GetInstance().faseanim();
        GetInstance().needBig = null;
        GetInstance().curBig = null;
        ModesManage.GetInstance().hezi.gameObject.SetActive(false);
        ModesManage.GetInstance().planestate(false);
       // 退出
        AnimatorManage.GetInstance().stateAnimator(ModesManage.GetInstance().gameObject, "exit");
        // Started from inside this coroutine, so WaitAndPrint begins only after the 0.8 s wait and
        // the "exit" request above.
        StartCoroutine(WaitAndPrint(3.18f));
    }
    /// <summary>
    /// Last stage of the exit sequence: restarts the MedaiPlayer video, shows the movie and sets
    /// isphoto true. The preview button therefore works again about 3.98 s (0.8 + 3.18) after the
    /// exit tap.
    /// </summary>
    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        MedaiPlayer.GetInstance()._Play();
        ModesManage.GetInstance().moivestate(true);
        isphoto = true;
    }


    void phyics()
    {


        // Each touch that begins this frame is tested on its own, so several taps in one frame run
        // their branches in touch order.
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Ray ray;
                RaycastHit hit;
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
                // Only colliders within 1000 units along the ray count; a touch that hits nothing
                // is ignored.
                if (Physics.Raycast(ray, out hit, 1000))
                {
                    // The branches below compare the collider's GameObject name and tag, so
                    // renaming or retagging scene objects changes which branch runs.
                    string name = hit.collider.name;
                    string tag = hit.collider.tag;// 标签
                    if (isphoto == true)
                    {
                        // Switches to the info view. It resets every TransEffect under
                        // ModesManage, shows the info planes, hides hezi and the tagged chat
                        // objects, requests "addtup", and pauses and hides the movie. It then
                        // clears isphoto, so this button and "add to cart" stop responding.
                        if (name == "photo preview")//添加到购物车预览
                        {

                            TransEffect[] gs = ModesManage.GetInstance().gameObject.GetComponentsInChildren<TransEffect>();
                            for (int i2 = 0; i2 < gs.Length; i2++)
                            {
                                gs[i2]._isalpha = false;
                                gs[i2]._matnew();
                            }
                            ModesManage.GetInstance().planestate(true);
                            ModesManage.GetInstance().hezi.gameObject.SetActive(false);
                            ModesManage.GetInstance().gowcheqqstate(false);
                            AnimatorManage.GetInstance().stateAnimator(ModesManage.GetInstance().gameObject, "addtup");
                            MedaiPlayer.GetInstance()._pause();
                            ModesManage.GetInstance().moivestate(false);


                            isphoto = false;



                            Debug.Log(name);


                        }
                        if (name == "add to cart")//添加到购物车
                        {
                            // Uses layer 0 of the ModesManage animator. normalizedTime reaches 1
                            // once the current state has played through, so a tap during an
                            // unfinished animation does nothing here except the log line.
                            AnimatorStateInfo atr = ModesManage.GetInstance().animator.GetCurrentAnimatorStateInfo(0);

                            if (atr.normalizedTime >= 1)
                            {
                                
                                SelectPlatform.SendMessage("addToCart", "加入购物车");

                                // The first loop runs _matnew with _isalpha false; the second loop
                                // then sets _isalpha true without calling _matnew, so the flag
                                // ends true on every TransEffect found.
                                TransEffect[] gs = ModesManage.GetInstance().gameObject.GetComponentsInChildren<TransEffect>();
                                for (int i2 = 0; i2 < gs.Length; i2++)
                                {
                                    gs[i2]._isalpha = false;
                                    gs[i2]._matnew();
                                }
                                TransEffect[] tls = ModesManage.GetInstance().gameObject.GetComponentsInChildren<TransEffect>();
                                for (int e = 0; e < tls.Length; e++)
                                {
                                    tls[e]._isalpha = true;

                                }


                                ModesManage.GetInstance().gowcheqqstate(true);
                                ModesManage.GetInstance().hezi.gameObject.SetActive(true);
                                AnimatorManage.GetInstance().stateAnimator(ModesManage.GetInstance().gameObject, "addcart");

                            }

                            Debug.Log(name);

                        }
                        


                    }

                    // Photo taps are matched by the substring "photo_", so "photo preview" never
                    // enters this branch. They act only when the ModesManage animator's current
                    // state is past its end (normalizedTime greater than 1), which is stricter
                    // than the >= 1 used by the cart buttons.
                    if (name.Contains("photo_"))
                    {
                        AnimatorStateInfo tsr = ModesManage.GetInstance().animator.GetCurrentAnimatorStateInfo(0);
                        
                            if (tsr.normalizedTime > 1)
                            {
                                needBig = name;
                                // Example: with curBig null, tapping "photo_002" requests
                                // "photo_002go" and leaves curBig as "photo_002" and needBig as
                                // null.
                                if (curBig==null)//第一次点击
                                {
                                    AnimatorStateInfo tsr1 = ModesManage.GetInstance().animator.GetCurrentAnimatorStateInfo(0);
                                    if (tsr1.normalizedTime > 1)
                                    {
                                        AnimatorManage.GetInstance().stateAnimator(ModesManage.GetInstance().gameObject, needBig+"go");
                                    }
                                    curBig = needBig;
                                    needBig = null;


                                }
                                else
                                {
                                    // Clears all swap bools before either branch, so afterwards
                                    // only the bool set below, if any, is true.
                                    faseanim();
                                    // Example: tapping "photo_002" while curBig is "photo_002"
                                    // requests "photo_002back" and sets curBig to null.
                                    if (curBig == needBig)//同一个点击
                                    {
                                        AnimatorStateInfo tsr1 = ModesManage.GetInstance().animator.GetCurrentAnimatorStateInfo(0);
                                        if (tsr1.normalizedTime > 1)
                                        {
                                            AnimatorManage.GetInstance().stateAnimator(ModesManage.GetInstance().gameObject, curBig + "back");
                                        }
                                        curBig = null;
                                        needBig = null;
                                    }
                                    else//不同的点击
                                    {
                                        Debug.Log("suoxiao" + curBig);
                                        Debug.Log("fangda" + needBig);
                                         AnimatorStateInfo tsr1 = ModesManage.GetInstance().animator.GetCurrentAnimatorStateInfo(0);
                                         if (tsr1.normalizedTime > 1)
                                         {
                                             // Example: with curBig "photo_002", a tap on
                                             // "photo_005" sets the bool "photo_002_photo_005",
                                             // requests "photo_002back", then makes curBig
                                             // "photo_005". faseanim clears that bool on the next
                                             // tap that reaches the else branch or on exit.
                                             ModesManage.GetInstance().animator.SetBool(curBig + "_" + needBig, true);
                                             AnimatorManage.GetInstance().stateAnimator(ModesManage.GetInstance().gameObject, curBig + "back");
                                         }
                                        curBig = needBig; 
                                        needBig = null;
                                    }
                                }
                            }




                        }
                       



                    
                   



                        // With curBig null, the requested state name is just "back". The rest of
                        // the exit runs in the back coroutine 0.8 s later.
                        if (name == "exit"|| name == "exit_plane")
                        {
                            AnimatorManage.GetInstance().stateAnimator(ModesManage.GetInstance().gameObject, curBig + "back");
                            StartCoroutine(back(0.8f));
                            Debug.Log(name);
                        }
                        // The tag separates the two "add to cart_a" buttons: without
                        // "addtocart_am" the tap drives HbModesManage, with it HbmModesManage.
                        if (name == "add to cart_a" && tag != "addtocart_am")
                        {
                            AnimatorStateInfo atr = HbModesManage.GetInstance().animator.GetCurrentAnimatorStateInfo(0);

                            // Only the animation request, hezi and guang wait for the finished
                            // state; the tagged objects are shown and addToCart is sent on every
                            // tap.
                            if (atr.normalizedTime >= 1)
                            {
                                AnimatorManage.GetInstance().stateAnimator(HbModesManage.GetInstance().gameObject, "addtocart");
                                HbModesManage.GetInstance().hezi.gameObject.SetActive(true);
                                HbModesManage.GetInstance().guang.gameObject.SetActive(false);
                            }
                            HbModesManage.GetInstance().gowcheqqstate(true);
                            SelectPlatform.SendMessage("addToCart", "加入购物车");
                            
                           

                        }
                        if (tag == "addtocart_am" && name == "add to cart_a")
                        {
                            AnimatorStateInfo atr = HbmModesManage.GetInstance().animator.GetCurrentAnimatorStateInfo(0);

                            // Here only the animation request and hezi wait for the finished
                            // state; guang is hidden, the tagged objects are shown and addToCart
                            // is sent on every tap.
                            if (atr.normalizedTime >= 1)
                            {
                                AnimatorManage.GetInstance().stateAnimator(HbmModesManage.GetInstance().gameObject, "addtocart");
                                HbmModesManage.GetInstance().hezi.gameObject.SetActive(true);
                            }
                            HbmModesManage.GetInstance().gowcheqqstate(true);
                            HbmModesManage.GetInstance().guang.gameObject.SetActive(false);
                            SelectPlatform.SendMessage("addToCart", "加入购物车");

                        }




                    }
                }
            }
        }


    /// <summary>
    /// Sets false each swap bool named "photo_00X_photo_00Y" for X and Y from 1 to 8, 64 bools in
    /// all, matching the names phyics builds from curBig and needBig. Photos outside that range get
    /// no reset here. Nothing happens while ModesManage's animator is null.
    /// </summary>
    public void faseanim()
    {
        if (ModesManage.GetInstance().animator != null) {
            ModesManage.GetInstance().animator.SetBool("photo_001_photo_001", false);
            ModesManage.GetInstance().animator.SetBool("photo_001_photo_002", false);
            ModesManage.GetInstance().animator.SetBool("photo_001_photo_003", false);
            ModesManage.GetInstance().animator.SetBool("photo_001_photo_004", false);
            ModesManage.GetInstance().animator.SetBool("photo_001_photo_005", false);
            ModesManage.GetInstance().animator.SetBool("photo_001_photo_006", false);
            ModesManage.GetInstance().animator.SetBool("photo_001_photo_007", false);
            ModesManage.GetInstance().animator.SetBool("photo_001_photo_008", false);

            ModesManage.GetInstance().animator.SetBool("photo_002_photo_001", false);
            ModesManage.GetInstance().animator.SetBool("photo_002_photo_002", false);
            ModesManage.GetInstance().animator.SetBool("photo_002_photo_003", false);
            ModesManage.GetInstance().animator.SetBool("photo_002_photo_004", false);
            ModesManage.GetInstance().animator.SetBool("photo_002_photo_005", false);
            ModesManage.GetInstance().animator.SetBool("photo_002_photo_006", false);
            ModesManage.GetInstance().animator.SetBool("photo_002_photo_007", false);
            ModesManage.GetInstance().animator.SetBool("photo_002_photo_008", false);

            ModesManage.GetInstance().animator.SetBool("photo_003_photo_001", false);
            ModesManage.GetInstance().animator.SetBool("photo_003_photo_002", false);
            ModesManage.GetInstance().animator.SetBool("photo_003_photo_003", false);
            ModesManage.GetInstance().animator.SetBool("photo_003_photo_004", false);
            ModesManage.GetInstance().animator.SetBool("photo_003_photo_005", false);
            ModesManage.GetInstance().animator.SetBool("photo_003_photo_006", false);
            ModesManage.GetInstance().animator.SetBool("photo_003_photo_007", false);
            ModesManage.GetInstance().animator.SetBool("photo_003_photo_008", false);

            ModesManage.GetInstance().animator.SetBool("photo_004_photo_001", false);
            ModesManage.GetInstance().animator.SetBool("photo_004_photo_002", false);
            ModesManage.GetInstance().animator.SetBool("photo_004_photo_003", false);
            ModesManage.GetInstance().animator.SetBool("photo_004_photo_004", false);
            ModesManage.GetInstance().animator.SetBool("photo_004_photo_005", false);
            ModesManage.GetInstance().animator.SetBool("photo_004_photo_006", false);
            ModesManage.GetInstance().animator.SetBool("photo_004_photo_007", false);
            ModesManage.GetInstance().animator.SetBool("photo_004_photo_008", false);

            ModesManage.GetInstance().animator.SetBool("photo_005_photo_001", false);
            ModesManage.GetInstance().animator.SetBool("photo_005_photo_002", false);
            ModesManage.GetInstance().animator.SetBool("photo_005_photo_003", false);
            ModesManage.GetInstance().animator.SetBool("photo_005_photo_004", false);
            ModesManage.GetInstance().animator.SetBool("photo_005_photo_005", false);
            ModesManage.GetInstance().animator.SetBool("photo_005_photo_006", false);
            ModesManage.GetInstance().animator.SetBool("photo_005_photo_007", false);
            ModesManage.GetInstance().animator.SetBool("photo_005_photo_008", false);

            ModesManage.GetInstance().animator.SetBool("photo_006_photo_001", false);
            ModesManage.GetInstance().animator.SetBool("photo_006_photo_002", false);
            ModesManage.GetInstance().animator.SetBool("photo_006_photo_003", false);
            ModesManage.GetInstance().animator.SetBool("photo_006_photo_004", false);
            ModesManage.GetInstance().animator.SetBool("photo_006_photo_005", false);
            ModesManage.GetInstance().animator.SetBool("photo_006_photo_006", false);
            ModesManage.GetInstance().animator.SetBool("photo_006_photo_007", false);
            ModesManage.GetInstance().animator.SetBool("photo_006_photo_008", false);

            ModesManage.GetInstance().animator.SetBool("photo_007_photo_001", false);
            ModesManage.GetInstance().animator.SetBool("photo_007_photo_002", false);
            ModesManage.GetInstance().animator.SetBool("photo_007_photo_003", false);
            ModesManage.GetInstance().animator.SetBool("photo_007_photo_004", false);
            ModesManage.GetInstance().animator.SetBool("photo_007_photo_005", false);
            ModesManage.GetInstance().animator.SetBool("photo_007_photo_006", false);
            ModesManage.GetInstance().animator.SetBool("photo_007_photo_007", false);
            ModesManage.GetInstance().animator.SetBool("photo_007_photo_008", false);

            ModesManage.GetInstance().animator.SetBool("photo_008_photo_001", false);
            ModesManage.GetInstance().animator.SetBool("photo_008_photo_002", false);
            ModesManage.GetInstance().animator.SetBool("photo_008_photo_003", false);
            ModesManage.GetInstance().animator.SetBool("photo_008_photo_004", false);
            ModesManage.GetInstance().animator.SetBool("photo_008_photo_005", false);
            ModesManage.GetInstance().animator.SetBool("photo_008_photo_006", false);
            ModesManage.GetInstance().animator.SetBool("photo_008_photo_007", false);
            ModesManage.GetInstance().animator.SetBool("photo_008_photo_008", false);
        }
    }
}
