/*
 * Declares project-wide enums, a package description struct and two parameterless delegates. None
 * of these hold logic, so other code reads them by name or casts members to int to use their
 * numbers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public enum SceneType
{
    씬스타트,
    씬패키지,
    씬스테이지,
    씬플레이,
    씬스토어,
}

public enum 버튼이름
{
    버튼없음,
    씬_스타트에서패키지로,
    버튼_팝업옵션_사운드켜기, 
    버튼_사운드조절, 
    버튼_팝업옵션_사운드OK,
    버튼_하우투플레이팝업On,
    버튼_하우투플레이팝업Off,
    버튼_하우투플레이팝업_이전이미지로,
    버튼_하우투플레이팝업_다음이미지로,
    씬_스타트에서스토어로,
    버튼_팝업_게임종료여부,

    패키지선택하기,
    버튼_백_패키지선택에서_스타트화면으로,

    선택된스테이지,
    버튼_백_스테이지선택에서_패키지화면으로,

    버튼_백_플레이에서_스테이지선택화면으로,
    버튼_팝업완료_다음게임,
    버튼_팝업완료_다음_패키지,
    버튼_팝업완료_다시하기,
    버튼_이전게임으로,
    버튼_다음게임으로,
    버튼_다시하기,
    버튼_힌트보기,
    버튼_광고팝업_광고창켜기,
    버튼_광고팝업_광고창끄기,
    버튼_광고팝업_광고보기,
    버튼_백_스토어에서_스타트화면으로
}

public enum StageType
{
    /// <summary>
    /// Only the first member is numbered, so the rest count on from it: 스테이지5x5 is 5 and 스테이지9x9 is
    /// 9, each matching the digit in its name.
    /// </summary>
    스테이지4x4 = 4,
    스테이지5x5,
    스테이지6x6,
    스테이지7x7,
    스테이지8x8,
    스테이지9x9
}

public enum em컬러
{
    red,
    blue,
    green,
    yellow,
    purple,
    white,
    /// <summary>
    /// TotalCount is 6, the number of colours before it, only while it stays the last member.
    /// </summary>
    TotalCount,
}

public enum em사운드타입
{
    Click,
    영역추가,
    영역빼기,
    거점추가,
    게임완료성공,
    게임완료실패
}

public enum ScreenDefine
{
    ScreenWidth = 720,
    ScreenHeight = 1280,
    eachSideMargin = 4,
}

public enum emUI깊이
{
    영역이미지뒷판 = 1000,
    그리드 = 2000,
    영역내부뒷판 = 3000,
    영역내부이미지 = 4000,
    클릭영역 = 5000,
}

public enum emUI유형
{
    영역내부앞쪽ON,
    영역내부뒤쪽ON,
    영역내부뒤쪽OFF,
}

public enum em깜빡임
{
    깜빡임온,
    깜빡임오프,
    보이기,
    안보이기
}

public struct PackageInfo
{
    public string Name;
        public string Explanation;
    public Color color;
}

public enum em이미지이름
{
    FirePower,
    PowerLineTower,
    BulbOff,
    BulbOn,
    City
}

public enum em버튼유형
{
    이전게임,
    다음게임
}

public enum em저장상태
{
    미저장,
    저장에러,
    저장완료
}

public enum em힌트보기
{
    /// <summary>
    /// Several members share the value 3, so converting 3 back to a name cannot tell 스테이지5x5,
    /// 스테이지6x6 and 스테이지7x7 apart.
    /// </summary>
    스테이지4x4 = 2,
    스테이지5x5 = 3,
    스테이지6x6 = 3,
    스테이지7x7 = 3,
    스테이지8x8 = 4,
    스테이지9x9 = 5,
}

public enum emDefine
{
    INT_MAX = 222222222,
    ADS_COUNT = 260,
    INIT_HINT_POINT = 3,
    INIT_ADS_ABLE_POINT = 15,
    BASE_STAGE_TYPE = 4,
    BASE_ADD_YPOS = 20,
    MAX_HINT_POINT = 99
}

public enum ConnectType
{
    가로형,
    세로형
}

public delegate float DelegateRtFloat();
public delegate int DelegateRtInt();
