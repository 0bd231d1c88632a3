using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Records the sibling index of img or obj every frame. When both are set, obj's index wins.
/// </summary>
public class DepthFind : MonoBehaviour
{
    //DepthFind 클래스는 해당 UI 이미지 의 깊이를 보여주기 위한 테스트 클래스입니다

    public Image img; //UI 이미지 컴포넌트
    public GameObject obj; //UI 오브젝트

    int nDepth; //깊이값

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (img != null)
            nDepth = img.rectTransform.GetSiblingIndex(); //이 오브젝트의 깊이를 찾습니다.

        if( obj != null ) 
            nDepth = obj.GetComponent<RectTransform>().GetSiblingIndex(); //이 오브젝트의 깊이를 찾습니다.
    }
}
