/*
 * While _isalpha is set, fades its renderer's material from transparent white upward, restarting
 * from -1 on each enable or _matnew call.
 */
using UnityEngine;

public class titleTransEffect : MonoBehaviour
{
    private Material _mat;
    private bool _isFadeIn;
    public bool _isalpha = false;
    public float _alpha = -1;

    // 1、声明一个静态的自身对象
    private static titleTransEffect _instance = null;

    // 2、构造函数
    private titleTransEffect()
    {
    }

    // 3、提供方法 和 属性 都为静态的

    public static titleTransEffect GetInstance()
    {
        if (_instance == null)
        {
            _instance = new titleTransEffect();
        }
        return _instance;
    }

    void Awake()
    {
        //静态实例
        _instance = this;
        this._mat = base.GetComponent<Renderer>().material;
    }

    private void OnEnable()
    {
        _alpha = -1;
    }

    void Start()
    {

    }

    void Update()
    {
        if (_isalpha)
        {

            // _isFadeIn keeps its default false here, so each second adds 2: alpha climbs from -1
            // to 0 in 0.5 s and to 1 in 1 s, then keeps rising.
            _alpha += (_isFadeIn ? 1 : -1) * Time.deltaTime / (-0.5f);
            _mat.color = new Color(1f, 1f, 1f, _alpha);
        }

    }

    public void _matnew()
    {
        _alpha = -1;
        _mat.color = new Color(1f, 1f, 1f, 0);
    }

}
