/*
 * Each test drives one feature of the game from start to finish through the GameTest helpers. It
 * seeds PlayerPrefs where needed, starts a scene, then clicks, drags, swipes, waits or presses
 * keys through Commands. It then checks the scene type, UI texts, sprite names, save files,
 * PlayerPrefs and lines written to the captured error log. Board numbers and solutions are read
 * from the pack files through GameLine and Solution rather than written out, so the expected cells
 * follow the Resources data. Several tests call Start again partway through to check what a fresh
 * start keeps.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test for each job of the game.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Job01_StartLoadsPacksCreatesSavesAndRestoresSettings()
    {
        // Both settings are seeded before the scene is built, so the start reads them: the hint
        // label becomes "x5" and the sound image ends on the sprite named SoundOff.
        PlayerPrefs.SetInt("HintPoint", 5);
        PlayerPrefs.SetInt("SoundOn", 1);
        // This test loads the Loading scene itself instead of calling Start, so the loading image
        // can be seen before the start screen replaces it.
        Host.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        Host.Frame();
        Assert.True(GameObject.Find("LoadingImage"));

        Commands.Wait(1f);

        Assert.False(GameObject.Find("LoadingImage"));
        Assert.Equal(SceneType.씬스타트, Game.SceneCS.CurSceneType_);
        Assert.True(Game.SceneCS.SceneStartObj.activeSelf);
        Assert.Equal(8, Game.dataManagerCS.ListPackageInfomation_.Count);
        // The first line counts the rows, and each later row stands for one stage. Pack 1 has six
        // rows and pack 8 has one, which with three games per row gives the "0 / 18" and "0 / 3"
        // that Job02 shows.
        Assert.Equal("6\n1 3 0 0 0\n2 3 0 0 0\n3 3 0 0 0\n4 3 0 0 0\n5 3 0 0 0\n6 3 0 0 0\n", SaveFile(1));
        Assert.Equal("1\n1 3 0 0 0\n", SaveFile(8));
        Assert.Equal("x5", Game.AdsMgrCS.txtHintView.text);
        // A fresh save allows 15 rewarded videos; Job10 watches one and sees the count drop to 14.
        Assert.Equal("AD   : 15", Game.AdsMgrCS.txtAdsAbleCount.text);
        Assert.Equal("SoundOff", Game.SoundMgrCS.imgCurSound.sprite.name);
    }

    [Fact]
    public void Job02_PackageListShowsEachPackAndRefusesALockedOne()
    {
        Start();
        Click("씬_스타트에서패키지로");

        Assert.Equal(SceneType.씬패키지, Game.SceneCS.CurSceneType_);
        var views = Packages();
        Assert.Equal(8, views.Count);
        Assert.Equal(new[] { "Standard Pack", "Free 4x4 ~ 9x9", "0 / 18", "Star" },
            new[] { views[0].packName.text, views[0].packExplanation.text, views[0].packPlayCount.text, views[0].imgStarLock.sprite.name });
        Assert.Equal("0 / 3", views[7].packPlayCount.text);
        Assert.Equal("Lock", views[7].imgStarLock.sprite.name);

        // Pack 8 shows the Lock sprite, so choosing it leaves the scene on the package list.
        Click("패키지선택하기", 8);
        Assert.Equal(SceneType.씬패키지, Game.SceneCS.CurSceneType_);

        Click("버튼_백_패키지선택에서_스타트화면으로");
        Assert.Equal(SceneType.씬스타트, Game.SceneCS.CurSceneType_);

        // The UI culture is set to Korean for a second start and restored in finally, so the tests
        // that run after this one keep their own language.
        CultureInfo language = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
        try
        {
            Start();
            Click("씬_스타트에서패키지로");
            Assert.Equal("정규 팩", Packages()[0].packName.text);
        }
        finally
        {
            CultureInfo.CurrentUICulture = language;
        }
    }

    [Fact]
    public void Job03_StageSelectShowsPanelsSwipesAPageAndRefusesALockedGame()
    {
        Start();
        Click("씬_스타트에서패키지로");
        Click("패키지선택하기", 3);

        Assert.Equal(SceneType.씬스테이지, Game.SceneCS.CurSceneType_);
        Assert.Equal("4x4 Mania", Game.txtPackName.text);
        Assert.Equal("4x4", Game.stagePanalRoot.transform.GetChild(0).GetComponent<StageButtonCreate>().txtStageName.text);
        // Pack 3 has a single stage, so only the first panel is active, and only its first game is
        // unlocked.
        Assert.False(Game.stagePanalRoot.transform.GetChild(1).gameObject.activeSelf);
        var buttons = StageButtons(1);
        Assert.Equal(new[] { "1", "2", "3" }, buttons.Select(b => b.viewText.text));
        Assert.Equal(new[] { false, true, true }, buttons.Select(b => b.imgLock.gameObject.activeSelf));

        // Six page dots split the range into steps of 0.2. One swipe of -720 lands on the second
        // page, whose dot alone has a red value of 1 while the others stay at 0.5.
        Commands.Swipe(-720f);
        Assert.Equal(0.2f, Scenes.StageScroll.horizontalNormalizedPosition, 3);
        Assert.Equal(new[] { 0.5f, 1f, 0.5f, 0.5f, 0.5f, 0.5f }, Game.scrollMoveCS.listPosView.Select(d => d.GetComponent<UnityEngine.UI.Image>().color.r));

        // Game 2 is still locked, so choosing it leaves the scene on stage select.
        Click("선택된스테이지", 2);
        Assert.Equal(SceneType.씬스테이지, Game.SceneCS.CurSceneType_);

        Click("버튼_백_스테이지선택에서_패키지화면으로");
        Assert.Equal(SceneType.씬패키지, Game.SceneCS.CurSceneType_);
    }

    [Fact]
    public void Job04_OpeningAGameBuildsItsBoard()
    {
        Start();
        // The first numbered cell holds the power source and the last holds the city, with bulbs
        // in between. The path starts holding only the first cell, and on Level 1 the
        // previous-game button is disabled.
        OpenGame(1);
        (int[] numbers, _) = GameLine(1, 4, 1);

        Assert.Equal(SceneType.씬플레이, Game.SceneCS.CurSceneType_);
        Assert.Equal(16, Game.ListEachAreaInfoCS_.Count);
        Assert.Equal("FirePower", Front(numbers[0]));
        Assert.Equal("City", Front(numbers[^1]));
        Assert.Equal("BulbOff", Front(numbers[1]));
        Assert.Equal(new[] { numbers[0] }, PathCells());
        Assert.Equal("4X4", Game.txtStageType.text);
        Assert.Equal("Level 1", Game.txtGameNum.text);
        Assert.False(Game.imgGameComplete.gameObject.activeSelf);
        Assert.False(Game.btnPrevGame.enabled);
        Assert.True(Game.btnNextGame.enabled);
    }

    [Fact]
    public void Job05_DraggingAddsCellsWithTheirSoundsAndLightsTheBulbs()
    {
        Start();
        OpenGame(1);
        (int[] numbers, int[] solution) = GameLine(1, 4, 1);
        // The starting cell is already in the path, so dragging up to the first bulb adds `second`
        // cells. One of them is the bulb, which plays the position sound, and the rest play the
        // plain add sound. For example, a bulb at index 3 means 4 cells dragged, 3 added and 2
        // plain sounds.
        int second = Array.IndexOf(solution, numbers[1]);

        Drag(solution.Take(second + 1).ToArray());

        Assert.Equal(solution.Take(second + 1), PathCells());
        Assert.Equal(second - 1, Played("connectAddSound"));
        Assert.Equal(1, Played("connectPosAddSound"));
        Assert.Equal("BulbOn", Front(numbers[1]));
        Assert.Equal("BulbOff", Front(numbers[2]));
    }

    [Fact]
    public void Job06_FinishingSavesTheGameUnlocksTheNextAndOpensThePopup()
    {
        Start();
        OpenGame(3);

        // Finishing pack 3's first game turns its save row from "1 3 0 0 0" into "1 3 1 0 0" and
        // unlocks game 2 of the same stage.
        Drag(Solution(3, 4, 1));

        Assert.Equal(1, Played("connectCompleteSuccessSound"));
        Assert.Equal("1\n1 3 1 0 0\n", SaveFile(3));
        Assert.False(Game.dataManagerCS.CurPackageInfo_.스테이지정보_정보반환2(1).게임정보_정보반환(2).IsLock_);
        Assert.True(Game.SceneCS.PopupCompleteObj.activeSelf);
        Assert.True(Game.SceneCS.btnPopupNextGame.gameObject.activeSelf);
    }

    [Fact]
    public void Job07_CompletionPopupButtons()
    {
        Start();
        OpenGame(1);
        int[] solution = Solution(1, 4, 1);

        // The first win is followed by a retry, which clears the path back to its first cell. The
        // second win is followed by closing the popup, which keeps the level as it was.
        Drag(solution);
        Click("버튼_팝업완료_다시하기");
        Assert.False(Game.SceneCS.PopupCompleteObj.activeSelf);
        Assert.Equal(new[] { solution[0] }, PathCells());

        Drag(solution);
        Click("버튼_게임완료팝업창끄기");
        Assert.False(Game.SceneCS.PopupCompleteObj.activeSelf);
        Assert.Equal("Level 1", Game.txtGameNum.text);

        // The board must be restarted before it can be dragged again after a win whose popup was
        // only closed.
        Click("버튼_다시하기");
        Drag(solution);
        Click("버튼_팝업완료_다음게임");
        Assert.Equal("Level 2", Game.txtGameNum.text);
        Assert.False(Game.SceneCS.PopupCompleteObj.activeSelf);

        Click("버튼_백_플레이에서_스테이지선택화면으로");
        // Button 18 is the last game of the 9x9 stage, so the popup offers the next pack instead
        // of a next game. Three wins of 4x4 game 1 and one of 9x9 game 3 count as 2 of 18.
        Click("선택된스테이지", 18);
        Drag(Solution(1, 9, 3));
        Assert.False(Game.SceneCS.btnPopupNextGame.gameObject.activeSelf);
        Click("버튼_팝업완료_다음_패키지");
        Assert.Equal(SceneType.씬패키지, Game.SceneCS.CurSceneType_);
        Assert.Equal("2 / 18", Packages()[0].packPlayCount.text);

        // On a phone the release after the winning touch starts no second completion.
        Start(RuntimePlatform.Android);
        OpenGame(1);
        Drag(solution);
        int wins = Played("connectCompleteSuccessSound");
        Click("버튼_게임완료팝업창끄기");
        Commands.Wait(2f);
        Assert.False(Game.SceneCS.PopupCompleteObj.activeSelf);
        Assert.Equal(wins, Played("connectCompleteSuccessSound"));
    }

    [Fact]
    public void Job08_PlayButtonsMoveBetweenGamesAndStages()
    {
        Start();
        // Button 3 is 4x4 Level 3, so the next-game button crosses into the 5x5 stage and the
        // previous-game button crosses back.
        OpenGame(1, 3);

        Click("버튼_다음게임으로");
        Assert.Equal(("5X5", "Level 1", 25), (Game.txtStageType.text, Game.txtGameNum.text, Game.ListEachAreaInfoCS_.Count));
        Click("버튼_이전게임으로");
        Assert.Equal(("4X4", "Level 3", 16), (Game.txtStageType.text, Game.txtGameNum.text, Game.ListEachAreaInfoCS_.Count));
        Click("버튼_이전게임으로");
        Assert.Equal("Level 2", Game.txtGameNum.text);

        int[] solution = Solution(1, 4, 2);
        // A partial drag of four cells is undone by the restart, leaving only the first cell.
        Drag(solution.Take(4).ToArray());
        Click("버튼_다시하기");
        Assert.Equal(new[] { solution[0] }, PathCells());

        Drag(solution);
        Click("버튼_게임완료팝업창끄기");
        Click("버튼_백_플레이에서_스테이지선택화면으로");
        Assert.Equal(SceneType.씬스테이지, Game.SceneCS.CurSceneType_);
        Assert.True(StageButtons(1)[1].imgComplete.gameObject.activeSelf);

        Click("버튼_백_스테이지선택에서_패키지화면으로");
        // In this run pack 3's second game is still locked, so the next-game button leaves the
        // game at Level 1.
        Click("패키지선택하기", 3);
        Click("선택된스테이지", 1);
        Click("버튼_다음게임으로");
        Assert.Equal("Level 1", Game.txtGameNum.text);
    }

    [Fact]
    public void Job09_HintSpendsAPointAndLaysTheSolution()
    {
        // With 3 hint points, one hint leaves "x2". Button 4 of pack 1 is 5x5 Level 1, and the
        // hint lays the solution up to and including the fourth numbered cell.
        PlayerPrefs.SetInt("HintPoint", 3);
        Start();
        OpenGame(1, 4);
        (int[] numbers, int[] solution) = GameLine(1, 5, 1);

        Click("버튼_힌트보기");

        Assert.Equal("x2", Game.AdsMgrCS.txtHintView.text);
        Assert.Equal(2, PlayerPrefs.GetInt("HintPoint"));
        Assert.Equal(solution.Take(Array.IndexOf(solution, numbers[3]) + 1), PathCells());
    }

    [Fact]
    public void Job10_RewardedVideoGivesAHintPointAndRests()
    {
        Start();
        OpenGame(1);
        Click("버튼_광고팝업_광고창켜기");
        Assert.True(Game.SceneCS.PopupAdsObj.activeSelf);
        Assert.True(Game.UnityAdsMgrCS.btnUnityAds.interactable);

        // Watching the video raises the unseeded hint count to 1 and lowers the allowed videos
        // from 15 to 14. The button then stays disabled until the 30-second wait ends.
        Click("버튼_광고팝업_광고보기");

        Assert.Equal("x1", Game.AdsMgrCS.txtHintView.text);
        Assert.Equal("AD   : 14", Game.AdsMgrCS.txtAdsAbleCount.text);
        Assert.Equal(14, PlayerPrefs.GetInt("VideoAdsAbleCount"));
        Assert.Equal("버튼_광고팝업_광고보기 is disabled", Commands.Click("버튼_광고팝업_광고보기"));
        Commands.Wait(30f);
        Assert.True(Game.UnityAdsMgrCS.btnUnityAds.interactable);

        Click("버튼_광고팝업_광고창끄기");
        Assert.False(Game.SceneCS.PopupAdsObj.activeSelf);
    }

    [Fact]
    public void Job11_InterstitialAfter260CellsAndBannerOnAndroid()
    {
        // The 16 cells of a 4x4 game take the counter from 259 to 275, past 260. The interstitial
        // then shows on moving to the next game, and the counter keeps the remaining 15.
        PlayerPrefs.SetInt("AdsCount", 259);
        Start(RuntimePlatform.Android);
        OpenGame(1);

        Drag(Solution(1, 4, 1));

        Assert.True(Game.SceneCS.PopupCompleteType2Obj.activeSelf);
        Assert.True(Game.SceneCS.btnPopupType2NoAds.interactable);
        Click("버튼_팝업완료_다음게임");
        Assert.Contains("interstitial shown", Log.ToString());
        Assert.Equal(259 + 16 - 260, PlayerPrefs.GetInt("AdsCount"));

        // The banner appears after a minute of play. Processing a no-ads purchase removes it
        // within a tenth of a second.
        Commands.Wait(60f);
        Assert.Contains("banner loaded", Log.ToString());
        Game.GetComponent<Purchaser>().ProcessPurchase(new PurchaseEventArgs(new Product(Purchaser.PRODUCT_NO_ADS, "", true, "receipt-1")));
        Commands.Wait(0.1f);
        Assert.Contains("banner destroyed", Log.ToString());
    }

    [Fact]
    public void Job12_RatingRequestAfter300MovesBlocksTheBoardAndIsNotAskedAgain()
    {
        Start();
        // Stages 4x4 to 8x8 hold 15 games, so button 16 is 9x9 Level 1. After four 9x9 wins, the
        // rating popup stays hidden while the win popups are closed and first appears on the
        // restart that follows.
        OpenGame(1, 16);
        Drag(Solution(1, 9, 1));
        Click("버튼_팝업완료_다음게임");
        Drag(Solution(1, 9, 2));
        Click("버튼_팝업완료_다음게임");
        Drag(Solution(1, 9, 3));
        Click("버튼_게임완료팝업창끄기");
        Assert.False(Game.EvaluationCS.PopupEvaluationObj.activeSelf);
        Click("버튼_이전게임으로");
        Drag(Solution(1, 9, 2));
        Click("버튼_게임완료팝업창끄기");
        Assert.False(Game.EvaluationCS.PopupEvaluationObj.activeSelf);

        Click("버튼_다시하기");
        Assert.True(Game.EvaluationCS.PopupEvaluationObj.activeSelf);
        int[] solution = Solution(1, 9, 2);
        // While the rating popup is open, dragging adds no cell to the path.
        Drag(solution.Take(3).ToArray());
        Assert.Equal(new[] { solution[0] }, PathCells());

        Click("평가하러가기");
        Assert.Contains("open https://play.google.com/store/apps/details?id=", Log.ToString());
        Assert.False(Game.EvaluationCS.PopupEvaluationObj.activeSelf);

        // On a fresh start after the store page was opened, the check still returns false even
        // with the count at 1000, so the request is not repeated.
        Start();
        Game.EvaluationCS.CurEvaluationCount_ = 1000;
        Assert.False(Game.EvaluationCS.평가체크());
    }

    [Fact]
    public void Job13_SoundToggleStopsEffectsAndIsKept()
    {
        Start();
        Click("버튼_팝업옵션_사운드켜기");
        Assert.True(Game.SceneCS.PopupSoundOnOffObj.activeSelf);

        // Once sound is off, clicking a button adds no click sound to the log.
        Click("버튼_사운드조절");
        Assert.Equal("SoundOff", Game.SoundMgrCS.imgCurSound.sprite.name);
        Click("버튼_팝업옵션_사운드OK");
        Assert.False(Game.SceneCS.PopupSoundOnOffObj.activeSelf);
        int clicks = Played("clickSound");
        Click("씬_스타트에서패키지로");
        Assert.Equal(clicks, Played("clickSound"));

        // The setting survives a new start, which also leaves the audio source disabled.
        Start();
        Assert.Equal("SoundOff", Game.SoundMgrCS.imgCurSound.sprite.name);
        Assert.False(Game.SoundMgrCS.audioSr.enabled);
    }

    [Fact]
    public void Job14_HowToPlayPagesThroughItsImages()
    {
        Start();
        Click("버튼_하우투플레이팝업On");
        HowToPlay howTo = Game.HowToPlayCS;
        // The how-to popup has three pages. Its previous button is disabled on the first page and
        // its next button on the last.
        Assert.Equal(("HowToPlay1", false, true), (howTo.imgView.sprite.name, howTo.btnPrev.interactable, howTo.btnNext.interactable));

        Click("버튼_하우투플레이팝업_다음이미지로");
        Click("버튼_하우투플레이팝업_다음이미지로");
        Assert.Equal(("HowToPlay3", true, false), (howTo.imgView.sprite.name, howTo.btnPrev.interactable, howTo.btnNext.interactable));
        Click("버튼_하우투플레이팝업_이전이미지로");
        Assert.Equal("HowToPlay2", howTo.imgView.sprite.name);

        Click("버튼_하우투플레이팝업Off");
        Assert.False(howTo.popupObj.activeSelf);
    }

    [Fact]
    public void Job15_StoreStaysUnpaidUntilAPurchaseIsProcessed()
    {
        Start(RuntimePlatform.Android);
        Click("씬_스타트에서스토어로");
        Assert.Equal("OFF", Game.SceneCS.txtNoAdsState.text);

        // Without a processed purchase the store stays at "OFF". On Android, RestorePurchases logs
        // no restore request.
        Click("BuyNoAds");
        Assert.Contains("(declined)", Log.ToString());
        Assert.Equal("OFF", Game.SceneCS.txtNoAdsState.text);
        Click("RestorePurchases");
        Assert.DoesNotContain("restore asked", Log.ToString());

        // Processing the no-ads product turns the store text to "ON" and grants 50 hint points, so
        // the label reads "x50".
        Game.GetComponent<Purchaser>().ProcessPurchase(new PurchaseEventArgs(new Product(Purchaser.PRODUCT_NO_ADS, "", true, "receipt-1")));
        Assert.Equal("ON", Game.SceneCS.txtNoAdsState.text);
        Assert.Equal("x50", Game.AdsMgrCS.txtHintView.text);

        Click("버튼_백_스토어에서_스타트화면으로");
        Assert.Equal(SceneType.씬스타트, Game.SceneCS.CurSceneType_);
        Click("씬_스타트에서패키지로");
        Assert.Equal(new Vector2(720f, 1250f), ((RectTransform)Game.PackageMgrCS.packageScrollViewObj.transform).sizeDelta);
    }

    [Fact]
    public void Job16_ExitPopup()
    {
        Start();
        Click("버튼_팝업_게임종료여부");
        Assert.True(Game.SceneCS.PopupExitYesNoObj.activeSelf);
        Click("버튼_게임종료NO");
        Assert.False(Game.SceneCS.PopupExitYesNoObj.activeSelf);
        // Answering no only closes the popup, and the application keeps running.
        Assert.False(Application.hasQuit);

        Click("버튼_팝업_게임종료여부");
        Click("버튼_게임종료YES");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void Job17_EscapeTwiceWhileLoadingQuits()
    {
        Host.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        Host.Frame();

        // Two Escape presses while the Loading scene is up quit the application before the start
        // screen appears.
        Commands.Key("Escape", "Escape");

        Assert.True(Application.hasQuit);
    }
}
