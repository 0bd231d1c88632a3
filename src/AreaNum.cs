using UnityEngine;

/// <summary>
/// The default value has IdxPos 0, which reads as First, not None.
/// </summary>
public struct AreaNum
{
    public int IdxPos;      // 인덱스 맨 앞이면 ( First == 0 ) | 중간이면 ( Center == 1 ) | 맨 끝이면 ( End == 2 ) | True가 아니면 (None == 3)
    public int AreaNumber;  // 해당 인덱스가 속하는 곳이 몇 번 째 영역인지.
}
