/*
 * Single shared holder for the gallery Transform, a list of GameObjects, and two flags that start
 * as true.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelObj
{
    private Transform _galleryObj;
    public List<GameObject> objList = new List<GameObject>();
    public bool ModeState = true;//开关是否在橱窗 默认在橱窗
    private ModelObj() { }
    private static ModelObj _instance = null;
    public static ModelObj GetInstance()
    {
        if (_instance == null)
        {
            _instance = new ModelObj();
        }
        return _instance;
    }
    public bool LoadAsset = true;//是否加载资源
    public void setGalleryObj(Transform _obj)
    {
        _galleryObj = _obj;
    }
    public Transform getGalleryObj()
    {
        return _galleryObj;
    }
    public void clearModelObj()
    {
        // Only the Transform is cleared; objList, ModeState and LoadAsset keep their values.
        this._galleryObj = null;//橱窗模型
    }
}
