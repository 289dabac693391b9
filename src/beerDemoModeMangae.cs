/*
 * Plays the beer demo intro. Awake hides the video plane, the big button and every person object.
 * StartPlayVideo, called from beerDemManage, plays this object's AudioSource, the Animator state
 * "Start" and two particle objects. PlayVideo hands over to beerbigDemoModeMedaiPlayer, whose
 * _Play destroys this whole GameObject. _StopVideo stops the smaller player and hides the plane.
 */
using UnityEngine;

public class beerDemoModeMangae : MonoBehaviour
{
    public GameObject videoPlane;
    public GameObject[] person;
    public GameObject bigbutton;
    public GameObject luoxializi;
    public GameObject Xiaoshilizi;
    public GameObject LHJ_ChuChangParticles;
    private beerDemoModeMangae()
    {
    }
    private static beerDemoModeMangae _instance = null;
    public static beerDemoModeMangae GetInstance()
    {
        if (_instance == null)
        {
            _instance = new beerDemoModeMangae();
        }
        return _instance;
    }
    // Use this for initialization
    void Awake()
    {
        videoPlane.gameObject.SetActive(false);
        bigbutton.gameObject.SetActive(false);
        _instance = this;
        // The null check covers an unassigned array; an empty array simply loops zero times.
        if (person != null)
        {
            for (int i = 0; i < person.Length; i++)
            {
                person[i].gameObject.SetActive(false);
            }
        }
    }
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void luoxia()
    {
    }
    public void StartPlayVideo()
    {
        // Needs an AudioSource and an Animator on this same GameObject, and the Animator must have
        // a state named "Start".
        GetComponent<AudioSource>().Play();
        GetComponent<Animator>().Play("Start");
        LHJ_ChuChangParticles.gameObject.SetActive(true);
        luoxializi.gameObject.SetActive(true);
    }
    public void xiaoshilzii()
    {
        Xiaoshilizi.gameObject.SetActive(true);
    }
   public void persontrue()
    {
        if (person != null)
        {
            for (int i = 0; i < person.Length; i++)
            {
                person[i].gameObject.SetActive(true);
            }
        }
    }
    public void personfalse()
    {
        if (person != null)
        {
            for (int i = 0; i < person.Length; i++)
            {
                person[i].gameObject.SetActive(false);
            }
        }
    }
    private void PlayVideo()
    {
        beerbigDemoModeMedaiPlayer.GetInstance()._Play();
    }
    private void playVideo()
    {
        beerDemoModeMedaiPlayer.GetInstance()._Play();
    }
    private void setManitex()
    {
        // A scale of (1,1) maps the video texture exactly once across the plane.
        videoPlane.gameObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, 1));
    }
    public void _StopVideo()
    {
        beerDemoModeMedaiPlayer.GetInstance()._Stop();
        videoPlane.gameObject.SetActive(false);
    }
 

}
