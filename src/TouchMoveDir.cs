/// <summary>
/// 滑动方向
/// </summary>
public enum TouchMoveDir
{
    up,
    down,
    left,
    right,
}
