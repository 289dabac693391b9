/*
 * A material fade: while _isalpha is set, Update shifts the alpha each frame and writes it back as
 * white with that alpha.
 */
using UnityEngine;

public class TransEffect : MonoBehaviour
{
    private TransEffect() { }

    private static TransEffect _instance = null;
    Material _mat;
    bool _isFadeIn;
    public bool _isalpha;
    public float _alpha=1;
    public static TransEffect GetInstance()
    {
        if (_instance == null)
        {
            _instance = new TransEffect();
        }

        return _instance;
    }
    void Awake()
    {
        // Awake replaces the static instance with this scene component, so GetInstance returns it
        // once Awake has run.
        _instance = this;
        // Renderer.material gives this renderer its own material copy, so fading does not touch
        // other objects that share the material.
        _mat = GetComponent<Renderer>().material;

    }

    void OnEnable()
    {
        _alpha = 1f;

    }
    void Start()
    {
       
    }
    void Update()
    {
        if (_isalpha == true)
        {
            // Alpha changes by one per second, upward if _isFadeIn is true and downward otherwise,
            // e.g. about 0.017 per frame at 60 fps. OnEnable and _matnew reset it to 1.
            _alpha += (_isFadeIn ? 1 : -1) * Time.deltaTime / 1f;
            _mat.color = new Color(1, 1, 1, _alpha);      
        }
    }

    public void _matnew()
    {
        _alpha = 1f;
        _mat.color = new Color(1, 1, 1, 1);     
    }
}
