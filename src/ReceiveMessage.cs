/*
 * Receives settings as single strings and stores them: the member and shop ids go to UserModel,
 * and the environment's endpoints go to UrlPath.
 */
using UnityEngine;

public class ReceiveMessage : MonoBehaviour
{
    void Start()
    {
        UserModel.GetInstance().setchannel(218);
    }
    void Update()
    {

    }
    /*
     * 设置userid "memberId"
     */
    public void GetUserId(string userId)
    {
        // int.Parse throws on text that is not an integer, and memberId is then left unchanged.
        int memberId = int.Parse(userId);
        Debug.Log(memberId);
        UserModel.GetInstance().setmemberId(memberId);
    }
    /*
      *获取品牌ID
      */
    public void GetShopId(string shopId)
    {
        int id = int.Parse(shopId);
        Debug.Log(id);
        UserModel.GetInstance().setShopId(id);

    }


    public void Getenvironment(string environment)
    {
        if (environment != null)
        {
            // Only "production" and "test" change anything, and production also turns off Debug
            // logging. Any other value, or null, leaves the endpoints and isenvironment as they
            // were; LoadAsset then picks no marker id.
            if (environment == "production")
            {
                UrlPath.Markjson = "http://api.arservice.example/ar-api/arMarker/v2/getMarkerList";
                UrlPath.AssetDat = "http://api.arservice.example/ar-api/arMarker/v2/getMarkerAndTemplateAndMaterialInfo";
                UrlPath.arDrawPrize = "http://api.arservice.example/ar-api/arMarker/v2/arDrawPrize";
                UrlPath.UpdateVersion = "http://api.arservice.example/ar-api/arMarker/v2/getVersion";
                UrlPath.isenvironment = "production";
                Debug.logger.logEnabled = false;
            }
            else if (environment == "test")
            {
                UrlPath.Markjson = "http://203.0.113.10/ar-api/arMarker/v2/getMarkerList";
                UrlPath.AssetDat = "http://203.0.113.10/ar-api/arMarker/v2/getMarkerAndTemplateAndMaterialInfo";
                UrlPath.arDrawPrize = "http://203.0.113.10/ar-api/arMarker/v2/arDrawPrize";
                UrlPath.UpdateVersion = "http://203.0.113.10/ar-api/arMarker/v2/getVersion";
                UrlPath.isenvironment = "test";
            }
        }
    }

}
