using UnityEngine;
using UnityEngine.UI;

public enum SceneType
{
    씬스타트, 씬패키지, 씬스테이지, 씬플레이,씬스토어, 
}

public enum StageType
{
    모듬,Type3,Type4, Type5, Type6, Type7, Type8, Type9
}
