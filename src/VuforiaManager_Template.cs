/*
 * Loads Vuforia image-target datasets from persistent storage once Vuforia starts, and offers
 * camera and tracking helpers. Awake subscribes to VuforiaBehaviour's StartEvent, whose callback
 * runs LoadDataSet. That coroutine loads one dataset per MarkList entry, then UpdateImageTarget
 * renames every ImageTargetBehaviour and adds tracking handler components to it. UnLoadDataSet
 * reverses this, and m_DataSet and m_ImageTargetBehaviours carry the state between loading and
 * unloading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vuforia;

public class VuforiaManager_Template : MonoBehaviour
{
    private static VuforiaManager_Template _insttance = null;
    public static VuforiaManager_Template Instance
    {
        get
        {
            return _insttance;
        }
    }
    private ObjectTracker m_ObjectTracker;

    public ObjectTracker GetObjectTracker
    {
        get
        {
            return m_ObjectTracker;
        }
        set
        {
            m_ObjectTracker = value;
        }
    }
    /// <summary>
    /// Holds the last dataset created by LoadDataSet; while it is non-null, the load does not run
    /// again. UnLoadDataSet clears it.
    /// </summary>
    private DataSet m_DataSet;

    private ImageTargetBehaviour[] m_ImageTargetBehaviours;

    private bool b_LoadDataSet;

    private VuforiaManager_Template()
    {

    }
    private void Awake()
    {
        _insttance = this;
        // VuforiaBehaviour.Instance must already exist when Awake runs; tying the load to
        // StartEvent creates datasets only after Vuforia has started.
        VuforiaBehaviour.Instance.StartEvent += RegisterVuforiaStartedCallback;
    }

    void Start()
    {

    }

    void RegisterVuforiaStartedCallback()
    {
        StartCoroutine(LoadDataSet());
    }

    /// <summary>
    /// 加载数据集
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadDataSet()
    {
        //判断数据集为空
        if (VuforiaRuntimeUtilities.IsVuforiaEnabled() && m_DataSet == null)
        {
            // Each entry gets its own dataset from persistentDataPath/Name.xml, and all of them
            // stay active on the tracker. m_DataSet ends as the last one: entries A and B load
            // A.xml and B.xml and leave m_DataSet on B's dataset. An empty MarkList creates
            // nothing and leaves m_DataSet null.
            foreach (MarkModel lvo in MarkUrl.GetInstance().MarkList.Values)
            {
                string path = Application.persistentDataPath;
                Log.trace("加载识别图路径" + path);
                //实例化追踪器
                m_ObjectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
                //创建数据集
                m_DataSet = m_ObjectTracker.CreateDataSet();
                Debug.Log(lvo.Name);
                //标记激活
                b_LoadDataSet = m_DataSet.Load(path + "/" + lvo.Name + ".xml", VuforiaUnity.StorageType.STORAGE_ABSOLUTE);
                //激活数据集
                m_ObjectTracker.ActivateDataSet(m_DataSet);
            }
        }
        yield return null;

        yield return new WaitUntil(()=>{
            
            return FindObjectsOfType<ImageTargetBehaviour>() != null ;
            });
        UpdateImageTarget();

    }

    /// <summary>
    /// 更新ImageTarget行为
    /// </summary>
    void UpdateImageTarget()
    {
        //查找可追踪的ImageTarget基于图像目标组件
        m_ImageTargetBehaviours = FindObjectsOfType<ImageTargetBehaviour>();
        // Each call adds another DefaultTrackableEventHandler and TurnOffBehaviour to every
        // target, so a second call leaves duplicates; a target named card becomes cardTarget.
        for (int i = 0; i < m_ImageTargetBehaviours.Length; i++)
        {
            ImageTargetBehaviour tempImageTargetBehaviour = m_ImageTargetBehaviours[i];
            tempImageTargetBehaviour.name = m_ImageTargetBehaviours[i].ImageTarget.Name + "Target";
            tempImageTargetBehaviour.gameObject.AddComponent<DefaultTrackableEventHandler>();
            tempImageTargetBehaviour.gameObject.AddComponent<TurnOffBehaviour>();
        }
    }

    /// <summary>
    /// 卸载数据集
    /// </summary>
    /// <param name="imageTargetBehaviours"></param>
    public void UnLoadDataSet(ImageTargetBehaviour[] imageTargetBehaviours = null)
    {
        // With no argument, the behaviours from UpdateImageTarget are used; if both are null, no
        // behaviours are destroyed.
        if (m_ImageTargetBehaviours != null && imageTargetBehaviours == null)
        {
            imageTargetBehaviours = m_ImageTargetBehaviours;
        }
        // 判断Vuforia是否有效
        if (VuforiaRuntimeUtilities.IsVuforiaEnabled())
        {
            //设置对象追踪器
            ObjectTracker objectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
            //设置失效
            objectTracker.Stop();
            objectTracker.DeactivateDataSet(m_DataSet);
            //创建Vuforia数据集对象表的枚举器
            IEnumerable<DataSet> activeDataSets = objectTracker.GetActiveDataSets();
            // The active datasets are copied into a list first, so deactivating and destroying
            // them does not change the collection being enumerated.
            IEnumerator<DataSet> activeDataSetsEnumerator = activeDataSets.GetEnumerator();
            //创建一个list
            List<DataSet> toDestroyDataSets = new List<DataSet>();
            //把数据集对象放入list
            while (activeDataSetsEnumerator.MoveNext())
            {
                toDestroyDataSets.Add(activeDataSetsEnumerator.Current);
            }
            //遍历list
            for (int i = 0; i < toDestroyDataSets.Count; i++)
            {
                objectTracker.DeactivateDataSet(toDestroyDataSets[i]);
                objectTracker.DestroyDataSet(toDestroyDataSets[i], true);
            }
            // m_DataSet, deactivated above, is not among the active ones: it is destroyed here and
            // cleared, so the next LoadDataSet loads again.
            if (m_DataSet != null)
            {
                objectTracker.DestroyDataSet(m_DataSet, true);
            }
            m_DataSet = null;
            for (int i = 0; imageTargetBehaviours != null && i < imageTargetBehaviours.Length; i++)
            {
                // The true arguments here and in DestroyDataSet also remove the trackables and the
                // behaviours' GameObjects.
                TrackerManager.Instance.GetStateManager().DestroyTrackableBehavioursForTrackable(imageTargetBehaviours[i].Trackable, true);
            }
        }
    }


    /// <summary>
    /// 改变设备的对焦模式
    /// 摄像头持续对焦
    /// </summary>
    /// <returns></returns>
    public IEnumerator SetFocusMode()
    {
        // Triggers one autofocus, waits half a second, then switches to continuous autofocus.
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
        yield return new WaitForSeconds(0.5f);
        CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
    }

    /// <summary>
    /// 设置摄像头的方向(player 视口需要一起设置
    ///  CameraDevice.CameraDirection.CAMERA_BACK
    ///  CameraDevice.CameraDirection.CAMERA_FRONT
    /// </summary>
    /// <param name="CameraDirection"></param>
    public void SetCameraDirection(CameraDevice.CameraDirection CameraDirection)
    {

        // The camera is stopped and deinitialised before it is initialised with the new direction
        // and started again.
        CameraDevice.Instance.Stop();
        CameraDevice.Instance.Deinit();

        CameraDevice.Instance.Init(CameraDirection);
        CameraDevice.Instance.Start();
    }



    IEnumerator shuaxin()
    {
        yield return new WaitForEndOfFrame();
        // Rolls the main camera 180 degrees about Z after the current frame.
        Camera.main.transform.localEulerAngles = new Vector3(0, 0, 180);
    }

    /// <summary>
    /// 可以同时识别多个图片
    /// 设置追踪图片的个数
    /// 超过提示
    /// </summary>
    /// <param name="TrackedCount"></param>
    public void SetTrackedImageCount(int TrackedCount)
    {
        // Vuforia hint that limits how many image targets are tracked at once.
        VuforiaUnity.SetHint(VuforiaUnity.VuforiaHint.HINT_MAX_SIMULTANEOUS_IMAGE_TARGETS, TrackedCount);
    }

    /// <summary>
    /// 可以同时识别多个图片
    /// 设置追踪模型物体的个数
    /// 超过提示
    /// </summary>
    /// <param name="TrackedCount"></param>
    public void SetTrackedObjectCount(int TrackedCount)
    {
        VuforiaUnity.SetHint(VuforiaUnity.VuforiaHint.HINT_MAX_SIMULTANEOUS_OBJECT_TARGETS, TrackedCount);
    }
}
