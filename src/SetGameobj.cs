/*
 * Answers the LoadAss event by placing and starting whichever model ModelObj reports. The gallery
 * object's name plus "Target" is matched against three anchor objects that Awake finds by name. If
 * the matching anchor has no children yet, a copy of the gallery object is instantiated under it;
 * on later events the existing copy is reused. In both cases, and only while ModelObj's ModeState
 * is true, the matching manager's "Start" animation is requested, its sound or video is started
 * and a goods id is sent to SelectPlatform.
 */
using UnityEngine;

public class SetGameobj : MonoBehaviour {

    GameObject B01Target;

    GameObject heibanTarget;

    GameObject heibanmianTarget;

    // Use this for initialization
    public SetGameobj() { }
    void Awake ()
    {
        // GameObject.Find returns only active objects, so the three anchors must be active when
        // this Awake runs or the fields stay null.
        B01Target = GameObject.Find("721_B01Target");
        heibanTarget = GameObject.Find("721heibanTarget");
        heibanmianTarget = GameObject.Find("721heibanmianTarget");
        

    }
    void  OnEnable()
    {
        // Registering here and removing in OnDisable means a disabled component receives no
        // LoadAss events.
        EventCenter.AddEventListener(EEvent.LoadAss, Setobj);
    }
    void  OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.LoadAss, Setobj);
    }
	void  Start ()
    {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Setobj(Events e)
    {

        // Example: a gallery object named "721heiban" gives "721heibanTarget" and selects the
        // second block. The three names differ, so at most one block runs per event.
        if (ModelObj.GetInstance().getGalleryObj().gameObject.name + "Target" == "721_B01Target")
        {
            // A childless anchor means nothing has been placed yet. The copy is parented to the
            // anchor, so the next event takes the else branch instead of adding a second copy. If
            // ModeState is false, nothing is placed and the anchor stays childless.
            if (B01Target.transform.childCount == 0)
            {
                if (ModelObj.GetInstance().ModeState)
                {
                    Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject, B01Target.transform);
                    AnimatorManage.GetInstance().stateAnimator(ModesManage.GetInstance().gameObject, "Start");///动画
                    AudioManage.GetInstance().playaudio(true, 0, false);// 加载声音
                    // Each TransEffect under the ModesManage object gets _isalpha cleared before
                    // _matnew, the same reset cameraray applies on its photo preview tap.
                    TransEffect[] m = ModesManage.GetInstance().gameObject.GetComponentsInChildren<TransEffect>();
                    for (int i = 0; i < m.Length; i++)
                    {
                        m[i]._isalpha = false;
                        m[i]._matnew();
                    }
                    SelectPlatform.SendMessage("getGoodsId", "10955");//  10955 加载图片
                }
                
            }
            else
            {
                if (ModelObj.GetInstance().ModeState)
                {                   
                    
                    AnimatorManage.GetInstance().stateAnimator(ModesManage.GetInstance().gameObject, "Start");///动画
                    AudioManage.GetInstance().playaudio(true, 0, false);// 加载声音
                    TransEffect[] tl = ModesManage.GetInstance().gameObject.GetComponentsInChildren<TransEffect>();
                    for (int i = 0; i < tl.Length; i++)
                    {
                        tl[i]._isalpha = false;
                        tl[i]._matnew();
                    }
                    SelectPlatform.SendMessage("getGoodsId", "10955");//  10955 加载图片
                }
                
            }
        }

        ////黑板
        if (ModelObj.GetInstance().getGalleryObj().gameObject.name + "Target" == "721heibanTarget")
        {
            // This block drives HbModesManage and HbMedaiPlayer: it shows moive_a and plays that
            // video instead of calling AudioManage.
            if (heibanTarget.transform.childCount == 0)
            {
                if (ModelObj.GetInstance().ModeState)
                {
                    
                    Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject, heibanTarget.transform);
                    AnimatorManage.GetInstance().stateAnimator(HbModesManage.GetInstance().gameObject, "Start");
                    HbModesManage.GetInstance().Hbmodestrue();
                    HbMedaiPlayer.GetInstance()._Play();
                    SelectPlatform.SendMessage("getGoodsId", "10955");//  10955
                }
                



            }
            else
            {
                if (ModelObj.GetInstance().ModeState)
                {
                    
                    AnimatorManage.GetInstance().stateAnimator(HbModesManage.GetInstance().gameObject, "Start");
                    HbModesManage.GetInstance().Hbmodestrue();
                    HbMedaiPlayer.GetInstance()._Play();
                    SelectPlatform.SendMessage("getGoodsId", "10955");//  10955
                }
                



            }
        }
        ////黑板面
        if (ModelObj.GetInstance().getGalleryObj().gameObject.name + "Target" == "721heibanmianTarget")
        {
            // Same sequence for the third anchor through HbmModesManage and HbmMedaiPlayer, except
            // that it sends "10954" rather than "10955".
            if (heibanmianTarget.transform.childCount == 0)
            {
                if (ModelObj.GetInstance().ModeState)
                {
                    
                    Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject, heibanmianTarget.transform);
                    AnimatorManage.GetInstance().stateAnimator(HbmModesManage.GetInstance().gameObject, "Start");
                    HbmModesManage.GetInstance().Hbmodestrue();
                    HbmMedaiPlayer.GetInstance()._Play();
                    SelectPlatform.SendMessage("getGoodsId", "10954");
                }
                




            }
            else
            {
                if (ModelObj.GetInstance().ModeState)
                {
                    
                    AnimatorManage.GetInstance().stateAnimator(HbmModesManage.GetInstance().gameObject, "Start");
                    HbmModesManage.GetInstance().Hbmodestrue();
                    HbmMedaiPlayer.GetInstance()._Play();
                    SelectPlatform.SendMessage("getGoodsId", "10954");
                }
                


            }
        }
    }
}
