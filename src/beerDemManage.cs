/*
 * Handles entering and leaving the beer demo. While enabled it listens for the beerDemoMode event.
 * The first such event with ModesTrue set clones the ModelObj gallery model under beerDemoMode,
 * hides the beer loading indicator and starts the beerDemoModeMangae intro. The exit button,
 * revealed later by beerbigDemoModeMedaiPlayer._Play, clears isGame, hides and stops the big
 * video, hides itself and restarts object tracking.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Vuforia;

public class beerDemManage : MonoBehaviour
{
    public Transform beerDemoMode;
    public Button beerDemoModeexit;
    private beerDemManage()
    {
    }
    /// <summary>
    /// Points at the scene component once Awake has run; this is how beerbigDemoModeMedaiPlayer
    /// reaches beerDemoModeexit.
    /// </summary>
    private static beerDemManage _instance = null;
    public static beerDemManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new beerDemManage();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
        // Puts the exit button at a fixed anchored position before anything activates it.
        beerDemoModeexit.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1333f, -91);
    }
    // Use this for initialization
    void Start()
    {
        beerDemoModeexit.onClick.AddListener(BeerDemoModeexit);
    }

    void Update()
    {
    }
    void OnEnable()
    {
        // Added in OnEnable and removed in OnDisable, so events raised while this object is
        // inactive are not handled.
        EventCenter.AddEventListener(EEvent.beerDemoMode, beerDemoState);
    }
    void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.beerDemoMode, beerDemoState);
    }
    public void BeerDemoModeexit()
    {
        GameManage.GetInstance().isGame = false;
        beerbigDemoModeMedaiPlayer.GetInstance().videoPlane.SetActive(false);
        beerbigDemoModeMedaiPlayer.GetInstance()._Stop();
        beerDemoModeexit.gameObject.SetActive(false);
        // Calling Stop and then Start restarts object tracking after the demo is left.
        TrackerManager.Instance.GetTracker<ObjectTracker>().Stop();
        TrackerManager.Instance.GetTracker<ObjectTracker>().Start();
    }
    public void beerDemoState(Events e)
    {
        // The model is built only when beerDemoMode has no children, so later events do nothing
        // while the clone is still parented there.
        if (beerDemoMode.transform.childCount == 0)
        {
                if (GameManage.GetInstance().ModesTrue == true)
            {
                GameObject beerDemoModel = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
                Loading.Instance.beerDemoloading.gameObject.SetActive(false);
                beerDemoModel.SetActive(true);
                beerDemoModel.transform.parent = beerDemoMode.transform;
                beerDemoModel.transform.localPosition = new Vector3(0.048f, 0f, -0.24f);
                beerDemoModel.transform.localEulerAngles = new Vector3(-90f, -180, 0f);
                beerDemoModeMangae.GetInstance().StartPlayVideo();
            }
            else if (GameManage.GetInstance().ModesTrue == true)
            {
                beerDemoModeMangae.GetInstance().StartPlayVideo();
            }
        }
    }
}
