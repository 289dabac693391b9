/*
 * UserModel is a single shared holder for the channel, marker, member, level, batch and shop ids.
 * UserDrawprize and UserModelJson are plain public-field holders for the same ids, and the loaders
 * serialize UserModelJson with LitJson.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class UserModel
{

    private int channel;
    private int markerId;
    private int memberId;
    private int memberLevel;
    private int batchId;
    private int shopId;
    private UserModel() { }
    private static UserModel _instance = null;
    public static UserModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new UserModel();
        }
        return _instance;
    }

  

    public void initDate(Dictionary<string, object> urlDateJson)
    {
        // The channel is forced to 218 on every call, which overrides any earlier setchannel.
        GetInstance().setchannel(218);
        // Throws KeyNotFoundException when memberId is absent and FormatException when its text is
        // not an integer.
        memberId = int.Parse(urlDateJson["memberId"].ToString());
        Debug.Log(memberId);

    }
    /// <summary>
    /// Each setter returns the value it stored, so a call can be used inline.
    /// </summary>
    public int setchannel(int c) { return channel=c; }
    public int getchannel() { return channel; }
    public int setmarkerId(int c) { return markerId = c; }
    public int getmarkerId() { return markerId; }
    public int setmemberId(int c) { return memberId = c; }
    public int getmemberId() { return memberId; }
    public int  setmemberLevel(int c) { return  memberLevel=c; }
    public int getmemberLevel() { return memberLevel; }
    public int setbatchId(int c) { return  batchId=c; }
    public int getbatchId() { return batchId; }
    public int setShopId(int c) { return shopId=c; }
    public int getShopId() { return shopId;}

    public void cleardata() {
    }
}


public class UserDrawprize
{
    public int channel;
    public int markerId;
    public int memberId;
    public int memberLevel;
    public int batchId;
    public int shopId;

}


/// <summary>
/// Fields left unset are serialized as 0, so markerId appears even when only channel and memberId
/// are assigned.
/// </summary>
public class UserModelJson
{
    public int channel;
    public int markerId;
    public int memberId;
    public int memberLevel;
    public int batchId;
}
