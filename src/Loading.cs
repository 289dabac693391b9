/*
 * Holds the loading-screen images and percentage text and exposes the most recently awakened
 * component through the static Instance. It spins loadingImage without end and hides the loading
 * visuals at start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

	public static Loading Instance;
    public Image zhuoQQloading;
    public Image redpackettwoloading;
    public Image SlotMachineloading;
    public Image loadingImage;
    public Image beerDemoloading;
    public Image BwDqgloading;

    //加载的百分比
    public Text loadingText;
    public float loadingNumber = 0;
    public float LoadProgress = 0;//打开商城时候的加载进度
    public float loadvide;
    // Use this for initialization
    private void Awake()
    {
        Instance = this;
        // iTween RotateBy with amount (0,0,-1) turns the image one full revolution in the negative
        // z direction every 1.5 seconds, at constant speed, and then repeats.
        Hashtable args = new Hashtable();
        args.Add("easeType", iTween.EaseType.linear);
        args.Add("amount", new Vector3(0, 0, -1));
        args.Add("loopType", "loop");
        args.Add("time", 1.5f);
        iTween.RotateBy(loadingImage.gameObject, args);
    }

    void Start () {
        // BwDqgloading is not hidden here, so it keeps the state set in the scene.
        loadingImage.gameObject.SetActive(false);
        loadingText.gameObject.SetActive(false);
        redpackettwoloading.gameObject.SetActive(false);
        SlotMachineloading.gameObject.SetActive(false);
        beerDemoloading.gameObject.SetActive(false);
        zhuoQQloading.gameObject.SetActive(false);
    } 

    // Update is called once per frame
    void Update()
    {
    }
}
