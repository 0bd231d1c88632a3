using UnityEngine;

/// <summary>
/// IdxPos is the number shown in the cell, from 1; the default value, IdxPos 0, is no number.
/// </summary>
public struct AreaNum
{
    public int IdxPos;      // 해당 영역에 표시되는 순서 번호 ( 1부터 시작, 1은 시작점 )
    public int AreaNumber;  // 해당 인덱스가 속하는 곳이 몇 번 째 영역인지.
}
