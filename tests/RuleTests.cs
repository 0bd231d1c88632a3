/*
 * xUnit tests that drive the game through the shared GameTest helpers and then check its data
 * objects, scene objects, played sounds, PlayerPrefs and save files. Every test calls Start,
 * either directly or in its class constructor, before it touches Game. Some tests call Start a
 * second time so that the new start reads back what the first one wrote to disk or PlayerPrefs.
 * Board checks go through Drag and Click by cell number or object name, and the expected values
 * come from GameLine or Solution.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>How the pack files are filed into stages and saves are read back.</summary>
public class PackFileTests : GameTest
{
    [Fact]
    public void Type0PacksFileEachGameBySize()
    {
        Start();
        PackageInfomation pack = Game.dataManagerCS.패키지_정보반환(1);

        // Pack 1 holds six stages with StageType 4 to 9, and each stage holds games 1 to 3.
        Assert.Equal(new[] { 4, 5, 6, 7, 8, 9 }, pack.listStageInfomation_.Select(s => s.StageType_));
        Assert.All(pack.listStageInfomation_, s => Assert.Equal(new[] { 1, 2, 3 }, s.ListGameInfo_.Select(g => g.GameNum_)));
        GameInfo game = pack.스테이지정보_정보반환2(6).게임정보_정보반환(2);
        // The expected areas and links are taken from GameLine, so the loaded data is compared
        // with the same source the other tests use.
        Assert.Equal(GameLine(1, 9, 2).numbers, game.ListNum_.Select(n => n.AreaNumber));
        Assert.Equal(GameLine(1, 9, 2).solution, game.ListConnectInfo_);
    }

    [Fact]
    public void OtherTypesFileGamesInStagesOf30ByLineOrder()
    {
        // The file goes under Resources in the test output folder because the loader below is
        // given only the name "test31".
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "test31.txt");
        var text = new StringBuilder("31 4\n");
        // Games 1 to 30 each carry sixteen link cells after the semicolon.
        for (int g = 1; g <= 30; g++)
            text.Append("9 4 " + g + " 4 1 4 16 13;16 1 2 3 4 8 7 6 5 9 10 11 12 16 15 14 13\n");
        // Game 31 lists its areas but only a single 0 for links, which is the case the last assert
        // checks.
        text.Append("9 4 31 4 1 4 16 13;0\n");
        File.WriteAllText(file, text.ToString());
        try
        {
            Start();
            Game.dataManagerCS.싱글용_fileLoad("test31");
        }
        finally
        {
            // Deleting in finally keeps a failed load from leaving the file behind for later runs.
            File.Delete(file);
        }
        PackageInfomation pack = Game.dataManagerCS.패키지_정보반환(9);

        // With 31 games at 30 per stage, stage 1 holds games 1 to 30 and stage 2 holds only game
        // 31.
        Assert.Equal(new[] { 1, 2 }, pack.listStageInfomation_.Select(s => s.StageNum_));
        Assert.Equal(30, pack.스테이지정보_정보반환2(1).게임리스트전체수());
        Assert.Equal(new[] { 31 }, pack.스테이지정보_정보반환2(2).ListGameInfo_.Select(g => g.GameNum_));
        // A game with areas and no links keeps its areas.
        Assert.Equal(new[] { 1, 4, 16, 13 }, pack.스테이지정보_정보반환2(2).게임정보_정보반환(31).ListNum_.Select(n => n.AreaNumber));
    }

    [Fact]
    public void ASaveFileWrittenByOneStartIsReadBackByTheNext()
    {
        Start();
        OpenGame(1, 2);
        // This completes game 2 of the first 4x4 stage, so the second Start has a save to read
        // back.
        Drag(Solution(1, 4, 2));

        Start();
        Click("씬_스타트에서패키지로");
        // Pack 1 has 6 stages of 3 games, which gives 18 games, and one of them is complete.
        Assert.Equal("1 / 18", Packages()[0].packPlayCount.text);
        Click("패키지선택하기");
        Assert.Equal(new[] { false, true, false }, StageButtons(1).Select(b => b.imgComplete.gameObject.activeSelf));
        Click("선택된스테이지", 2);
        Assert.True(Game.imgGameComplete.gameObject.activeSelf);
    }
}

/// <summary>Game locks within a pack and the locks of whole packs.</summary>
public class LockTests : GameTest
{
    /// <summary>
    /// Marks the first count games complete, taken stage by stage in list order.
    /// </summary>
    static void Complete(PackageInfomation pack, int count)
    {
        foreach (GameInfo g in pack.listStageInfomation_.SelectMany(s => s.ListGameInfo_).Take(count)) g.IsComplete_ = true;
    }

    static bool[] Locks(StageInfomation stage)
    {
        return stage.ListGameInfo_.Select(g => g.IsLock_).ToArray();
    }

    [Fact]
    public void SequenceLocksOfType0PacksGoStageByStage()
    {
        Start();
        PackageInfomation pack = Game.dataManagerCS.패키지_정보반환(1);
        pack.패키지정보세팅(0, true);

        pack.락정보세팅();
        Assert.All(pack.listStageInfomation_, s => Assert.Equal(new[] { false, true, true }, Locks(s)));

        // Four games means all of stage 1 and game 1 of stage 2. So stage 2 opens one more game,
        // and stage 3 keeps only its first game open.
        Complete(pack, 4);
        pack.락정보세팅();
        Assert.Equal(new[] { false, false, false }, Locks(pack.listStageInfomation_[0]));
        Assert.Equal(new[] { false, false, true }, Locks(pack.listStageInfomation_[1]));
        Assert.Equal(new[] { false, true, true }, Locks(pack.listStageInfomation_[2]));
    }

    [Fact]
    public void SequenceLocksOfOtherTypesGoAcrossThePack()
    {
        Start();
        PackageInfomation pack = Game.dataManagerCS.패키지_정보반환(1);
        // Setting the pack type away from 0 switches the pack to one sequence across all 18 games.
        pack.nPackType_ = 4;
        pack.패키지정보세팅(0, true);

        pack.락정보세팅();
        bool[] all = pack.listStageInfomation_.SelectMany(Locks).ToArray();
        Assert.Equal(new[] { false }.Concat(Enumerable.Repeat(true, 17)), all);

        Complete(pack, 4);
        pack.락정보세팅();
        all = pack.listStageInfomation_.SelectMany(Locks).ToArray();
        // The four completed games plus the next one give five unlocked games.
        Assert.Equal(Enumerable.Repeat(false, 5).Concat(Enumerable.Repeat(true, 13)), all);

        Complete(pack, 18);
        pack.락정보세팅();
        Assert.All(pack.listStageInfomation_.SelectMany(Locks), Assert.False);
    }

    [Fact]
    public void APackLockNamesThePreviousPackAnotherPackOrNone()
    {
        Start();
        ViewPackage pack8 = Packages()[7];
        // Applies the lock state for argument n to pack 8 and returns the resulting star sprite
        // name.
        Func<int, string> star = n => { pack8.패키지락상태적용(n); return pack8.imgStarLock.sprite.name; };

        Assert.Equal("Star", star(0));
        Assert.Equal("Lock", star(1));
        Assert.Equal("Lock", star(3));
        // Before anything is complete, every nonzero argument shows a lock, including one with no
        // matching pack.
        Assert.Equal("Lock", star(99));

        // Completing pack 7 changes only argument 1, while argument 3 waits for pack 3.
        Complete(Game.dataManagerCS.패키지_정보반환(7), 3);
        Assert.Equal("Star", star(1));
        Assert.Equal("Lock", star(3));
        Complete(Game.dataManagerCS.패키지_정보반환(3), 3);
        Assert.Equal("Star", star(3));
    }
}

/// <summary>What the path takes and refuses (pack 1, 4x4 game 1: numbers 15 8 3 11 13 5 1).</summary>
public class PathTests : GameTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts fresh on game 1 with only
    /// cell 15 on the path.
    /// </summary>
    public PathTests()
    {
        Start();
        OpenGame(1);
    }

    [Fact]
    public void ACellNotBesideThePathsEndIsRefused()
    {
        // Cell 7 is not beside 16, so the path stays at two cells.
        Drag(15, 16, 7);
        Assert.Equal(new[] { 15, 16 }, PathCells());
    }

    [Fact]
    public void ANumberOutOfOrderIsRefused()
    {
        // Cell 11 holds the third number, and skipping 8 is refused without a sound.
        Drag(15, 11);
        Assert.Equal(new[] { 15 }, PathCells());
        Assert.Equal(0, Played("connectPosAddSound"));
    }

    [Fact]
    public void ReachingTheLastNumberWithCellsLeftFailsAndTakesNothingMore()
    {
        // The path reaches 1, the last number, after 14 cells, which leaves cells 2 and 6
        // unvisited, and those two cells flash.
        Drag(15, 16, 12, 8, 4, 3, 7, 11, 10, 14, 13, 9, 5, 1);

        Assert.Equal(1, Played("connectCompleteFailedSound"));
        Assert.True(Flashing(6));
        Assert.True(Flashing(2));
        Assert.False(Flashing(7));
        Assert.False(Game.SceneCS.PopupCompleteObj.activeSelf);
        Assert.Equal("6\n1 3 0 0 0\n2 3 0 0 0\n3 3 0 0 0\n4 3 0 0 0\n5 3 0 0 0\n6 3 0 0 0\n", SaveFile(1));

        // After the failure, further drags add nothing, so the path keeps its 14 cells.
        Drag(1, 2);
        Assert.Equal(14, PathCells().Length);
    }

    [Fact]
    public void SteppingBackRemovesTheLastCellButDraggingOverAnEarlierOneDoesNot()
    {
        // Moving back onto 16 from 12 removes 12.
        Drag(15, 16, 12, 16);
        Assert.Equal(new[] { 15, 16 }, PathCells());
        Assert.Equal(1, Played("connectMinusSound"));

        // Cell 12 is beside 11 but already sits earlier on the path, so dragging onto it is
        // ignored.
        Drag(16, 12, 8, 4, 3, 7, 11, 12);
        Assert.Equal(new[] { 15, 16, 12, 8, 4, 3, 7, 11 }, PathCells());
    }

    [Fact]
    public void PressingOnAnEarlierPathCellCutsThePathBackToIt()
    {
        Drag(15, 16, 12, 8, 4, 3);
        Assert.Equal("BulbOn", Front(8));

        // A new press on 16 drops every cell after it, which turns off the bulb on number cell 8.
        Drag(16);

        Assert.Equal(new[] { 15, 16 }, PathCells());
        Assert.Equal(1, Played("connectMinusSound"));
        Assert.Equal("BulbOff", Front(8));
        Drag(16, 12, 8);
        Assert.Equal("BulbOn", Front(8));
    }
}

/// <summary>How far a hint reaches.</summary>
public class HintTests : GameTest
{
    public HintTests()
    {
        // The points are set before Start so that the start reads them.
        PlayerPrefs.SetInt("HintPoint", 5);
        Start();
    }

    [Theory]
    [InlineData(4, 2)]
    [InlineData(5, 3)]
    [InlineData(6, 3)]
    [InlineData(7, 3)]
    [InlineData(8, 4)]
    [InlineData(9, 5)]
    public void AHintReachesAFewNumbersFurtherByBoardSize(int size, int reach)
    {
        // Games are grouped three per board size, so size 4 opens game 1 and size 9 opens game
        // (9-4)*3+1 = 16.
        OpenGame(1, (size - 4) * 3 + 1);
        (int[] numbers, int[] solution) = GameLine(1, size, 1);

        Click("버튼_힌트보기");

        // The path must equal the solution up to and including the number at index reach. For
        // example, size 8 reaches numbers[4].
        Assert.Equal(solution.Take(Array.IndexOf(solution, numbers[reach]) + 1), PathCells());
    }

    [Fact]
    public void AHintStartsFromThePlayersCorrectPartAndStopsAtTheLastNumber()
    {
        OpenGame(1);
        (int[] numbers, int[] solution) = GameLine(1, 4, 1);
        // The player starts a wrong branch at 14, yet the hint still ends at numbers[2] along the
        // solution.
        Drag(15, 14);
        Click("버튼_힌트보기");
        Assert.Equal(solution.Take(Array.IndexOf(solution, numbers[2]) + 1), PathCells());

        // Starting from a correct path up to the second-last number, the hint fills the rest of
        // the solution. Completion still needs a drag onto the last cell.
        Drag(solution.Take(Array.IndexOf(solution, numbers[^2]) + 1).ToArray());
        Click("버튼_힌트보기");
        Assert.Equal(solution, PathCells());

        Drag(solution[^1]);
        Assert.True(Game.SceneCS.PopupCompleteObj.activeSelf);
    }

    [Fact]
    public void WithNoHintPointsTheHintDoesNothing()
    {
        PlayerPrefs.SetInt("HintPoint", 0);
        Start();
        OpenGame(1);

        Click("버튼_힌트보기");

        Assert.Equal(new[] { 15 }, PathCells());
        // The hint count shows x0, and the path keeps only its start cell.
        Assert.Equal("x0", Game.AdsMgrCS.txtHintView.text);
    }
}

/// <summary>The video allowance, the hint cap and the rating request.</summary>
public class AdsAndRatingTests : GameTest
{
    static int Today()
    {
        // The cast applies to TotalHours before the integer division, so 49.9 hours becomes 49 and
        // then 49 / 24 = 2 days.
        return (int)(DateTime.Now - DateTime.MinValue).TotalHours / 24;
    }

    [Fact]
    public void TheVideoAllowanceIsKeptOnTheSameDayAndResetOnANewOne()
    {
        PlayerPrefs.SetInt("SaveDay", Today());
        PlayerPrefs.SetInt("VideoAdsAbleCount", 4);
        Start();
        Assert.Equal("AD   : 4", Game.AdsMgrCS.txtAdsAbleCount.text);

        // A stored day of yesterday makes Start reset the allowance to 15 and store today as the
        // new day.
        PlayerPrefs.SetInt("SaveDay", Today() - 1);
        Start();
        Assert.Equal("AD   : 15", Game.AdsMgrCS.txtAdsAbleCount.text);
        Assert.Equal(Today(), PlayerPrefs.GetInt("SaveDay"));
    }

    [Fact]
    public void AtNinetyNineHintPointsNoVideoIsShown()
    {
        PlayerPrefs.SetInt("HintPoint", 99);
        Start();
        OpenGame(1);
        Click("버튼_광고팝업_광고창켜기");

        Click("버튼_광고팝업_광고보기");

        // At 99 points the watch button logs no ad and leaves the allowance at 15.
        Assert.DoesNotContain("ad shown", Log.ToString());
        Assert.Equal("AD   : 15", Game.AdsMgrCS.txtAdsAbleCount.text);
        Assert.Equal("x99", Game.AdsMgrCS.txtHintView.text);
    }

    [Fact]
    public void HintPointsAreCappedAtNinetyNine()
    {
        PlayerPrefs.SetInt("HintPoint", 60);
        Start();

        // Buying the no-ads product from 60 points would go past 99, so the total is capped at 99.
        Game.GetComponent<Purchaser>().ProcessPurchase(new PurchaseEventArgs(new Product(Purchaser.PRODUCT_NO_ADS, "", true, "receipt-1")));

        Assert.Equal(99, PlayerPrefs.GetInt("HintPoint"));
    }

    [Fact]
    public void TheRatingThresholdGrowsWithEachRequest()
    {
        Start();
        Evaluation rating = Game.EvaluationCS;
        // The first request needs a count of 300, and choosing "later" moves the threshold to 600.
        rating.CurEvaluationCount_ = 299;
        Assert.False(rating.평가체크());
        rating.CurEvaluationCount_ = 300;
        Assert.True(rating.평가체크());

        rating.평가하기창띄우기();
        Click("평가다음에");
        Assert.False(rating.PopupEvaluationObj.activeSelf);
        rating.CurEvaluationCount_ = 599;
        Assert.False(rating.평가체크());
        rating.CurEvaluationCount_ = 600;
        Assert.True(rating.평가체크());
    }

    [Fact]
    public void AfterARefusalTheRatingIsNeverAskedAgain()
    {
        Start();
        Game.EvaluationCS.평가하기창띄우기();
        Click("평가거부");
        // A refusal blocks the request even at a huge count, and the second Start shows that the
        // refusal persists.
        Game.EvaluationCS.CurEvaluationCount_ = 100000;
        Assert.False(Game.EvaluationCS.평가체크());

        Start();
        Game.EvaluationCS.CurEvaluationCount_ = 100000;
        Assert.False(Game.EvaluationCS.평가체크());
    }
}
