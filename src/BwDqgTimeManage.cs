/*
 * While isGame is set, counts the round down from allTime seconds, shows the whole seconds as
 * three digit sprites and sends BwDqgGameover when time runs out. GetCounTimeStrint formats a
 * number of seconds as mm:ss.
 */
using UnityEngine;

using System.Collections.Generic;
using UnityEngine.UI;
using System;


public class BwDqgTimeManage : MonoBehaviour
{


    public Image miao, shimiao, Fenmiao;
    public Sprite[] textureArray;
    public float countTime;          //全局总计时

    public float allTime = 30f;
    public static bool isGame;

    public int ITime;






    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        GotoTime();



    }

    void GotoTime()
    {

        if (isGame)
        {

            if (countTime >= 0)
            {
                // Both fields decrease together. Convert.ToInt32 rounds to the nearest whole
                // number, so 29.6 seconds shows as 30.
                countTime = allTime -= Time.deltaTime;
                ITime = Convert.ToInt32(countTime);
                // s is the units digit, ms the seconds within the minute, and m the minutes. The
                // tens digit is the first character of ms. For example, ITime 27 gives s=7, ms=27
                // with tens digit 2, and m=0, so the sprites show 0, 2 and 7.
                int s = ITime % 10;
                int ms = ITime % 60;

                string mss = ms.ToString();

                if (mss.Length >= 2)
                {

                    string tensText = mss.Remove(1);
                    int tens = Convert.ToInt32(tensText);
                    shimiao.sprite = textureArray[tens];
                }
                else if (mss.Length == 1)
                {
                    shimiao.sprite = textureArray[0];

                }
                int m = ITime / 60;
                miao.sprite = textureArray[s];
                Fenmiao.sprite = textureArray[m];

            }
            // BwDqgManage's game-over handler destroys this timer object, and that ends the
            // checks.
            if (countTime <= 0 && allTime <= 0)
            {
                EventCenter.SendEvent(new Events(EEvent.BwDqgGameover, null));


            }





        }
    }

    public static string GetCounTimeStrint(int seconds)
    {
        int m = seconds / 60;
        int s = seconds % 60;

        // D2 pads each part to two digits, so 30 becomes "00:30" and 75 becomes "01:15".
        return string.Format("{0:D2}:{1:D2}", m, s);
    }






}
