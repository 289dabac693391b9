/*
 * Runs the slot-machine lucky draw on the object it sits on. TrueGame and FalseGame are coroutines
 * that follow the same timeline: a one-second Trials screen, then the machine shown and its
 * Animator set to "Start", a 2.5-second pause, the three wheels sent to their results, a
 * six-second wait, and finally the "true" or "false" state with the person objects and a closing
 * sound. TrueGame stops every wheel on one shared symbol. FalseGame builds its symbols from
 * distinct numbers in rangeNumList, so at least one wheel always differs. RangeResult turns a
 * symbol into an angle and TurntableGOTO spins one wheel to it; all of them share the clip
 * AudioSource and the Mp3 array.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Timers;

public class SlotMachineManage : MonoBehaviour
{
    /// <summary>
    /// Last FalseGame draw, 0 to 2, which picks the losing wheel pattern.
    /// </summary>
    public int FalseRandomdish;

    /// <summary>
    /// Last TrueGame draw, 1 to 5, which is the symbol all three wheels stop on.
    /// </summary>
    public int TrueRandomdish;
    
    /// <summary>
    /// TurntableGOTO compares against these three wheels to stagger their starts: lun2 by 0.5 s and
    /// lun3 by 1.5 s.
    /// </summary>
    public GameObject lun1;

    public GameObject lun2;

    public GameObject lun3;

    public int num;

    /// <summary>
    /// Distinct symbols added by GetRangeNum; FalseGame reads only entries 0, 1 and 2.
    /// </summary>
    public List<int> rangeNumList;

    public GameObject[] person;

    public GameObject[] SlotMachine;

    public GameObject LHJ_ChuChangParticles;
    /// <summary>
    /// Needs at least five clips: 0 when the machine appears, 1 at each wheel start, 2 when a wheel
    /// stops, 3 after a win and 4 after a loss.
    /// </summary>
    public AudioClip[] Mp3;

    public AudioSource clip;

    // 1、声明一个静态的自身对象
    private static SlotMachineManage _instance = null;

    // 2、构造函数
    private SlotMachineManage()
    {
    }

    // 3、提供方法 和 属性 都为静态的

    public static SlotMachineManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new SlotMachineManage();
        }
        return _instance;
    }

    /// <summary>
    /// SlotMachine entries are not null-checked, so every entry must be assigned; both groups stay
    /// hidden until a game coroutine shows them.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < SlotMachine.Length; i++)
        {
            SlotMachine[i].gameObject.SetActive(false);
        }

        _instance = this;
        if (person != null)
        {
            for (int i = 0; i < person.Length; i++)
            {
                person[i].gameObject.SetActive(false);//绚丽
            }
        }
    }

    void Start()
    {
     
    }

    void Update()
    {

    }

    public void LHJ_ChuChangParticlesstart()
    {
        LHJ_ChuChangParticles.gameObject.SetActive(true);
    }

    public void StartGame()
    {
        this.gameObject.GetComponent<Animator>().Play("Start");
    }

    public IEnumerator TrueGame()
    {
        QQGameModesManage.GetInstance().Trials.SetActive(true);
        yield return new WaitForSeconds(1);
        clip.clip = Mp3[0];
        clip.Play();
        for (int i = 0; i < SlotMachine.Length; i++)
        {
            SlotMachine[i].gameObject.SetActive(true);
        }
        QQGameModesManage.GetInstance().Trials.SetActive(false);
        this.gameObject.GetComponent<Animator>().Play("Start");
        yield return new WaitForSeconds(2.5f);
        // Integer Random.Range excludes the upper bound, so this gives 1 to 5, one value for each
        // symbol RangeResult handles.
        TrueRandomdish = Random.Range(1, 6);
        if (TrueRandomdish == 1)
        {
            // Sending every wheel the same symbol makes the win; for example, a draw of 3 turns
            // all three wheels to 180 degrees.
            RangeResult(lun1, 1);
            RangeResult(lun2, 1);
            RangeResult(lun3, 1);
        }
        if (TrueRandomdish == 2)
        {
            RangeResult(lun1, 2);
            RangeResult(lun2, 2);
            RangeResult(lun3, 2);
        }
        if (TrueRandomdish == 3)
        {
            RangeResult(lun1, 3);
            RangeResult(lun2, 3);
            RangeResult(lun3, 3);
        }
        if (TrueRandomdish == 4)
        {
            RangeResult(lun1, 4);
            RangeResult(lun2, 4);
            RangeResult(lun3, 4);
        }
        if (TrueRandomdish == 5)
        {
            RangeResult(lun1, 5);
            RangeResult(lun2, 5);
            RangeResult(lun3, 5);
        }

        // Six seconds covers the slowest wheel: lun3 waits 1.5 s, spins for 3 s and settles for 1
        // s, so it stops 5.5 s after the draw.
        yield return new WaitForSeconds(6);

        if (person != null)
        {
            this.gameObject.GetComponent<Animator>().Play("true");
            for (int i = 0; i < person.Length; i++)
            {
                person[i].gameObject.SetActive(true);//绚丽
            }
            clip.clip = Mp3[3];
            clip.Play();
        }
    }

    public IEnumerator FalseGame()
    {
        if (this.gameObject != null)
        {
            QQGameModesManage.GetInstance().Trials.SetActive(true);
            yield return new WaitForSeconds(1);
            clip.clip = Mp3[0];
            clip.Play();
            for (int i = 0; i < SlotMachine.Length; i++)
            {
                SlotMachine[i].gameObject.SetActive(true);
            }
            QQGameModesManage.GetInstance().Trials.SetActive(false);
            this.gameObject.GetComponent<Animator>().Play("Start");
            yield return new WaitForSeconds(2.5f);
            // Picks one of three losing layouts.
            FalseRandomdish = Random.Range(0, 3);
            if (FalseRandomdish == 0)
            {
                // Three calls add three distinct symbols. With a fresh list of 4, 2, 5, layout 0
                // shows 4-2-5, layout 1 shows 2-2-4 and layout 2 shows 2-4-4.
                GetRangeNum();
                GetRangeNum();
                GetRangeNum();
                RangeResult(lun1, rangeNumList[0]);
                RangeResult(lun2, rangeNumList[1]);
                RangeResult(lun3, rangeNumList[2]);
            }
            if (FalseRandomdish == 1)
            {
                GetRangeNum();
                GetRangeNum();
                GetRangeNum();
                RangeResult(lun1, rangeNumList[1]);
                RangeResult(lun2, rangeNumList[1]);
                RangeResult(lun3, rangeNumList[0]);
            }
            if (FalseRandomdish == 2)
            {
                GetRangeNum();
                GetRangeNum();
                GetRangeNum();
                RangeResult(lun1, rangeNumList[1]);
                RangeResult(lun2, rangeNumList[0]);
                RangeResult(lun3, rangeNumList[0]);
            }
            yield return new WaitForSeconds(6);

            if (person != null)
            {
                // Same closing as TrueGame, but with the "false" state and Mp3[4].
                this.gameObject.GetComponent<Animator>().Play("false");
                for (int i = 0; i < person.Length; i++)
                {
                    person[i].gameObject.SetActive(true);//绚丽
                }
                clip.clip = Mp3[4];
                clip.Play();
            }
        }
    }

    /// <summary>
    /// 抽奖红包
    /// </summary>
    public void SlotMachineRedpacke()
    {
        // The red-packet screen opens first; destroying the object then ends any coroutines still
        // running on this component.
        openqiuqiuUIManage.GetInstance().RedpackettwoUI();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 获取不重复随机数
    /// </summary>
    void GetRangeNum()
    {
        // Keeps the 1 to 5 value only if it is not already listed; otherwise it recurses to draw
        // again, so each call adds exactly one new value.
        num = Random.Range(1, 6);
        if (!rangeNumList.Contains(num))
        {
            rangeNumList.Add(num);
        }
        else
        {
            GetRangeNum(); 
        }
    }
    /// <summary>
    /// 转盘停靠的数字
    /// </summary>
    void RangeResult(GameObject mObj, int mIndex)
    {
        // Symbols map to X angles: 1 is 0, 2 is 60, 3 is 180, 4 is 240 and 5 is 300 degrees; any
        // other index starts no spin.
        switch (mIndex)
        {
            case 1:
                StartCoroutine(TurntableGOTO(mObj, new Vector3(0, 0, 0), 3, 1));
                break;
            case 2:
                StartCoroutine(TurntableGOTO(mObj, new Vector3(60f, 0, 0), 3, 1));
                break;
            case 3:
                StartCoroutine(TurntableGOTO(mObj, new Vector3(180f, 0, 0), 3, 1));
                break;
            case 4:
                StartCoroutine(TurntableGOTO(mObj, new Vector3(240f, 0, 0), 3, 1));
                break;
            case 5:
                StartCoroutine(TurntableGOTO(mObj, new Vector3(300f, 0, 0), 3, 1));
                break;
        }
    }
    /// <summary>
    /// 转盘转动速度 1倍速度:Rotation目标角度 ATime时间 BTime 减速时间
    /// </summary>
    /// <param name="Obj"></param>
    /// <param name="Rotation"></param>
    /// <param name="ATime"></param>
    /// <param name="BTime"></param>
    /// <returns></returns>
    IEnumerator TurntableGOTO(GameObject Obj, Vector3 Rotation, float ATime, float BTime)
    {
        // All three wheels are started in the same frame, so the shared source restarts Mp3[1]
        // three times.
        clip.clip = Mp3[1];
        clip.Play();
        if (this.gameObject != null && Obj != null)
        {
            if (Obj == lun1)
            {
              
            }
            else if(Obj==lun2)
            {
                yield return new WaitForSeconds(0.5f);
            }
            else if(Obj==lun3)
            {
                yield return new WaitForSeconds(1.5f);
            }
            // Ten full turns (3600 degrees) at constant speed over ATime. Its OnComplete then
            // turns linearly to the target over BTime and plays Mp3[2] at the origin, independent
            // of the shared source.
            Obj.transform.DOLocalRotate(new Vector3(3600, 0, 0), ATime, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
            {
                Obj.transform.DOLocalRotate(Rotation, BTime, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(() =>
                {
                    AudioSource.PlayClipAtPoint(Mp3[2], Vector3.zero);
                });
            });
            yield return null;
        }
    }
    public void stopIEnumerator()
    {
        StopAllCoroutines();
    }
}
