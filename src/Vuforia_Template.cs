/*
 * Loads image-target datasets by polling from Update. Once Vuforia is enabled, while Bool_Loaded is
 * false, it creates and activates one dataset per MarkList entry, prepares the scene's
 * ImageTargetBehaviours and sets Bool_Loaded.
 */
using UnityEngine;
using Vuforia;

public class Vuforia_Template : MonoBehaviour
{
    private DataSet m_Dataset; //实例化数据集

    ObjectTracker tracker;

    private bool Bool_Loaded = false;

    private ImageTargetBehaviour[] m_ImageTargetBehaviours;

    void Awake()
    {
    }

    void Update()
    {
        LoadDataset();
    }

    void RegisterVuforiaStartedCallback()
    {
        LoadDataset();
    }

    /// <summary>
    /// 加载数据集
    /// </summary>
    void LoadDataset()
    {
        // 判断Vuforia识别图是否有效，还有是否已经加载过了
        if (VuforiaRuntimeUtilities.IsVuforiaEnabled() && !Bool_Loaded)
        {
            foreach (MarkModel lvo in MarkUrl.GetInstance().MarkList.Values)
            {
                //实例化对象追踪器
                tracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
                //创建数据集
                m_Dataset = tracker.CreateDataSet();

                //标记激活
                string path = Application.persistentDataPath;
                m_Dataset.Load(path + "/" + lvo.Name + ".xml", VuforiaUnity.StorageType.STORAGE_ABSOLUTE);
                //激活数据集
                tracker.ActivateDataSet(m_Dataset);
            }
            UpdateImageTarget();
            // Loaded once, even where a file fails or MarkList is empty, so no later frame
            // creates the datasets or adds the handler components again.
            Bool_Loaded = true;
        }
    }

    /// <summary>
    /// 更新图像目标
    /// </summary>
    void UpdateImageTarget()
    {
        m_ImageTargetBehaviours = FindObjectsOfType<ImageTargetBehaviour>();
        for (int i = 0; i < m_ImageTargetBehaviours.Length; i++)
        {
            ImageTargetBehaviour tempImageTargetBehaviour = m_ImageTargetBehaviours[i];
            // A target's name becomes its ImageTarget name followed by "Target".
            tempImageTargetBehaviour.name = m_ImageTargetBehaviours[i].ImageTarget.Name + "Target";
            tempImageTargetBehaviour.gameObject.AddComponent<DefaultTrackableEventHandler>();
            tempImageTargetBehaviour.gameObject.AddComponent<TurnOffBehaviour>();
        }
    }
}
