/*
 * Holds one stage's games as a list of GameInfo, along with the stage number, type, a lock counter
 * and the owning package. Load appends one game per call, parsed from the front/back string
 * arrays. The save methods append one " 0" or " 1" token per game to a prefix the caller has
 * prepared, then write that line. 완료데이터_파일로드 reads the same layout back, expecting the game count
 * at str[1] and the flags from str[2] on. The lock helpers set IsLock_ for all games, or unlock a
 * leading range of them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class StageInfomation
{
    private PackageInfomation pPackageInfoCS;
    private int stageNum = 0;
    private int stageType = 0;
    private int curSequenceLockNum = 0;

    private List<GameInfo> listGameInfo = new List<GameInfo>();

    public StageInfomation(PackageInfomation pPackCS)
    {
        this.pPackageInfoCS = pPackCS;
    }

    public int StageNum_
    {
        get { return stageNum; }
        set { stageNum = value; }
    }
    public int StageType_
    {
        get { return stageType; }
        set { stageType = value; }
    }
    public int CurSequenceLockNum_
    {
        get { return curSequenceLockNum; }
        set { curSequenceLockNum = value; }
    }
    public List<GameInfo> ListGameInfo_
    {
        get { return listGameInfo; }
    }

    public void Load(ref string[] pArrFront, ref string[] pArrBack)
    {
        GameInfo game = new GameInfo();
        game.Load(ref pArrFront, ref pArrBack);
        listGameInfo.Add(game);
    }

    public int 게임리스트전체수()
    {
        return listGameInfo.Count;
    }

    public bool 게임정보_존재확인(int nNum)
    {
        return listGameInfo.Exists(x => x.GameNum_ == nNum);
    }
    public GameInfo 게임정보_정보반환(int nNum)
    {
        return listGameInfo.Find(x => x.GameNum_ == nNum);
    }

    public void 생성된_게임정보추가하기()
    {

    }

    /// <summary>
    /// After removal, the remaining games are renumbered from 1 so the numbers stay consecutive.
    /// For example, removing game 2 of 4 leaves games numbered 1, 2 and 3.
    /// </summary>
    public void 게임정보삭제(GameInfo pGameInfo)
    {
        pGameInfo.모두삭제();
        listGameInfo.Remove(pGameInfo);

        게임번호재지정();
    }

    private void 게임번호재지정()
    {
        for (int i = 0; i < listGameInfo.Count; ++i)
        {
            listGameInfo[i].GameNum_ = (i + 1);
        }
    }

    /// <summary>
    /// This adds to the caller's counters instead of resetting them, so totals can be summed across
    /// stages, but the caller must start them at 0.
    /// </summary>
    public void 게임정보추출(ref int curCompleteGameCount, ref int totalGameCount)
    {
        for (int i = 0; i < listGameInfo.Count; ++i)
        {
            if (listGameInfo[i].IsComplete_ == true)
            {
                curCompleteGameCount = curCompleteGameCount + 1;
            }
            totalGameCount = totalGameCount + 1;
        }
    }

    /// <summary>
    /// Every game is written as not complete. rStr is passed by ref, so the caller sees the whole
    /// line. For example, a prefix of "3 4" with 4 games becomes "3 4 0 0 0 0".
    /// </summary>
    public void 초기화데이터저장하기(StreamWriter file, ref string rStr)
    {
        for (int i = 0; i < listGameInfo.Count; ++i)
        {
            rStr = rStr + " 0";
        }
        file.WriteLine(rStr);
    }

    public void 데이터저장하기(StreamWriter file, ref string rStr)
    {
        for (int i = 0; i < listGameInfo.Count; ++i)
        {
            if(listGameInfo[i].IsComplete_ == true)
            {
                rStr = rStr + " 1";
            }
            else
            {
                rStr = rStr + " 0";
            }
        }
        file.WriteLine(rStr);
    }

    public void 완료데이터_파일로드(string[] str)
    {
        // The count at str[1] must not exceed listGameInfo.Count or the number of flags present.
        // For example, "x 3 1 0 1" marks games 0 and 2 complete.
        int tmpMaxCount = int.Parse(str[1]);
        int inputNumber = 2;
        for (int i = 0; i < tmpMaxCount; ++i)
        {
            if (listGameInfo[i] != null)
            {
                int curCompleteNum = int.Parse(str[i + inputNumber]);
                // Any flag other than 1 counts as not complete.
                if (curCompleteNum == 1)
                {
                    listGameInfo[i].IsComplete_ = true;
                }
                else
                {
                    listGameInfo[i].IsComplete_ = false;
                }
            }
        }
    }

    /// <summary>
    /// Returns the index of the last game in the unbroken run of completed games from the start, or
    /// -1 if the first game is incomplete. For example, flags 1,1,0,1 return 1 with bNext false,
    /// and flags 1,1,1 return 2 with bNext true. An empty list returns -1 with bNext true, since -1
    /// equals Count - 1.
    /// </summary>
    public int 연속된완료번호중가장마지막번호가져오기(ref bool bNext)
    {
        int curSequenceLockNum = -1;
        bNext = false;

        for (int i = 0; i < listGameInfo.Count; ++i)
        {
            if (listGameInfo[i] != null)
            {
                if (listGameInfo[i].IsComplete_ == true)
                {
                    curSequenceLockNum = i;
                }
                else
                {
                    break;
                }
            }
        }

        if (curSequenceLockNum == listGameInfo.Count - 1)
        {
            bNext = true;
        }

        return curSequenceLockNum;
    }

    public void 락세팅전체(bool bAllLock)
    {
        for (int i = 0; i < listGameInfo.Count; ++i)
        {
            listGameInfo[i].IsLock_ = bAllLock;
        }
    }

    /// <summary>
    /// Unlocks indices 0 through idx and locks the rest, so an idx of -1 locks every game.
    /// </summary>
    public void 락세팅조건부(int idx)
    {
        for (int i = 0; i < listGameInfo.Count; ++i)
        {
            if (i <= idx)
            {
                listGameInfo[i].IsLock_ = false;
            }
            else
            {
                listGameInfo[i].IsLock_ = true;
            }
        }
    }
}
