/*
 * Stores one set of integer play-mode flags read from a JSON record, as a single shared instance.
 * initDate resets every flag to 0 and then copies each key that is present and not empty. As a
 * result, the flags reflect only the latest record. The getters return those values, which are 0
 * when a key was absent or before any record has arrived.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarkIDTxtdate
{
   
    //播放逻辑方式
    private int youhj = 0;
    /// <summary>
    /// Each flag reads the JSON key with the same name, except BeerDome and BeerVideo, which read
    /// beerDemoMode and beer_Video.
    /// </summary>
    private int saoqiang = 0;
    private int videosaoqiang = 0;
    private int videotitle_effect = 0;
    private int newvideo = 0;
    private int videoDM_AR = 0;
    private int videosuyuancoyote = 0;
    private int videosuyuanHai = 0;
    private int videobiaoping = 0;
    private int DM_mark = 0;
    private int videowuchangdami = 0;
    private int DQThreeHappy = 0;
    private int redpackettwo = 0;
    private int SlotMachine = 0;
    private int BeerDome = 0, BeerVideo = 0;
    private int BwDqg = 0;
    /// <summary>
    /// The private constructor means the object can only be reached through GetInstance.
    /// </summary>
    private MarkIDTxtdate() { }
    private static MarkIDTxtdate _instance = null;
    /// <summary>
    /// Creates the single instance on the first call and returns that same object on every later
    /// call.
    /// </summary>
    public static MarkIDTxtdate GetInstance() {
        if (_instance == null) {
            _instance = new MarkIDTxtdate();
        }
        return _instance;
    }
    void Start () {
		
	}
	
	void Update () {
		
	}
    /// <summary>
    /// urlDateJson must not be null, because ContainsKey is called on it directly.
    /// </summary>
    public void initDate(Dictionary<string, object> urlDateJson)
    {
        //Reset
        youhj = 0; saoqiang = 0; videosaoqiang = 0; videotitle_effect = 0; newvideo = 0; videoDM_AR = 0; videosuyuancoyote = 0;
        // Clearing first means a key missing from this record reads as 0 instead of keeping the
        // previous value. For example, after {youhj:2} and then {saoqiang:1}, getyouhj returns 0.
        videosuyuanHai = 0; videobiaoping = 0; DM_mark = 0; videowuchangdami = 0; DQThreeHappy = 0; redpackettwo = 0; SlotMachine = 0;
        BeerDome = 0; BeerVideo = 0; BwDqg = 0;

        // The emptiness test runs after ContainsKey, so the indexer is used only for keys that
        // exist.
        if (urlDateJson.ContainsKey("youhj") && !GameUtil.isEmpty(urlDateJson["youhj"]))
        {
            // Convert.ToInt32 accepts numbers or numeric strings. A string such as "abc" throws
            // FormatException and leaves the later flags at 0. A double is rounded to even, so 2.5
            // becomes 2.
            youhj = System.Convert.ToInt32(urlDateJson["youhj"]); Debug.Log("存入youhj" + youhj);

        }
        if (urlDateJson.ContainsKey("saoqiang") && !GameUtil.isEmpty(urlDateJson["saoqiang"]))

        {
            saoqiang = System.Convert.ToInt32(urlDateJson["saoqiang"]); Debug.Log("存入saoqiang" + saoqiang);

        }
        if (urlDateJson.ContainsKey("videosaoqiang") && !GameUtil.isEmpty(urlDateJson["videosaoqiang"]))

        {
            videosaoqiang = System.Convert.ToInt32(urlDateJson["videosaoqiang"]); Debug.Log("存入videosaoqiang" + videosaoqiang);

        }
        if (urlDateJson.ContainsKey("videotitle_effect") && !GameUtil.isEmpty(urlDateJson["videotitle_effect"]))

        {
            videotitle_effect = System.Convert.ToInt32(urlDateJson["videotitle_effect"]); Debug.Log("存入videotitle_effect" + videotitle_effect);

        }
        if (urlDateJson.ContainsKey("newvideo") && !GameUtil.isEmpty(urlDateJson["newvideo"]))

        {
            newvideo = System.Convert.ToInt32(urlDateJson["newvideo"]); Debug.Log("存入newvideo" + newvideo);

        }
        if (urlDateJson.ContainsKey("videoDM_AR") && !GameUtil.isEmpty(urlDateJson["videoDM_AR"]))

        {
            videoDM_AR = System.Convert.ToInt32(urlDateJson["videoDM_AR"]); Debug.Log("存入videoDM_AR" + videoDM_AR);

        }
        if (urlDateJson.ContainsKey("videosuyuancoyote") && !GameUtil.isEmpty(urlDateJson["videosuyuancoyote"]))

        {
            videosuyuancoyote = System.Convert.ToInt32(urlDateJson["videosuyuancoyote"]); Debug.Log("存入videosuyuancoyote" + videosuyuancoyote);

        }
        if (urlDateJson.ContainsKey("videosuyuanHai") && !GameUtil.isEmpty(urlDateJson["videosuyuanHai"]))

        {
            videosuyuanHai = System.Convert.ToInt32(urlDateJson["videosuyuanHai"]); Debug.Log("存入videosuyuanHai" + videosuyuanHai);

        }
        if (urlDateJson.ContainsKey("videobiaoping") && !GameUtil.isEmpty(urlDateJson["videobiaoping"]))

        {
            videobiaoping = System.Convert.ToInt32(urlDateJson["videobiaoping"]); Debug.Log("存入videobiaoping" + videobiaoping);

        }
        if (urlDateJson.ContainsKey("DM_mark") && !GameUtil.isEmpty(urlDateJson["DM_mark"]))

        {
            DM_mark = System.Convert.ToInt32(urlDateJson["DM_mark"]); Debug.Log("存入DM_mark" + DM_mark);

        }
        if (urlDateJson.ContainsKey("videowuchangdami") && !GameUtil.isEmpty(urlDateJson["videowuchangdami"]))

        {
            videowuchangdami = System.Convert.ToInt32(urlDateJson["videowuchangdami"]); Debug.Log("存入videowuchangdami" + videowuchangdami);

        }
        if (urlDateJson.ContainsKey("DQThreeHappy") && !GameUtil.isEmpty(urlDateJson["DQThreeHappy"]))

        {
            DQThreeHappy = System.Convert.ToInt32(urlDateJson["DQThreeHappy"]); Debug.Log("存入DQThreeHappy" + DQThreeHappy);

        }
        if (urlDateJson.ContainsKey("redpackettwo") && !GameUtil.isEmpty(urlDateJson["redpackettwo"]))
        {
            redpackettwo = System.Convert.ToInt32(urlDateJson["redpackettwo"]); Debug.Log("存入redpackettwo" + redpackettwo);

        }
        if (urlDateJson.ContainsKey("SlotMachine") && !GameUtil.isEmpty(urlDateJson["SlotMachine"]))
        {
            SlotMachine = System.Convert.ToInt32(urlDateJson["SlotMachine"]); Debug.Log("存入SlotMachine" + SlotMachine);

        }
        // Here the key differs from the field name: beerDemoMode fills BeerDome.
        if (urlDateJson.ContainsKey("beerDemoMode") && !GameUtil.isEmpty(urlDateJson["beerDemoMode"]))
        {
            BeerDome = System.Convert.ToInt32(urlDateJson["beerDemoMode"]); Debug.Log("存入beerDemoMode" + BeerDome);

        }
        // The key beer_Video fills BeerVideo.
        if (urlDateJson.ContainsKey("beer_Video") && !GameUtil.isEmpty(urlDateJson["beer_Video"]))
        {
            BeerVideo = System.Convert.ToInt32(urlDateJson["beer_Video"]); Debug.Log("存入beer_Video" + BeerVideo);

        }
        // BwDqg is the last key read, so an exception on any earlier key means it is never
        // reached.
        if (urlDateJson.ContainsKey("BwDqg") && !GameUtil.isEmpty(urlDateJson["BwDqg"]))
        {
            BwDqg = System.Convert.ToInt32(urlDateJson["BwDqg"]); Debug.Log("存入BwDqg" + BwDqg);

        }
    }
    /// <summary>
    /// The getters return the values from the most recent initDate call.
    /// </summary>
    public int getyouhj() { return youhj; }
    public int getsaoqiang() { return saoqiang; }
    public int getvideosaoqiang() { return videosaoqiang; }
    public int getvideotitle_effect() { return videotitle_effect; }
    public int getnewvideo() { return newvideo; }
    public int getvideoDM_AR() { return videoDM_AR; }
    public int getvideosuyuancoyote() { return videosuyuancoyote; }
    public int getvideosuyuanHai() { return videosuyuanHai; }
    public int getvideobiaoping() { return videobiaoping; }
    public int getDM_mark() { return DM_mark; }
    public int getvideowuchangdami() { return videowuchangdami; }
    public int getredpackettwo() { return redpackettwo; }
    public int getDQThreeHappy() { return DQThreeHappy; }
    public int getSlotMachine() { return SlotMachine; }

    public int GetBeerDemo() { return BeerDome; }
    public int GetBeerVideo() { return BeerVideo; }

    public int GetBwDqg() { return BwDqg; }
}
