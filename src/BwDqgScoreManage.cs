/*
 * Gives access to the scene's score panel, which holds a text, two images and a set of sprites,
 * through GetInstance, which returns the instance Awake stored. The component itself updates none
 * of these.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 游戏分数管理
/// </summary>
public class BwDqgScoreManage : MonoBehaviour
{

    private static BwDqgScoreManage _instance = null;
    public Text CoinValue;

    public Image imgCoinAone, imgCoinTen;

    public Sprite[] textureArray;

    private BwDqgScoreManage()
    {
    }

    public static BwDqgScoreManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new BwDqgScoreManage();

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

    // Update is called once per frame
    void Update()
    {

    }
}
