using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DebugMgr : MonoBehaviour
{
    private static DebugMgr instance_;

    // DebugMgr 용 변수들
    public GameObject LogPopupObj;
    public Button LogbtnOK;
    public Text LogtxtView;

    public GameObject 변수PopupObj;
    public Button 변수btnOK;
    public Text 변수txtView;

    /// <summary>
    /// Static so 반환값없는_listLogAdd can append without an instance; entries are only ever added here,
    /// so 로그보기 shows every line logged so far.
    /// </summary>
    private static List<string> listLog = new List<string>();

    private Dictionary<string, DelegateRtInt> DicDelegateRtInt = new Dictionary<string, DelegateRtInt>();
    private Dictionary<string, DelegateRtFloat> DicDelegateRtFloat = new Dictionary<string, DelegateRtFloat>();

    private bool bLogState = true;

    /// <summary>
    /// With DelayCount 10, CurCount counts 0 through 10 over eleven frames, and the twelfth frame
    /// (CurCount 11) refreshes and resets it.
    /// </summary>
    private int CurCount = 0;
    private int DelayCount = 10;

    public static DebugMgr GetInstance()
    {
        return instance_;
    }

    void Start()
    {
        // The instance is assigned in Start, so GetInstance returns null for any caller that runs
        // before this component has started.
        DebugMgr.instance_ = this;

        LogPopupObj.SetActive(false);
        변수PopupObj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            뷰열기();
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            뷰열기();
        }

        // Refreshes the variable text whenever that view is selected, even if its popup has been
        // closed with 변수화면끄기.
        if( bLogState == false )
        {
            if (CurCount > DelayCount)
            {
                CurCount = 0;
                변수보기();
            }
            else
            {
                CurCount++;
            }
        }
    }

    public void 뷰열기() 
    {
        if (bLogState)
        {
            LogPopupObj.SetActive(true);
            로그보기();
            변수PopupObj.SetActive(false);
        }
        else
        {
            변수PopupObj.SetActive(true);
            변수보기();
            LogPopupObj.SetActive(false);
        }
    }

    public void 뷰상태바꾸기()
    {
        // Flips the view first, then activates the newly chosen popup, fills its text and hides
        // the other one.
        bLogState = (bLogState == true) ? false : true;

        if (bLogState)
        {
            LogPopupObj.SetActive(true);
            로그보기();
            변수PopupObj.SetActive(false);
        }
        else
        {
            변수PopupObj.SetActive(true);
            변수보기();
            LogPopupObj.SetActive(false);
        }
    }

    public static void 반환값없는_listLogAdd(string str)
    {
        listLog.Add(str);
    }

    public void 로그보기() 
    {
        string str = string.Empty;
        int count = listLog.Count;
        for (int i = 0; i < count; i++) 
        {
            // Each entry ends with a newline, so an empty list yields an empty text.
            str += listLog[i] + "\n";
        }

        LogtxtView.text = str;
    }

    public void Log화면끄기() 
    {
        LogPopupObj.SetActive(false);
    }

    public void 변수값리스트에넣기Int(string str, DelegateRtInt data)
    {
        // A name that is already registered keeps its first delegate; later registrations under
        // that name are ignored.
        if( DicDelegateRtInt.ContainsKey(str) == false )
            DicDelegateRtInt.Add(str, data);
    }

    public void 변수값리스트에넣기Float(string str, DelegateRtFloat data)
    {
        if (DicDelegateRtFloat.ContainsKey(str) == false)
            DicDelegateRtFloat.Add(str, data);
    }

    public void 변수보기() 
    {
        string str = string.Empty;
        var DicIntList = DicDelegateRtInt.GetEnumerator();
        while (DicIntList.MoveNext())
        {
            KeyValuePair<string, DelegateRtInt> Data = DicIntList.Current;
            // The delegate is invoked on every refresh, so the live value is shown; all int
            // entries are listed before any float entries.
            str += Data.Key.ToString() + " : " + Data.Value().ToString() + "\n";
        }
        
        var DicFloatList = DicDelegateRtFloat.GetEnumerator();
        while (DicFloatList.MoveNext())
        {
            KeyValuePair<string, DelegateRtFloat> Data = DicFloatList.Current;
            str += Data.Key.ToString() + " : " + Data.Value().ToString() + "\n";
        }

        변수txtView.text = str;
    }

    public void 변수화면끄기() 
    {
        변수PopupObj.SetActive(false);
    }
}
