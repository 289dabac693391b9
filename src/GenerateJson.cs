/*
 * Walks each Transform in the g list and writes its layout to a JSON file named after it. Start
 * hands each root to CycleAllChild, which records the root, its children and grandchildren in the
 * shared jsonData dictionary through AddDictionary. It then serialises the dictionary with
 * MiniJSON and writes it out. jsonData is then replaced, so the next root starts empty. Only two
 * levels below each root are recorded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class GenerateJson : MonoBehaviour
{
    public List<Transform> g = new List<Transform>();
    string[] typeTex = new string[] { "_MainTex", "_BumpMap"};
    Dictionary<string, object> jsonData = new Dictionary<string, object>();
    void Start()
    {
        for (int i = 0; i < g.Count; i++)
        {
            CycleAllChild(g[i]); 
            // Resetting after each root keeps one root's entries out of the next file.
            jsonData.Clear();
            jsonData = new Dictionary<string, object>();

        }
    }

    void Update()
    {

    }
    void CycleAllChild(Transform g)
    {         
        // The root's own Name, Position and Rotation go in at the top level, beside its children's
        // entries keyed by child name.
        AddDictionary(ref jsonData, g);
        foreach (Transform i in g)
        {       
            //有子物体
            if (i.childCount > 0)
            {
                // A child that has children of its own is stored only as a map of its
                // grandchildren, without its own Name or transform, and deeper levels are not
                // visited.
                Dictionary<string, object> child = new Dictionary<string, object>();
                foreach (Transform ii in i)
                {
                    
                    Dictionary<string, object> cd = new Dictionary<string, object>();
                    AddDictionary(ref cd, ii);
                  
                    // Among siblings with the same name, only the first is kept.
                    if (!child.ContainsKey(ii.name))
                    {
                        child.Add(ii.name, cd);                       
                    }

                }
                if (!jsonData.ContainsKey(i.name))
                {
                    jsonData.Add(i.name, child);
                }
            }//没有子物体
            else
            {           
                Dictionary<string, object> cd = new Dictionary<string, object>();
                AddDictionary(ref cd, i);

                // The key check also skips a child whose name matches a key already at the top
                // level, such as Name or _MainTex.
                if (!jsonData.ContainsKey(i.name))
                {
                    jsonData.Add(i.name, cd);
                }
            }
        }
        print(JsonSerialize(jsonData));
        WriterFile(JsonSerialize(jsonData),g.name);  
    }

    /// <summary>
    /// 组织字典类型数据
    /// </summary>
    /// <param name="child"></param>
    /// <returns></returns>
    void AddDictionary(ref Dictionary<string, object> jsondD, Transform child)
    {         
        jsondD.Add("Name", child.name);
        // Local position and rotation are stored, so the values are relative to each object's
        // parent.
        jsondD.Add("Position", child.localPosition);
        jsondD.Add("Rotation", child.localRotation);
        //有材质有贴图
        if (child.GetComponent<Renderer>())
        {
        
            foreach (string type in typeTex)
            {
                // A texture name is added under the shader property name only when the shared
                // material has that property and a texture is assigned to it.
                if (child.GetComponent<Renderer>().sharedMaterial &&
                    child.GetComponent<Renderer>().sharedMaterial.HasProperty(type))
                {
               
                    if (child.GetComponent<Renderer>().sharedMaterial.GetTexture(type))
                    {                       
                        jsondD.Add(type, child.GetComponent<Renderer>().sharedMaterial.GetTexture(type).name);
                    }
                    Debug.Log(child.name);
                }
            }    
        }        

    }

    /// <summary>
    /// 序列化成Json字符串
    /// </summary>
    /// <param name="jsonD"></param>
    /// <returns></returns>
    string JsonSerialize(Dictionary<string, object> jsonD)
    {
        return MiniJSON.Json.Serialize(jsonD);
    }

    /// <summary>
    /// 写文件
    /// </summary>
    /// <param name="json"></param>
    void WriterFile(string json,string fileName)
    {
       
        // The file is named after the root, so two roots with the same name write to the same file
        // and the last one wins.
        StreamWriter sw = new StreamWriter("D:\\json/" + fileName+".json");
        sw.Write(json);
        sw.Close();
        print("成功！");
    }
}
