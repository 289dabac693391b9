/*
 * Plays tutorial animations on the dqbwz_dh object when the BwDqgNewbieTwo and BwDqgNewbiefour
 * events arrive, and listens only while the component is enabled.
 */
using UnityEngine;

public class BwdqgNewbieManage : MonoBehaviour {

    public GameObject dqbwz_dh;
    public GameObject qxdr;

    private BwdqgNewbieManage() { }
    private static BwdqgNewbieManage _instance = null;

    public static BwdqgNewbieManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new BwdqgNewbieManage();
        }

        return _instance;
    }
  
    void Awake()
    {
        // Replaces any lazily built instance with this scene component, so GetInstance returns it
        // after Awake.
        _instance = this;
    }

    private void OnEnable()
    {
        EventCenter.AddEventListener(EEvent.BwDqgNewbieTwo, ModesOne);
        EventCenter.AddEventListener(EEvent.BwDqgNewbiefour, ModesTwo);
    }

    private void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.BwDqgNewbieTwo, ModesOne);
        EventCenter.RemoveEventListener(EEvent.BwDqgNewbiefour, ModesTwo);
    }

    // Use this for initialization
    void Start ()
    {
	    	
	}
	
	// Update is called once per frame
	void Update ()
    {

    }

    private void ModesOne(Events e)
    {
        // The object is activated only here, so ModesTwo needs ModesOne to have run first or the
        // object to be active already.
        dqbwz_dh.gameObject.SetActive(true);
        dqbwz_dh.gameObject.GetComponent<Animator>().Play("one");

        AudioSource.PlayClipAtPoint(BwDqgManage.GetInstance().BwDqgMp3[2], Vector3.zero);
    }

    private void ModesTwo(Events e)
    {
  
        // Plays state "three" with the same sound clip at index 2 as ModesOne.
        dqbwz_dh.gameObject.GetComponent<Animator>().Play("three");

        AudioSource.PlayClipAtPoint(BwDqgManage.GetInstance().BwDqgMp3[2], Vector3.zero);
    }
}
