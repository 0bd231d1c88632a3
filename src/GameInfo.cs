/*
 * Holds one stage's data: a game number, a list of areas keyed by position, a list of link values,
 * and completion and lock flags. Load reads it from two token arrays and Save writes one text line
 * in the matching layout, so the two must change together.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class GameInfo {

    int gameNum = 1;
    public int GameNum_ { get { return gameNum; } set { gameNum = value; } }
    List<AreaNum> listNum = new List<AreaNum>();
    public List<AreaNum> ListNum_ { get { return listNum; } }

    List<int> listConnectInfo = new List<int>();
    public List<int> ListConnectInfo_ { get { return listConnectInfo; } } 

    bool isComplete = false;
    public bool IsComplete_ { get { return isComplete; } set { isComplete = value; } }
    bool isLock = false;
    public bool IsLock_ { get { return isLock; } set { isLock = value; } }

    public bool 순서_존재확인(int nIdxPos)
    {
        return listNum.Exists(x => x.IdxPos == nIdxPos);
       
    }

    public int 순서로_영역번호찾기(int nIdxPos)
    {
      // Find returns the default AreaNum, area 0, when no entry matches; call 순서_존재확인 first.
      return  listNum.Find(x => x.IdxPos == nIdxPos).AreaNumber;
    }

    /// <summary>
    /// Load expects the layout Save writes. Front tokens 0 and 1 are the pack and stage numbers,
    /// which are skipped here. Example: front "1 2 7 2 3 5" with back "1 12" loads game 7, area 3
    /// at position 1, area 5 at position 2, and link 12.
    /// </summary>
    public void Load(ref string[] pArrFront, ref string[] pArrBack)
    {
        gameNum = int.Parse(pArrFront[2]);
        int totalCount = int.Parse(pArrFront[3]);

        int connectInfo = int.Parse(pArrBack[0]);

        // Areas and links load on their own, so a stage with areas but no links keeps its areas.
        if (totalCount > 0 || connectInfo > 0)
        {
            for (int i = 0; i < totalCount; i++)
            {
                AreaNum an = new AreaNum();
                // Positions are renumbered 1, 2, 3 in list order because Save does not write
                // IdxPos, so gaps left by 거점정보추가하기 are lost on reload.
                an.IdxPos = i+1;
                // int.Parse throws on a non-numeric token, and a count larger than the number of
                // tokens present throws an index error.
                an.AreaNumber = int.Parse(pArrFront[4 + i]);
                listNum.Add(an);
            }

            for (int i = 0; i < connectInfo; i++)
            {
                listConnectInfo.Add(int.Parse(pArrBack[1 + i]));
            }
        }
    }

    public void Save(System.IO.StreamWriter file, int nPackNum, int nStageNum)
    {
        string data = nPackNum.ToString() + " " + nStageNum.ToString() + " " + gameNum.ToString() + " ";

        
        data += listNum.Count.ToString();
        for (int i = 0; i < listNum.Count; i++)
        {
            data = data + " " + listNum[i].AreaNumber.ToString();
        }

        data += ";";

        data += listConnectInfo.Count.ToString();
        for (int i = 0; i < listConnectInfo.Count; i++)
        {
            data = data + " " + listConnectInfo[i].ToString();
        }

        file.WriteLine("{0}", data);
    }

    public void 완료정보저장(bool bComplete)
    {
    }


    public void 거점정보추가하기(int nPos, int nAreaNum)
    {
        AreaNum an = new AreaNum();
        an.IdxPos = nPos;
        an.AreaNumber = nAreaNum;
        listNum.Add(an);
    }

    public void 연결정보추가하기(int nConnectInfo)
    {
        listConnectInfo.Add(nConnectInfo);
    }

    public void 모두삭제()
    {
        for (int i = listNum.Count - 1; i >= 0; i--)
        {
            listNum.RemoveAt(i);
        }
        listNum.Clear();
        
        for (int i = listConnectInfo.Count - 1; i >= 0; i--)
        {
            listConnectInfo.RemoveAt(i);
        }
        listConnectInfo.Clear();
    }
    
}
