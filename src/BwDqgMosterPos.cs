/*
 * While isGmae is set, spawns one of three monster prefabs at random every one or two seconds,
 * near the spawn point object, and adds each one to the static Wolfslist that BwDqgManage empties
 * at game over. Getpos recomputes pos every frame from the level forward direction of this object.
 */
using UnityEngine;
using System.Collections.Generic;


public class BwDqgMosterPos : MonoBehaviour
{


    List<string> WolfsName = new List<string>();

    public static List<GameObject> Wolfslist = new List<GameObject>();

     GameObject Wolfs;
    int Radomint;
    public static bool isGmae;

    private Transform posObj;
    public Vector3 pos;

    /// <summary>
    /// The first monster appears two seconds after spawning begins.
    /// </summary>
    float CreatTime = 2f;
    void Awake()
    {
        WolfsName.Add("fatherfxdr");
        WolfsName.Add("fathersjxdr");
        WolfsName.Add("fatherqxdr");




    }



    // Use this for initialization
    void Start()
    {
          posObj = GameObject.Find("BwDqgposObj(Clone)").gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {

        Getpos();

        if (isGmae)
        {
          
            CreatTime -= Time.deltaTime;
            if (CreatTime <= 0)
            {

                // The integer overload of Random.Range excludes its maximum, so the delay is 1 or
                // 2 seconds and the index is 0, 1 or 2 in WolfsName.
                CreatTime = UnityEngine.Random.Range(1, 3); ;
                Radomint = UnityEngine.Random.Range(0, 3);


                GameObject loadwolfs = (GameObject)Resources.Load("BwDqg/Modes/" + WolfsName[Radomint]);
                Wolfs = Instantiate(loadwolfs);
                Wolfslist.Add(Wolfs);


                // The x offset is in -3..2 and the y offset in -6..5; z stays at the depth of the
                // spawn point.
                int offsetX = UnityEngine.Random.Range(-3, 3);
                int offsetY = UnityEngine.Random.Range(-6, 6);

                Wolfs.transform.position = new Vector3(posObj.position.x + offsetX, posObj.position.y + offsetY, posObj.position.z);


            }







        }

    }







    public void Getpos()
    {

        Vector3 dis = transform.TransformDirection(Vector3.forward);
        // Removes the vertical part and normalizes, so pos lies 10 units ahead on the horizontal
        // plane. The same random value from -3..2 is then added to every axis; for example,
        // forward (0,0,1) with rdm 2 gives (2,2,12).
        dis.y = 0;
        dis = dis.normalized;  //归一化距离
        float distance = 10;   //距离适当调小,防止超出删除范围

        pos = dis * distance;

        int rdm = UnityEngine.Random.Range(-3, 3);
        /*把随机数添加到位置上*/
        pos = new Vector3(pos.x + rdm, pos.y + rdm, pos.z + rdm);
    }
}
