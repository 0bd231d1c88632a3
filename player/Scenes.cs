// The scenes the Unity editor held, "Loading" and "Main", with their prefabs: built in code from
// GameObjects carrying the game's own components, every public field wired. Art and sounds are
// blank placeholders named after what they show.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builders run when SceneManager loads a registered name. Commands reads the two properties below
/// to find buttons and the stage scroll, and both stay null until BuildMain has run.
/// </summary>
public static class Scenes
{
    /// <summary>The Main scene's canvas, and its stage scroll view, once built.</summary>
    public static GameObject MainCanvas { get; private set; }
    public static ScrollRect StageScroll { get; private set; }

    /// <summary>
    /// This must run before any scene is loaded by name, as Program does before loading "Loading".
    /// It maps each name to the method that builds that scene's objects.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("Loading", BuildLoading);
        SceneManager.AddScene("Main", BuildMain);
    }

    public static void BuildLoading()
    {
        // The root canvas sits at (360, 640), half its 720 by 1280 size, so its centre is the
        // middle of that portrait area; BuildMain uses the same numbers.
        GameObject canvas = Obj("Canvas", null, 360f, 640f, 720f, 1280f);
        canvas.AddComponent<Canvas>();
        // Commands.Show finds this object by the name LoadingImage to report the loading screen,
        // so that name must stay.
        canvas.AddComponent<Loading>().imgObj = Img("LoadingImage", canvas, Sp("Loading"));
    }

    public static void BuildMain()
    {
        // The managers share one parentless object outside the canvas, so Click and Show, which
        // walk only the canvas, never see them.
        GameObject mgr = Obj("Managers", null);
        GameMgr gameMgr = mgr.AddComponent<GameMgr>();
        Scene scene = mgr.AddComponent<Scene>();
        GameMapMgr map = mgr.AddComponent<GameMapMgr>();
        PackageMgr packageMgr = mgr.AddComponent<PackageMgr>();
        UnityAdsMgr unityAds = mgr.AddComponent<UnityAdsMgr>();
        ButtonMgr buttonMgr = mgr.AddComponent<ButtonMgr>();
        SoundMgr sound = mgr.AddComponent<SoundMgr>();
        InmobiMgr inmobi = mgr.AddComponent<InmobiMgr>();
        HowToPlay howTo = mgr.AddComponent<HowToPlay>();
        AdsMgr ads = mgr.AddComponent<AdsMgr>();
        Evaluation evaluation = mgr.AddComponent<Evaluation>();
        DataManager data = mgr.AddComponent<DataManager>();
        LangDataInfo lang = mgr.AddComponent<LangDataInfo>();
        Purchaser purchaser = mgr.AddComponent<Purchaser>();
        ScrollMove scrollMove = mgr.AddComponent<ScrollMove>();
        // The two DelayTime components sit on the same object, so GetComponent would find only one
        // of them. Each is handed to its owner by field instead: gameDelay to GameMgr and adsDelay
        // to UnityAdsMgr.
        DelayTime gameDelay = mgr.AddComponent<DelayTime>();
        DelayTime adsDelay = mgr.AddComponent<DelayTime>();

        GameObject canvas = Obj("Canvas", null, 360f, 640f, 720f, 1280f);
        // This is set before any child is built; Commands.Click and Commands.Show walk only this
        // object's subtree.
        MainCanvas = canvas;
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();

        // Screens
        GameObject start = Obj("SceneStart", canvas);
        // The enum member's name becomes the object name, and that name is the one a click command
        // takes.
        Btn(버튼이름.씬_스타트에서패키지로, start);
        Btn(버튼이름.버튼_팝업옵션_사운드켜기, start);
        Btn(버튼이름.버튼_하우투플레이팝업On, start);
        Btn(버튼이름.씬_스타트에서스토어로, start);
        Btn(버튼이름.버튼_팝업_게임종료여부, start);

        GameObject package = Obj("ScenePackage", canvas);
        GameObject packageScroll = Obj("PackageScrollView", package, 0f, 100f, 720f, 1077f);
        GameObject packageRoot = Obj("PackageRoot", packageScroll);
        Btn(버튼이름.버튼_백_패키지선택에서_스타트화면으로, package);

        GameObject stage = Obj("SceneStage", canvas);
        Text txtPackName = Txt("txtPackName", stage);
        GameObject stageScroll = Obj("StageScrollView", stage, 0f, 0f, 720f, 900f);
        // The content is the panel root below, 6 × 720 = 4320 pixels wide for six pages of 720.
        // The normalized position that Show prints is read from this ScrollRect.
        StageScroll = stageScroll.AddComponent<ScrollRect>();
        GameObject stagePanalRoot = Obj("stagePanalRoot", stageScroll, 0f, 0f, 6 * 720f, 900f);
        StageScroll.content = (RectTransform)stagePanalRoot.transform;
        GameObject dots = Obj("PageDots", stage, 0f, -500f);
        var listPosView = new List<GameObject>();
        // Six dots, one per page, in page order. They carry no sprite, so ShowTree skips them, and
        // Show reports them on their own line from their colours.
        for (int i = 0; i < 6; i++) listPosView.Add(Img("PageDot", dots).gameObject);
        Btn(버튼이름.버튼_백_스테이지선택에서_패키지화면으로, stage);

        GameObject play = Obj("ScenePlay", canvas);
        GameObject[] roots = new GameObject[8];
        // Order matters: roots[i] is assigned to GameMapMgr by index below. These same eight
        // layers are what Commands.BoardRoots hides from the tree dump.
        string[] rootNames = { "lineRoot", "AreaBackRoot", "ConnectRoot", "AreaInnerBackRoot", "AreaInnerFrontRoot", "AreaInnetTextRoot", "AreaInfoRoot", "AreaClickRoot" };
        for (int i = 0; i < roots.Length; i++) roots[i] = Obj(rootNames[i], play);
        // The click ring is a direct child of the play screen, not of the eight roots; Commands
        // excludes it through GameMgr.ClickRoundObj.
        Image clickRound = Img("ClickRoundObj", play, Sp("ClickRound"));
        Flicker flicker = clickRound.gameObject.AddComponent<Flicker>();
        flicker.img = clickRound;
        Text txtStageType = Txt("txtStageType", play);
        Text txtGameNum = Txt("txtGameNum", play);
        Image imgGameComplete = Img("imgGameComplete", play, Sp("Complete"));
        Button hint = Btn(버튼이름.버튼_힌트보기, play);
        // The hint text is a child of the hint button, so Show prints it indented under the
        // button's line.
        Text txtHintView = Txt("txtHintView", hint.gameObject);
        Btn(버튼이름.버튼_백_플레이에서_스테이지선택화면으로, play);
        Button btnPrevGame = Btn(버튼이름.버튼_이전게임으로, play);
        Button btnNextGame = Btn(버튼이름.버튼_다음게임으로, play);
        Btn(버튼이름.버튼_다시하기, play);
        Btn(버튼이름.버튼_광고팝업_광고창켜기, play);

        GameObject store = Obj("SceneStore", canvas);
        Text txtNoAdsState = Txt("txtNoAdsState", store);
        // These buttons call Purchaser directly instead of going through BtnObj. They carry the
        // method's name, which a click command uses to reach them.
        Btn("BuyNoAds", store, purchaser.BuyNoAds);
        Btn("RestorePurchases", store, purchaser.RestorePurchases);
        Btn(버튼이름.버튼_백_스토어에서_스타트화면으로, store);

        // Popups
        GameObject popupSound = Obj("PopupSound", canvas);
        // The sound toggle's Image is the button's own, so whatever sprite is set on imgCurSound
        // is what Show prints on this button's line.
        Image imgCurSound = Btn(버튼이름.버튼_사운드조절, popupSound).GetComponent<Image>();
        Btn(버튼이름.버튼_팝업옵션_사운드OK, popupSound);

        GameObject popupHowTo = Obj("PopupHowToPlay", canvas);
        Image imgView = Img("imgView", popupHowTo);
        Button btnPrev = Btn(버튼이름.버튼_하우투플레이팝업_이전이미지로, popupHowTo);
        Button btnNext = Btn(버튼이름.버튼_하우투플레이팝업_다음이미지로, popupHowTo);
        Btn(버튼이름.버튼_하우투플레이팝업Off, popupHowTo);

        GameObject popupExit = Obj("PopupExit", canvas);
        Btn("버튼_게임종료YES", popupExit, gameMgr.버튼_게임종료YES);
        Btn("버튼_게임종료NO", popupExit, gameMgr.버튼_게임종료NO);

        GameObject popupAds = Obj("PopupAds", canvas);
        Text txtAdsAbleCount = Txt("txtAdsAbleCount", popupAds);
        Button btnUnityAds = Btn(버튼이름.버튼_광고팝업_광고보기, popupAds);
        // The watch-ad button starts non-interactable, so Click answers "is disabled" until
        // something turns that flag on. UnityAdsMgr holds this button as btnUnityAds.
        btnUnityAds.interactable = false;
        Btn(버튼이름.버튼_광고팝업_광고창끄기, popupAds);

        GameObject popupComplete = Obj("PopupComplete", canvas);
        Button btnPopupNextGame = Btn(버튼이름.버튼_팝업완료_다음게임, popupComplete);
        Button btnPopupNextPackage = Btn(버튼이름.버튼_팝업완료_다음_패키지, popupComplete);
        Btn(버튼이름.버튼_팝업완료_다시하기, popupComplete);
        Btn("버튼_게임완료팝업창끄기", popupComplete, gameMgr.버튼_게임완료팝업창끄기);

        GameObject popupComplete2 = Obj("PopupCompleteType2", canvas);
        // Both completion popups reuse the same button names. Click counts only active buttons, so
        // with one popup open, the name 버튼_팝업완료_다음게임 reaches that popup's button. With both open,
        // PopupComplete's button comes first in hierarchy order.
        Button btnPopupType2NextGame = Btn(버튼이름.버튼_팝업완료_다음게임, popupComplete2);
        Button btnPopupType2NextPackage = Btn(버튼이름.버튼_팝업완료_다음_패키지, popupComplete2);
        Btn(버튼이름.버튼_팝업완료_다시하기, popupComplete2);
        Btn("버튼_게임완료팝업창끄기", popupComplete2, gameMgr.버튼_게임완료팝업창끄기);
        Button btnPopupType2NoAds = Btn("BuyNoAds", popupComplete2, purchaser.BuyNoAds);

        GameObject popupEvaluation = Obj("PopupEvaluation", canvas);
        Btn("평가하러가기", popupEvaluation, evaluation.평가하러가기);
        Btn("평가거부", popupEvaluation, evaluation.평가거부);
        Btn("평가다음에", popupEvaluation, evaluation.평가다음에);
        // Every popup starts hidden. Show lists a popup only while its own active flag is on and
        // its name starts with "Popup", so these names keep that prefix.
        foreach (GameObject popup in new[] { popupSound, popupHowTo, popupExit, popupAds, popupComplete, popupComplete2, popupEvaluation })
            popup.SetActive(false);

        // Prefabs: under one inactive object, so they are never played
        GameObject prefabs = Obj("Prefabs", null);
        prefabs.SetActive(false);

        Button packageButton = Btn(버튼이름.패키지선택하기, prefabs);
        // The ViewPackage fields point at children made here, so every copy of the prefab carries
        // its own texts and lock image.
        ViewPackage view = packageButton.gameObject.AddComponent<ViewPackage>();
        view.packName = Txt("packName", packageButton.gameObject);
        view.packPlayCount = Txt("packPlayCount", packageButton.gameObject);
        view.packExplanation = Txt("packExplanation", packageButton.gameObject);
        view.imgStarLock = Img("imgStarLock", packageButton.gameObject);

        Button stageButtonObj = Btn(버튼이름.선택된스테이지, prefabs);
        StageButton stageButton = stageButtonObj.gameObject.AddComponent<StageButton>();
        // ImgMain is the button's own Image, not a child.
        stageButton.ImgMain = stageButtonObj.GetComponent<Image>();
        stageButton.ImgInner = Img("ImgInner", stageButtonObj.gameObject);
        stageButton.viewText = Txt("viewText", stageButtonObj.gameObject);
        stageButton.imgComplete = Img("imgComplete", stageButtonObj.gameObject, Sp("Complete"));
        stageButton.imgLock = Img("imgLock", stageButtonObj.gameObject, Sp("Lock"));

        // One panel is a 720 by 900 page, the size of the stage scroll view, which makes it one of
        // the six pages in the scroll content.
        GameObject stagePanalObj = Obj("stagePanalObj", prefabs, 0f, 0f, 720f, 900f);
        StageButtonCreate panel = stagePanalObj.AddComponent<StageButtonCreate>();
        panel.txtStageName = Txt("txtStageName", stagePanalObj);
        panel.buttonRoot = Obj("buttonRoot", stagePanalObj);
        panel.StageButtonObj = stageButtonObj.gameObject;

        GameObject areaInfoObj = Obj("AreaInfoObj", prefabs);
        // The cell's piece prefabs are separate objects under Prefabs, not its children;
        // EachAreaInfo reaches them only through the fields set here.
        EachAreaInfo areaInfo = areaInfoObj.AddComponent<EachAreaInfo>();
        GameObject areaBack = Obj("AreaBack", prefabs);
        Image areaBackImage = areaBack.AddComponent<Image>();
        // The back starts as fully transparent dark red. Commands.ShowBoard marks a cell "!" once
        // this alpha is above zero.
        areaBackImage.color = new Color(0.3f, 0f, 0f, 0f);
        areaBack.AddComponent<ViewAreaBack>().imgArea = areaBackImage;
        areaInfo.AreaBackObj = areaBack;
        areaInfo.AreaClickObj = Obj("AreaClick", prefabs);
        areaInfo.AreaClickObj.tag = "AreaClick";
        // Each piece's img field holds the Image on its own object, the one AddComponent returns.
        areaInfo.AreaClickObj.AddComponent<EachAreaClick>().img = areaInfo.AreaClickObj.AddComponent<Image>();
        areaInfo.AreaInnerBackObj = Obj("AreaInnerBack", prefabs);
        areaInfo.AreaInnerBackObj.AddComponent<EachAreaInnerBack>().img = areaInfo.AreaInnerBackObj.AddComponent<Image>();
        areaInfo.AreaInnerFrontObj = Obj("AreaInnerFront", prefabs);
        areaInfo.AreaInnerFrontObj.AddComponent<EachAreaInnerFront>().img = areaInfo.AreaInnerFrontObj.AddComponent<Image>();
        areaInfo.AreaInnerTextObj = Obj("AreaInnerText", prefabs);
        areaInfo.AreaInnerTextObj.AddComponent<EachAreaInnerText>().img = areaInfo.AreaInnerTextObj.AddComponent<Image>();
        areaInfo.ObjEachWidthConnect = Obj("EachWidthConnect", prefabs);
        areaInfo.ObjEachWidthConnect.AddComponent<EachConnectInfo>().ImgCenter = areaInfo.ObjEachWidthConnect.AddComponent<Image>();
        areaInfo.ObjEachHeidhtConnect = Obj("EachHeightConnect", prefabs);
        areaInfo.ObjEachHeidhtConnect.AddComponent<EachConnectInfo>().ImgCenter = areaInfo.ObjEachHeidhtConnect.AddComponent<Image>();

        // Managers' fields
        gameMgr.SceneCS = scene;
        gameMgr.GameMapMgrCS = map;
        gameMgr.FlickerCS = flicker;
        gameMgr.PackageMgrCS = packageMgr;
        gameMgr.UnityAdsMgrCS = unityAds;
        gameMgr.ButtonMgrCS = buttonMgr;
        gameMgr.SoundMgrCS = sound;
        gameMgr.InmobiMgrCS = inmobi;
        gameMgr.HowToPlayCS = howTo;
        gameMgr.AdsMgrCS = ads;
        gameMgr.EvaluationCS = evaluation;
        gameMgr.AreaInfoObj = areaInfoObj;
        gameMgr.txtStageType = txtStageType;
        gameMgr.txtGameNum = txtGameNum;
        gameMgr.imgGameComplete = imgGameComplete;
        // Array order is index order. The "BulbOn" name at index 3 is what Commands.ShowBoard
        // checks to mark a lit cell.
        gameMgr.spArr = Sprites("FirePower", "PowerLineTower", "BulbOff", "BulbOn", "City");
        // Ten number sprites named 2 through 11 sit at indexes 0 to 9.
        gameMgr.spNumberArr = Sprites("2", "3", "4", "5", "6", "7", "8", "9", "10", "11");
        gameMgr.spStar = Sp("Star");
        gameMgr.spLock = Sp("Lock");
        gameMgr.btnPrevGame = btnPrevGame;
        gameMgr.btnNextGame = btnNextGame;
        gameMgr.dataManagerCS = data;
        gameMgr.ClickRoundObj = clickRound.gameObject;
        gameMgr.delayTimeCS = gameDelay;
        gameMgr.txtPackName = txtPackName;
        gameMgr.stagePanalObj = stagePanalObj;
        gameMgr.stagePanalRoot = stagePanalRoot;
        gameMgr.scrollMoveCS = scrollMove;
        gameMgr.mycanvas = canvas.GetComponent<Canvas>();
        gameMgr.langDataInfoCS = lang;

        scene.SceneStartObj = start;
        scene.ScenePackageObj = package;
        scene.SceneStageObj = stage;
        scene.ScenePlayObj = play;
        scene.SceneStoreObj = store;
        scene.PopupExitYesNoObj = popupExit;
        scene.PopupCompleteObj = popupComplete;
        scene.PopupCompleteType2Obj = popupComplete2;
        scene.PopupSoundOnOffObj = popupSound;
        scene.PopupAdsObj = popupAds;
        scene.btnPopupNextGame = btnPopupNextGame;
        scene.btnPopupNextPackage = btnPopupNextPackage;
        scene.btnPopupType2NextGame = btnPopupType2NextGame;
        scene.btnPopupType2NextPackage = btnPopupType2NextPackage;
        scene.btnPopupType2NoAds = btnPopupType2NoAds;
        scene.txtNoAdsState = txtNoAdsState;

        // Indexes follow rootNames, so roots[5] is the object named AreaInnetTextRoot.
        map.lineRoot = roots[0];
        map.AreaBackRoot = roots[1];
        map.ConnectRoot = roots[2];
        map.AreaInnerBackRoot = roots[3];
        map.AreaInnerFrontRoot = roots[4];
        map.AreaInnetTextRoot = roots[5];
        map.AreaInfoRoot = roots[6];
        map.AreaClickRoot = roots[7];
        // The line prefabs are plain Images under the inactive Prefabs root.
        map.widthLineObj = Img("widthLineObj", prefabs).gameObject;
        map.heightLineObj = Img("heightLineObj", prefabs).gameObject;

        packageMgr.PackageRoot = packageRoot;
        packageMgr.PackageObj = packageButton.gameObject;
        packageMgr.packageScrollViewObj = packageScroll;

        unityAds.btnUnityAds = btnUnityAds;
        unityAds.DelayTimeCS = adsDelay;

        sound.imgCurSound = imgCurSound;
        // Two separate AudioSources are added to the managers object, one stored as audioSr and
        // one as audioBGM.
        sound.audioSr = mgr.AddComponent<AudioSource>();
        sound.audioBGM = mgr.AddComponent<AudioSource>();
        sound.clickSound = Clip("clickSound");
        sound.connectAddSound = Clip("connectAddSound");
        sound.connectMinusSound = Clip("connectMinusSound");
        sound.connectPosAddSound = Clip("connectPosAddSound");
        sound.connectCompleteSuccessSound = Clip("connectCompleteSuccessSound");
        sound.connectCompleteFailedSound = Clip("connectCompleteFailedSound");
        sound.spSoundArr = Sprites("SoundOn", "SoundOff");

        inmobi.AdsMgrCS = ads;

        // The three how-to-play pages are given in order; the popup's Image and its two arrow
        // buttons are wired below.
        howTo.listSp = new List<Sprite>(Sprites("HowToPlay1", "HowToPlay2", "HowToPlay3"));
        howTo.imgView = imgView;
        howTo.popupObj = popupHowTo;
        howTo.btnPrev = btnPrev;
        howTo.btnNext = btnNext;
        howTo.isAnimPlay = false;

        ads.InmobiMgrCS = inmobi;
        ads.txtHintView = txtHintView;
        ads.btnHintObj = (RectTransform)hint.transform;
        ads.txtAdsAbleCount = txtAdsAbleCount;

        evaluation.PopupEvaluationObj = popupEvaluation;

        // Eight text assets are loaded by resource names "1" through "8": index 0 loads "1" and
        // index 7 loads "8".
        data.TextArr = new TextAsset[8];
        for (int i = 0; i < 8; i++) data.TextArr[i] = Resources.Load<TextAsset>((i + 1).ToString());

        // ScrollMove moves the same content and ScrollRect that Show reads, and colours the same
        // dots that Show prints.
        scrollMove.tr = (RectTransform)stagePanalRoot.transform;
        scrollMove.Srt = StageScroll;
        scrollMove.listPosView = listPosView;
    }

    /// <summary>
    /// Every object gets a local position and a size. The defaults give a 100 by 100 box at the
    /// parent's origin, and a null parent leaves the object a scene root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x = 0f, float y = 0f, float width = 100f, float height = 100f)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0f);
        ((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
        return go;
    }

    /// <summary>
    /// With no sprite given, ShowTree prints nothing for the image alone.
    /// </summary>
    static Image Img(string name, GameObject parent, Sprite sprite = null)
    {
        Image img = Obj(name, parent).AddComponent<Image>();
        img.sprite = sprite;
        return img;
    }

    static Text Txt(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>A button named after the method its onClick calls.</summary>
    static Button Btn(string name, GameObject parent, UnityAction onClick)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>A button that goes through ButtonMgr: its BtnObj carries the name.</summary>
    static Button Btn(버튼이름 name, GameObject parent)
    {
        GameObject go = Obj(name.ToString(), parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        BtnObj btnObj = go.AddComponent<BtnObj>();
        btnObj.emBtnName = name;
        button.onClick.AddListener(btnObj.버튼);
        return button;
    }

    /// <summary>
    /// Sprites carry only a name, which Show prints in angle brackets and ShowBoard compares.
    /// </summary>
    static Sprite Sp(string name)
    {
        return new Sprite { name = name };
    }

    static Sprite[] Sprites(params string[] names)
    {
        return System.Array.ConvertAll(names, Sp);
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
