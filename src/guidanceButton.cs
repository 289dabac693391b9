/*
 * When the pointer leaves this UI element, it hides jianbian and shows weicaozl on
 * openqiuqiuUIManage; pressing and releasing do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class guidanceButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    /// <summary>
    /// Empty, but required by IPointerDownHandler.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
    }
    /// <summary>
    /// 点击退出后
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerExit(PointerEventData eventData)
    {
        openqiuqiuUIManage.GetInstance().jianbian.gameObject.SetActive(false);
        openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(true);
    }
    public void OnPointerUp(PointerEventData eventData)
    {

    }
}
