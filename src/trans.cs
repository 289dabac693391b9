/*
 * Switches this object's renderer material between fully transparent white and opaque white, and
 * starts it transparent in Awake.
 */
using UnityEngine;


public class trans : MonoBehaviour
{

    private Material _mat;

    #region 事件

    private trans()
    {
    }
    private static trans _instance = null;
    public static trans GetInstance()
    {
        if (_instance == null)
        {
            _instance = new trans();
        }
        return _instance;
    }
    #endregion



    // Use this for initialization
    void Awake()
    {
        _instance = this;
        // Renderer.material returns this renderer's own material instance, so the color changes do
        // not reach other objects.
        _mat = gameObject.GetComponent<Renderer>().material;
        _mat.color = new Color(1, 1, 1, 0);

    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {



    }
    /// <summary>
    /// Needs Awake to have run first, since Awake sets _mat.
    /// </summary>
    public void colorone(bool bo)
    {
        if (bo)
        {
            _mat.color = new Color(1, 1, 1, 0);
        }
        else
        {
            _mat.color = new Color(1, 1, 1, 1);
        }


    }
}
