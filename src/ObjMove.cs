/// <summary>
/// 物体相对屏幕的方向
/// </summary>
public enum ObjMove
{
    idle,
    up,
    down,
    left,
    right,
}
