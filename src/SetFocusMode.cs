/*
 * Keeps the Vuforia camera in continuous autofocus by reapplying it every second from one second
 * after Start, and again whenever a first finger touches the screen.
 */
using UnityEngine;
using Vuforia;

public class SetFocusMode : MonoBehaviour
{

    public SetFocusMode()
    {

    }
    void Awake()
    {
        
    }

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("Focus", 1, 1);

    }
    void Focus()
    {
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
    }

    // Update is called once per frame
    void Update()
    {
        CameraFocusContinuousa();
    }
    void CameraFocusContinuousa()
    {
        if (Input.touchCount > 0)
        {
            // Only the first touch's Began phase counts, so extra fingers do not trigger it.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
            }
        }
    }
}
