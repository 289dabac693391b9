/*
 * Wraps the full-size video player, like beerDemoModeMedaiPlayer. Its _Play also moves the scene
 * on: it shows the video plane, destroys the intro object, plays the material's local mp4 and
 * reveals beerDemManage's exit button. _Stop only stops playback; BeerDemoModeexit hides the
 * plane.
 */
using UnityEngine;

public class beerbigDemoModeMedaiPlayer : MonoBehaviour
{
    public MediaPlayerCtrl scrMedia;
    public bool m_bFinish;
    public GameObject videoPlane;
    private beerbigDemoModeMedaiPlayer()
    {
    }
    private static beerbigDemoModeMedaiPlayer _instance = null;
    public static beerbigDemoModeMedaiPlayer GetInstance()
    {
        if (_instance == null)
        {
            _instance = new beerbigDemoModeMedaiPlayer();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
        scrMedia.OnEnd += OnEnd;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnd()
    {
        m_bFinish = false;
    }

    public void _Play()
    {

        videoPlane.gameObject.SetActive(true);
        // Object.Destroy takes effect at the end of the current frame, so the intro object is gone
        // before the next frame's Update.
        Object.Destroy(beerDemoModeMangae.GetInstance().gameObject); 
        scrMedia.m_strFileName = "file://" + Application.persistentDataPath + "/" + AssetUrlModel.GetInstance().getmaterialName() + ".mp4";
        scrMedia.Play();
        m_bFinish = true;
        beerDemManage.GetInstance().beerDemoModeexit.gameObject.SetActive(true);
    }

    public void _pause()
    {
        scrMedia.Pause();
    }

    public void _Stop()
    {
        scrMedia.Stop();
    }

    public void _UnLoad()
    {
        scrMedia.UnLoad();
    }
}
