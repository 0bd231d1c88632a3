/*
 * Holds the pack names, descriptions and colours for English and Korean in two dictionaries, each
 * keyed by pack number 1 to 8. 팩정보초기화 fills both tables through 팩정보입력, which wraps each entry in a
 * new PackageInfo. Callers then read the tables through the two public properties. Both tables use
 * the same keys and the same colours, so a pack keeps its colour whichever language is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LangDataInfo : MonoBehaviour {

    private int LangType;

    private string gameName = string.Empty;
    private string GameExit_Explanation = string.Empty;
    private string GameExit_Yes = string.Empty;
    private string GameExit_No = string.Empty;

    private string SceneStart_Start = string.Empty;
    private string SceneStart_Option = string.Empty;
    private string SceneStart_PlayMethod = string.Empty;

    private string SceneSelectPack_Name = string.Empty;

    private Dictionary<int, PackageInfo> dicKorPackageInfo = new Dictionary<int, PackageInfo>();
    private Dictionary<int, PackageInfo> dicEngPackageInfo = new Dictionary<int, PackageInfo>();

    /// <summary>
    /// These return the live dictionaries, so changes made by callers affect the data held here.
    /// </summary>
    public Dictionary<int, PackageInfo> DicKorPackageInfo_ { get { return dicKorPackageInfo; } }
    public Dictionary<int, PackageInfo> DicEngPackageInfo_ { get { return dicEngPackageInfo; } }

    private string SceneSelectStage_Name = string.Empty;

    public void Load(ref string[] pArr)
    {
    }

    /// <summary>
    /// Run this once per instance. Dictionary.Add throws on a repeated key, so a second call fails
    /// on English key 1 before the Korean table is touched.
    /// </summary>
    public void 팩정보초기화()
    {
        ENG_팩정보초기화();
        KOR_팩정보초기화();
    }

    public void ENG_팩정보초기화()
    {
        팩정보입력(dicEngPackageInfo, 1, "Standard Pack", "Free 4x4 ~ 9x9", Color.red);
        // The three-argument Color constructor leaves alpha at 1, matching the explicit alpha of
        // 1.0 used on other rows.
        팩정보입력(dicEngPackageInfo, 2, "Bonus Pack", "Free 4x4 ~ 9x9", new Color(1.0f, 0.5f, 0.0f));

        팩정보입력(dicEngPackageInfo, 3, "4x4 Mania", "Free All 4x4", new Color(1.0f, 1.0f, 0.0f));
        팩정보입력(dicEngPackageInfo, 4, "5x5 Mania", "Free All 5x5", new Color(0.5f, 1.0f, 0.0f));
        팩정보입력(dicEngPackageInfo, 5, "6x6 Mania", "Free All 6x6", Color.green);
        팩정보입력(dicEngPackageInfo, 6, "7x7 Mania", "Free All 7x7", new Color(0.0f, 1.00f, 0.5f, 1.0f));
        팩정보입력(dicEngPackageInfo, 7, "8x8 Mania", "Free All 8x8", Color.cyan);
        팩정보입력(dicEngPackageInfo, 8, "9x9 Mania", "Free All 9x9", new Color(0.0f, 0.5f, 1.0f, 1.0f));
    }

    public void KOR_팩정보초기화()
    {
        팩정보입력(dicKorPackageInfo, 1, "정규 팩", "무료 4x4 ~ 9x9", Color.red);
        팩정보입력(dicKorPackageInfo, 2, "보너스 팩", "무료 4x4 ~ 9x9", new Color(1.0f, 0.5f, 0.0f));

        팩정보입력(dicKorPackageInfo, 3, "4x4 매니아", "무료 모든 4x4", new Color(1.0f, 1.0f, 0.0f));
        팩정보입력(dicKorPackageInfo, 4, "5x5 매니아", "무료 모든 5x5", new Color(0.5f, 1.0f, 0.0f));
        팩정보입력(dicKorPackageInfo, 5, "6x6 매니아", "무료 모든 6x6", Color.green);
        팩정보입력(dicKorPackageInfo, 6, "7x7 매니아", "무료 모든 7x7", new Color(0.0f, 1.00f, 0.5f, 1.0f));
        팩정보입력(dicKorPackageInfo, 7, "8x8 매니아", "무료 모든 8x8", Color.cyan);
        팩정보입력(dicKorPackageInfo, 8, "9x9 매니아", "무료 모든 9x9", new Color(0.0f, 0.5f, 1.0f, 1.0f));
    }

    /// <summary>
    /// dicKey must not already be in dicPack, or Add throws ArgumentException and the entry is not
    /// stored.
    /// </summary>
    public void 팩정보입력(Dictionary<int, PackageInfo> dicPack, int dicKey, string packName, string packExplanation, Color packColor)
    {
        PackageInfo packInfo = new PackageInfo();
        packInfo.Name = packName;
        packInfo.Explanation = packExplanation;
        packInfo.color = packColor;
        dicPack.Add(dicKey, packInfo);
    }
}
