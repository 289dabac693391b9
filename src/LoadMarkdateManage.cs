/*
 * Downloads each marker's .dat, .xml and .txt files into Application.persistentDataPath, then
 * opens the ARdemo scene. Awake posts the channel and member id to getMarkBasicData, and the
 * reply's _data list, delivered by the getMarkBasicData event, drives loadMarkdat. For each marker
 * it registers a MarkModel in MarkUrl, makes that marker MarkUrl's current one, and chains
 * loadMarkxml and loadMarkTxt. Those two read the URLs and file name from that shared MarkUrl
 * state. The txt file's _data records are also stored in MarkTxtdate, keyed by name.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class LoadMarkdateManage : MonoBehaviour {
    
    /// <summary>
    /// Holds the marker records from the last reply; loadMarkdat iterates over it, so it must be
    /// set before that coroutine starts.
    /// </summary>
    List<object> awadlict;
    List<object> Txtawadlict;
    
   
    void OnEnable(){ EventCenter.AddEventListener(EEvent.getMarkBasicData, recevieMarkdataUrlMsg); }
    void OnDisable(){ EventCenter.RemoveEventListener(EEvent.getMarkBasicData, recevieMarkdataUrlMsg); }

    // Use this for initialization
    void Start () {
         
        
    }
    private void Awake()
    {
        UserModelJson usermodel = new UserModelJson();
        usermodel.channel = UserModel.GetInstance().getchannel();
        usermodel.memberId = UserModel.GetInstance().getmemberId();
        Proxy.getMarkBasicData(UrlPath.Markjson, LitJson.JsonMapper.ToJson(usermodel));
    }
    // Update is called once per frame
    void Update () {
		
	}
    private void recevieMarkdataUrlMsg(Events e)
    {
        if (e.Data != null)
        {
            
            Dictionary<string, object> urlDateJson = (Dictionary<string, object>)e.Data;          
            awadlict = urlDateJson["_data"] as List<object>;
            StartCoroutine(loadMarkdat());
        }
    }

    IEnumerator loadMarkdat() {

        // Markers are handled one at a time. Each nested coroutine is awaited, so MarkUrl's
        // current-marker fields are not replaced until all three files for this marker are done.
        foreach (object item in awadlict)
        {
            Dictionary<string, object> dictaward = item as Dictionary<string, object>;
            MarkModel m = new MarkModel();
            m.Id = System.Convert.ToInt32(dictaward["markerId"]);
            m.Name = System.Convert.ToString(dictaward["markerName"]);
            m.DatURL=System.Convert.ToString(dictaward["markerDatUrl"]);
            m.XmlURL = System.Convert.ToString(dictaward["markerXmlUrl"]);
            m.TxtURL = System.Convert.ToString(dictaward["markerTxtUrl"]);
            // Dictionary.Add throws if the markerId is already in MarkList, which ends this
            // coroutine before the scene change.
            MarkUrl.GetInstance().MarkList.Add(m.Id,m);
            
            Log.trace("给MARK里添加的ID=" + MarkUrl.GetInstance().MarkList[m.Id].Id);
            MarkUrl.GetInstance().initDate(dictaward);
            WWW www = new WWW(MarkUrl.GetInstance().getMarkDat());
            
            yield return www;

            // If the .dat download fails, the xml and txt steps are skipped for this marker and
            // the loop moves on to the next one.
            if (www.error == null)
            {//存储这个文件  

                var _dat = www.bytes;
                var len = _dat.Length;
                CreateFileMark(Application.persistentDataPath + "/" + MarkUrl.GetInstance().getMarkName() + ".dat", _dat, len);
                yield return StartCoroutine(loadMarkxml());
            }
        }
        // The scene change runs after the loop whether or not any download failed.
        SceneCenter.GetInstance().runScene("ARdemo",false,false);
    }

    IEnumerator loadMarkxml() {
        WWW w = new WWW( MarkUrl.GetInstance().getMarkXml());//下载 
        yield return w;

        if (w.error==null)
        {//存储这个文件  

            var _dat = w.bytes;
            var len = _dat.Length;
            CreateFileMark(Application.persistentDataPath + "/" + MarkUrl.GetInstance().getMarkName() + ".xml", _dat, len);

            // The txt step runs only if the xml download succeeded.
            yield return StartCoroutine(loadMarkTxt());
        }
    }
    IEnumerator loadMarkTxt()
    {
        WWW w = new WWW(MarkUrl.GetInstance().getMarkTXT());//下载 
        yield return w;

        if (w.error == null)
        {//存储这个文件  

            var _dat = w.bytes;
            var len = _dat.Length;
            CreateFileMark(Application.persistentDataPath + "/" + MarkUrl.GetInstance().getMarkName() + ".txt", _dat, len);
            Dictionary<string, object> arr = GameUtil.JsonDeserializeDics(w.text);
            Txtawadlict = arr["_data"] as List<object>;
            foreach (object item in Txtawadlict)
            {
                Dictionary<string, object> dictaward = item as Dictionary<string, object>;
                //初始化URL数据
                MarkTxt M = new MarkTxt();
                M.Name = System.Convert.ToString(dictaward["name"]);
                M.MarkerName = System.Convert.ToString(dictaward["markerName"]);
                M.Size = System.Convert.ToString(dictaward["size"]);
                // A name already in the dictionary makes Add throw, which ends the whole download
                // chain.
                MarkTxtdate.GetInstance().Name.Add(M.Name, M);

                Log.trace("给MARK里添加的Txt=" + MarkTxtdate.GetInstance().Name[M.Name].Name);
            }
        }
    }
    void CreateFileMark(string path,byte [] info, int length) {
        // Adding a trailing separator stops a sibling folder that shares the prefix, such as
        // persistentDataPath followed by "2", from passing the check. Paths that resolve outside
        // the folder, for example a marker name containing "../", are logged and not written.
        string baseDir = Path.GetFullPath(Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(path);
        if (!fullPath.StartsWith(baseDir, System.StringComparison.Ordinal))
        {
            Log.trace("文件路径不在存储目录内=" + path);
            return;
        }
        FileInfo fileInfo = new FileInfo(fullPath);//设置创建文件的路径接
        // FileInfo.Delete does not raise an error when the file does not exist yet.
        fileInfo.Delete();//先删除原有的文件保证里面的内容都是新的
        System.IO.Stream f = fileInfo.Create();
        f.Write(info, 0, length);
        f.Close();
        f.Dispose();
        // this.name is the name of the GameObject this component is on, not the file name.
        Log.trace("存入文件路径="+path+"存入文件名字="+this.name);
    }
    void CreateFile(string path, string name, string info)
    {
        FileInfo fileInfo = new FileInfo(path + "/" + name);//设置创建文件的路径接
        fileInfo.Delete();//先删除原有的文件保证里面的内容都是新的
        StreamWriter sw = fileInfo.CreateText();//然后创建此名子的文件
        sw.WriteLine(info);//写入内容
        sw.Close();//释放内存
        sw.Dispose();
    }

    public void cleardata() {
        awadlict = null;
        Txtawadlict = null;
    }
}
