/*
 * Holds one pack: its number, type, lock settings, display texts and colour, plus its list of
 * StageInfomation entries. The list is built by 모듬리스트생성 or 단일리스트생성 (six stages each), or grows
 * from Load2 as data rows arrive. Load, the two save methods and 완료데이터_파일로드 then route data to
 * stages by StageType_ or StageNum_. 락정보세팅 reads the completion flags, so it gives current locks
 * only after completion data has been loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class PackageInfomation {

    private int packageNum = 1;
    private int nPackType;
    private bool isSequence;
    private int nPackLockNum;
    private string strPackName = string.Empty; // 팩 언어 파일 참조하고 있음.
    private string strPackExplanation = string.Empty; // 팩 언어 파일 참조하고 있음.
    private Color packColor = Color.white;// 팩 컬러 정보는 고정되어 있다.

    private List<StageInfomation> listStageInfomation = new List<StageInfomation>();

    public int PackageNum_ { get { return packageNum; } set { packageNum = value; } }
    public int nPackType_ { get { return nPackType; } set { nPackType = value; } }
    public bool IsSequence_ { get { return isSequence; } set { isSequence = value; } }
    public int PackLockNum_ { get { return nPackLockNum; } set { nPackLockNum = value; } }

    public string StrPackName_ { get { return strPackName; } }
    public string StrPackExplanation_ { get { return strPackExplanation; } }
    public Color PackColor_ { get { return packColor; } }
    public List<StageInfomation> listStageInfomation_ { get { return listStageInfomation; } }

    public void Load(ref string[] pArrFront, ref string[] pArrBack)
    {
        // Field 1 of the row is the stage type. int.Parse throws on a non-integer, and a row whose
        // type matches no stage is ignored.
        int nSt = int.Parse(pArrFront[1]);

        // Find returns the first match only. When stages share a type, as all six do after
        // 단일리스트생성, only the first of them receives the row.
        StageInfomation temp = listStageInfomation.Find(x => x.StageType_ == nSt);

        if (temp != null)
        {
            temp.Load(ref pArrFront, ref pArrBack);
        }
    }

    public void Load2(ref int nIdx, ref string[] pArrFront, ref string[] pArrBack)
    {
        // nIdx is zero-based and stage numbers are one-based, so nIdx 0 addresses stage 1.
        int nStageNum = (nIdx + 1);

        StageInfomation tempInfo = listStageInfomation.Find(x => x.StageNum_ == nStageNum);

        if (tempInfo != null)
        {
            tempInfo.Load(ref pArrFront, ref pArrBack);
        }
        else
        {
            // An unknown stage number creates a stage owned by this pack, so Load2 can build the
            // list from data without a prior list-building call.
            tempInfo = new StageInfomation(this);
            tempInfo.StageNum_ = nIdx + 1;
            tempInfo.StageType_ = int.Parse(pArrFront[1]);
            tempInfo.Load(ref pArrFront, ref pArrBack);
            listStageInfomation.Add(tempInfo);
        }
    }

    public void 모듬리스트생성()
    {
        for (int i = 0; i < 6; i++)
        { 
            StageInfomation tempStage = new StageInfomation(this);
            tempStage.StageNum_ = (i + 1);
            // Stage i+1 gets type BASE_STAGE_TYPE + i. For example, stage 1 gets BASE_STAGE_TYPE
            // and stage 6 gets BASE_STAGE_TYPE + 5.
            tempStage.StageType_ = (i + GameMgr.BASE_STAGE_TYPE);
            listStageInfomation.Add(tempStage);
        }
    }

    /// <summary>
    /// The parameter has the same name as the field, so the field nPackType is not changed here;
    /// only the stages receive the value.
    /// </summary>
    public void 단일리스트생성(int nPackType)
    {
        for (int i = 0; i < 6; i++)
        {
            StageInfomation tempStage = new StageInfomation(this);
            tempStage.StageNum_ = (i + 1);
            tempStage.StageType_ = nPackType;
            listStageInfomation.Add(tempStage);
        }
    }

    public bool 스테이지정보_존재확인2(int nStageNum)
    {
        return listStageInfomation.Exists(x => x.StageNum_ == nStageNum);
    }

    public StageInfomation 스테이지정보_정보반환2(int nStageNum)
    { 
        return listStageInfomation.Find(x => x.StageNum_ == nStageNum);
    }

    /// <summary>
    /// The counters are added to, not reset, so callers must zero them first if they want totals
    /// for this pack alone.
    /// </summary>
    public void 전체게임수반환(ref int curCompleteGameCount, ref int totalGameCount)
    {
        for (int i = 0; i < this.listStageInfomation.Count; i++)
        {
            listStageInfomation[i].게임정보추출(ref curCompleteGameCount, ref totalGameCount);
        }
    }

    public void 초기화데이터저장하기(StreamWriter file)
    {
        for (int i = 0; i < this.listStageInfomation.Count; i++)
        {
            // Each stage line begins with its stage number and game count, for example "3 12"; the
            // stage then appends its own data and writes the line.
            string startStr = this.listStageInfomation[i].StageNum_.ToString();//팩의 스테이지번호

            startStr += " " + this.listStageInfomation[i].게임리스트전체수().ToString();
            listStageInfomation[i].초기화데이터저장하기(file, ref startStr);
        }
    }

    public void 데이터저장하기(StreamWriter file)
    {
        for (int i = 0; i < this.listStageInfomation.Count; i++)
        {
            string startStr = this.listStageInfomation[i].StageNum_.ToString();//팩의 스테이지번호

            startStr += " " + this.listStageInfomation[i].게임리스트전체수().ToString();
            listStageInfomation[i].데이터저장하기(file, ref startStr);
        }
    }

    public void 완료데이터_파일로드(StreamReader file)
    {
        // The first line gives the number of stage lines that follow. Each of those lines is
        // space-separated with the stage number first. Lines for stage numbers not in the list are
        // still read, which keeps the reader aligned with the lines after them.
        string str = file.ReadLine();

        int tempLen = int.Parse(str);

        for (int i = 0; i < tempLen; i++)
        {
            str = file.ReadLine();

            string[] NumArr2 = str.Split(' ');

            int comStageNumber = int.Parse(NumArr2[0]);
            bool bSearchStage = 스테이지정보_존재확인2(comStageNumber);

            if (bSearchStage)
            {
                StageInfomation tempInfo = 스테이지정보_정보반환2(comStageNumber);
                tempInfo.완료데이터_파일로드(NumArr2);
            }
        }
    }

    public void 팩언어정보세팅(string packName, string packExplanation, Color color)
    {
        strPackName = packName;
        strPackExplanation = packExplanation;
        packColor = color;
    }

    public void 패키지정보세팅(int packLockNum, bool bSequenceLock)
    {
        nPackLockNum = packLockNum;
        isSequence = bSequenceLock;
    }

    public void 락정보세팅()
    {
        // Type 0 decides locks per stage; any other type treats the games of all stages as one
        // sequence.
        if (nPackType == 0)
        {
            if (isSequence)
            {
                bool bFound = false;
                for (int i = 0; i < listStageInfomation.Count; i++)
                {
                    // When the call reports bFound, the whole stage is unlocked; otherwise 락세팅조건부
                    // receives one past the returned number.
                    int nPerMax = listStageInfomation[i].연속된완료번호중가장마지막번호가져오기(ref bFound);
                    if (bFound)
                    {
                        listStageInfomation[i].락세팅전체(false);
                    }
                    else
                    {
                        listStageInfomation[i].락세팅조건부(nPerMax + 1);
                    }
                }
            }
            else
            {
                for (int i = 0; i < listStageInfomation.Count; i++)
                {
                    listStageInfomation[i].락세팅전체(false);
                }
            }
        }
        else
        {
            if (isSequence) //연속개임으로 체크해서 스테이지 락확인
            {
                int nAllGameCount = 0;
                List<GameInfo> allGameList = new List<GameInfo>();

                for (int i = 0; i < listStageInfomation.Count; i++)
                {
                    // Games are gathered in stage-list order, so a sequence of completions
                    // continues across stage boundaries.
                    allGameList.AddRange(listStageInfomation[i].ListGameInfo_);
                    nAllGameCount += listStageInfomation[i].게임리스트전체수();
                }

                int comIdx = -1;
                // comIdx ends at the last index of the leading run of completed games, because the
                // scan stops at the first incomplete or null entry. For example, the pattern
                // complete, complete, incomplete, complete gives comIdx 1.
                for (int i = 0; i < allGameList.Count; i++)
                {
                    if (allGameList[i] != null)
                    {
                        if (allGameList[i].IsComplete_ == true)
                        {
                            comIdx = i;
                        }
                        else if (allGameList[i].IsComplete_ == false)
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // Nothing at the start is complete, so only the first game is unlocked.
                if (comIdx < 0)
                {
                    for (int i = 0; i < allGameList.Count; i++)
                    {
                        if (allGameList[i] != null)
                        {
                            if (i == 0)
                            {
                                allGameList[i].IsLock_ = false;
                            }
                            else
                            {
                                allGameList[i].IsLock_ = true;
                            }
                        }
                    }
                }
                else if (comIdx >= 0 && comIdx < allGameList.Count - 1)
                {
                    for (int i = 0; i < allGameList.Count; i++)
                    {
                        if (i <= (comIdx + 1))
                        {
                            allGameList[i].IsLock_ = false;
                        }
                        else
                        {
                            allGameList[i].IsLock_ = true;
                        }
                    }
                }
                else if (comIdx == allGameList.Count - 1)
                {
                    for (int i = 0; i < allGameList.Count; i++)
                    {
                        allGameList[i].IsLock_ = false;
                    }
                }

                // Only the temporary list is emptied; the lock flags remain on the GameInfo
                // objects it referenced.
                allGameList.Clear();
            }
            else
            {
                for (int i = 0; i < listStageInfomation.Count; i++)
                {
                    listStageInfomation[i].락세팅전체(false);
                }
            }
        }
    }
}
