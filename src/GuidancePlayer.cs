/*
 * Stores a guidance value in PlayerPrefs under the key "PlayerScore": SetGuidance writes 0, and
 * GetGuidance reads the same key. Awake registers the scene component as the shared instance.
 */
using UnityEngine;

public class GuidancePlayer : MonoBehaviour
{
    private GuidancePlayer() { }
    private static GuidancePlayer _instance = null;
    public static GuidancePlayer GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GuidancePlayer();
        }
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }
    void Start()
    {

    }

    void Update()
    {

    }


    //保存玩家引导
    public void SetGuidance()
    {
        // PlayerPrefs keeps the value between sessions.
        PlayerPrefs.SetInt("PlayerScore", 0);
    }

    //取出玩家引导
    public void GetGuidance()
    {
        PlayerPrefs.GetInt("PlayerScore");
    }
}
