using UnityEngine;

/// <summary>
/// Forwards a button press to ButtonMgr with its configured enum value.
/// </summary>
public class BtnObj : MonoBehaviour
{
	public 버튼이름 emBtnName = 버튼이름.버튼없음;
	
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	/// <summary>
	/// Ignores presses while ButtonMgr is still inside its debounce window.
	/// </summary>
	public void 버튼()
	{
		if ( GameMgr.GetInstance().ButtonMgrCS.IsBtnRun_ )
			return;
		
		GameMgr.GetInstance().ButtonMgrCS.버튼통합함수( emBtnName , this.gameObject );
	}
}
