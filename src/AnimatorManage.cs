/*
 * Singleton MonoBehaviour that plays a named Animator state on a given object; Awake stores the
 * scene instance so that GetInstance returns it.
 */
using UnityEngine;

public class AnimatorManage : MonoBehaviour
{
    private AnimatorManage() { }
    private static AnimatorManage _instance = null;
    public static AnimatorManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AnimatorManage();
        }
        return _instance;
    }

    private void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void stateAnimator(GameObject obj,string Animatorname) {

        // This fails if obj has no Animator component.
        obj.GetComponent<Animator>().Play(Animatorname);
    }
}
