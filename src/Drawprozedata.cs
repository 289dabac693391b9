/*
 * Holds the result of a coupon query in a plain singleton. initDate copies the success flag and
 * text fields from a parsed dictionary, and the getters pass them to other code until the next
 * initDate or setsuccess.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class Drawprozedata
{
    private Drawprozedata()
    {
    }

    private static Drawprozedata _instance = null;
    public static Drawprozedata GetInstance ()
    {
        if (_instance == null)
        {
            _instance = new Drawprozedata();
        }

        return _instance;
    }

    private bool success;

    private string templateName;

    private string templateType;

    private string templateTag;

    private string deductionAmount;

    private string batchDesc;
    void Start()
    { }

    void Update()
    { }
    /// <summary>
    /// 查询接口数据
    /// </summary>
    /// <param name="urlDateJson"></param>
    /// 
    public void initDate(Dictionary<string, object> urlDateJson)
    {
        // All text fields are cleared first, so a new query never shows values from the previous
        // one; templateType is cleared here but never read from the dictionary.
        templateName = string.Empty;
        templateType = string.Empty;
        deductionAmount = string.Empty;
        batchDesc = string.Empty;
        templateTag = string.Empty;
        if (urlDateJson != null)
        {
            // The dictionary indexer requires every key read below to be present, and a missing
            // key throws. A key that is present with a null value leaves its field empty, or sets
            // success to false.
            if (urlDateJson["success"] !=null)
            {
                // Boolean.Parse ignores case, so True and true both parse, while any other text
                // throws a FormatException.
                success = Boolean.Parse(urlDateJson["success"].ToString());
                Debug.Log(success);
            }
            else
            {
                success = false;
            }


            if (urlDateJson["templateName"] != null)
            {
                templateName = urlDateJson["templateName"].ToString();
                Debug.Log(templateName);
            }

            if (urlDateJson["templateTag"] != null)
            {

                templateTag = urlDateJson["templateTag"].ToString();

                Debug.Log(templateTag);
            }

            if (urlDateJson["deductionAmount"] != null)
            {

                deductionAmount = urlDateJson["deductionAmount"].ToString();
                Debug.Log(deductionAmount);
            }


            if (urlDateJson["batchDesc"] != null)
            {
                batchDesc = urlDateJson["batchDesc"].ToString();

                Debug.Log(batchDesc);
            }
            
        }
        else
        {
            // A null dictionary counts as a failed query and leaves every text field empty.
            success = false;
        }


    }


    //set
    public void setsuccess(bool _success)
    {
        // Overrides the flag set by initDate without touching the text fields.
        success = _success;
    }


    //get
    /// <summary>
    /// 获取数据
    /// </summary>

    public bool getsuccess()
    {
        return success;
    }
    public string gettemplateName()
    {
        return templateName;
    }
    public string gettemplateType()
    {
        return templateType;
    }
    public string gettemplateTag()
    {
        return templateTag;
    }
    public string getdeductionAmount()
    {
        return deductionAmount;
    }
    public string getbatchDesc()
    {
        return batchDesc;
    }
}
