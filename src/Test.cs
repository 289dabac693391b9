/*
 * Shows the current network kind (carrier data, Wi-Fi or none) as an on-screen label. The check
 * runs once in Start, so the label does not follow later changes.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    string s;
	void Start ()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
             s = "2G/3G/4G";
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
             s = "wifi";
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            s = "duan wang";
        }
        
	}
	
	void Update ()
    {
  
    }

    void OnGUI()
    {
        GUILayout.Label(s);
    }
}
