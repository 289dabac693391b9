/*
 * Tracks the current and pending scene names and a history list of visited scenes in one shared
 * instance. A move records the target, frees downloaded bundles, then loads either the loading
 * scene or the target directly, and the current name only changes when loadingFinish runs. Going
 * back drops the last two history entries and re-runs the earlier one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SceneCenter
{
    //跳转场景名称
    private string _currentSceneName;
    private string _nextSceneName;
    //是否使用异步加载方式
    private bool _isAsynLoad = true;
    //加载过程中的过渡场景
    public string loadSceneName = "Initialize";

    /// <summary>
    /// 场景记录
    /// </summary>
    private ArrayList _sceneHistory = new ArrayList();

    //单例类控制
    private SceneCenter()
    {
    }

    private static SceneCenter _instance = null;

    public static SceneCenter GetInstance()
    {
        if (_instance == null)
        {
            _instance = new SceneCenter();
        }
        return _instance;
    }

    //初始化场景名称
    public void init(string name)
    {
        if (_currentSceneName == null)
        {
            _currentSceneName = name;
            _sceneHistory.Add(name);
        }
    }

    //获取当前场景名称
    public string getCurrentSceneName()
    {
        return _currentSceneName;
    }

    //获取下一个场景名称
    public string getNextSceneName()
    {
        return _nextSceneName;
    }

    /// <summary>
    /// 场景跳转
    /// </summary>
    /// <param name="name">场景名称</param>
    /// <param name="isAsyn">是否进行异步加载</param>
    /// <param name="isAnimation">是否使用过渡动画</param>
    public void runScene(string name, bool isAsyn = true, bool isAnimation = true)
    {
        // The very first call only records the starting scene in history and loads nothing.
        if (_currentSceneName == null)
        {
            init(name);
            return;
        }
        _isAsynLoad = isAsyn;
        _nextSceneName = name;
        _sceneHistory.Add(name);
        InitModel.GetInstance().getDownLoadObj().ClearBundleCache();//调用这个方法是为了释放掉加载的ab包
        if (isAnimation)
        {
            // Only the transition scene is loaded here, and the target stays in _nextSceneName for
            // getNextSceneName until loadingFinish promotes it.
            SceneManager.LoadScene(loadSceneName);
        }
        else
        {
            SceneManager.LoadScene(name);
            loadingFinish();
        }
    }

    //回退到上一个场景
    public void backToLastScene(bool isAsyn = true, bool isAnimation = true)
    {
        int lenght = _sceneHistory.Count;
        if (lenght >= 2)
        {
            // With history [A, B, C] this picks B and removes B and C, then runScene appends B
            // again, leaving [A, B].
            string name = _sceneHistory[lenght - 2].ToString();
            //移除记录的页面
            _sceneHistory.RemoveRange(lenght - 2, 2);
            runScene(name, isAsyn, isAnimation);
        }
    }

    public void loadingFinish()
    {
        _currentSceneName = _nextSceneName;
        _nextSceneName = null;
    }
}
