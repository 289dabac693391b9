/*
 * Pulses the HeZi image's material colour between colostaat and UP every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class guidanceUI : MonoBehaviour
{
    public Image HeZi;
    public float durantion = 0.5f;
    public Color colostaat = new Color(00 / 255.0f, 00 / 255.0f, 00 / 255.0f, 00 / 255.0f);
    public Color UP = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
 
    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {
        // PingPong maps time to 0, up to 1, back to 0, with one full cycle every 2 × durantion (1
        // s at 0.5).
        float t = (Mathf.PingPong(Time.time, durantion)) / durantion;
        HeZi.GetComponent<Image>().material.color = Color.Lerp(colostaat, UP, t);
    }

}
