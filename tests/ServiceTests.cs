/*
 * Checks analytics, leaderboard, notification, purchase and save code against recorders the tests
 * can read back. The constructor empties the recorded events, notifications and scores, signs out,
 * and lists "noads" before "coins", so product index 0 is "noads". Purchase tests mark products
 * bought on NPBinding.Billing, call the controller and then read the ad flags on
 * ConsoliAds.Instance. Raise fires billing events directly.
 */
using System;
using System.Reflection;
using System.Text.Json;
using GameAnalyticsSDK;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using VoxelBusters.NativePlugins;
using Xunit;

/// <summary>Analytics, leaderboard, notification, purchases and save data.</summary>
public class ServiceTests : GameTest
{
    public ServiceTests()
    {
        GameAnalytics.Events.Clear();
        LocalNotification.Scheduled.Clear();
        PlayGamesPlatform.Instance.SignOut();
        PlayGamesPlatform.Instance.Scores.Clear();
        NPSettings.Billing.Products = new[] { new BillingProduct { ProductIdentifier = "noads" }, new BillingProduct { ProductIdentifier = "coins" } };
    }

    /// <summary>
    /// One frame lets Start report; the pause, resume and quit events follow in call order.
    /// </summary>
    [Fact]
    public void ReportAnalyticsReportsStartPauseResumeAndQuit()
    {
        GameObject app = Spawn<ReportAnalytics>().gameObject;
        Host.Frame();
        app.SendMessage("OnApplicationPause", true);
        app.SendMessage("OnApplicationPause", false);
        app.SendMessage("OnApplicationQuit");
        Assert.Equal(new[] { "Start:GameStart", "Complete:GamePaused", "Start:GameResume", "Complete:GameQuit" }, GameAnalytics.Events);
    }

    /// <summary>
    /// No frame runs, so there is no start event. The first false has no pause before it and adds
    /// nothing; the last false follows a resume already reported and adds nothing.
    /// </summary>
    [Fact]
    public void ReportAnalyticsReportsAResumeOnlyAfterARecordedPause()
    {
        GameObject app = Spawn<ReportAnalytics>().gameObject;
        foreach (bool paused in new[] { false, true, false, false })
            app.SendMessage("OnApplicationPause", paused);
        Assert.Equal(new[] { "Complete:GamePaused", "Start:GameResume" }, GameAnalytics.Events);
    }

    [Fact]
    public void TestLogEventsOpenAndCloseANamedProgression()
    {
        GA_TestLogEvents.Instance.GameAnalyticeEventStart("Level 4");
        GA_TestLogEvents.Instance.GameAnalyticeEventEnd("Level 4");
        Assert.Equal(new[] { "Start:Level 4", "Complete:Level 4" }, GameAnalytics.Events);
    }

    /// <summary>
    /// Sign-in comes two seconds after spawn: not at 1.9 s, done by 2.1 s. The score 100 is posted
    /// to the board named "best".
    /// </summary>
    [Fact]
    public void LeaderboardLogsInAfterTwoSecondsThenAddsShowsAndLogsOut()
    {
        var board = Spawn<LeaderBoardScript>();
        board.leaderboard = "best";
        Host.Run(1.9f);
        Assert.False(Social.localUser.authenticated);
        Host.Run(0.2f);
        Assert.True(Social.localUser.authenticated);
        board.OnAddScoreToLeaderBorad();
        board.OnShowLeaderBoard();
        Assert.Equal(100, PlayGamesPlatform.Instance.Scores["best"]);
        Assert.Contains("Leaderboard best: best score 100", Logs);
        board.OnLogOut();
        Assert.False(Social.localUser.authenticated);
    }

    /// <summary>
    /// Offline, neither the timer nor LogIn signs in. Back online, the sign-out leaves nothing to
    /// send, so no score is stored and no leaderboard line is logged.
    /// </summary>
    [Fact]
    public void LeaderboardSendsNothingOfflineOrSignedOutAndDoesNotLogInOffline()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        var board = Spawn<LeaderBoardScript>();
        board.leaderboard = "best";
        Host.Run(2.1f);
        Assert.False(Social.localUser.authenticated);
        board.LogIn();
        board.OnAddScoreToLeaderBorad();
        board.OnShowLeaderBoard();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        board.OnLogOut();
        board.OnAddScoreToLeaderBorad();
        Assert.Empty(PlayGamesPlatform.Instance.Scores);
        Assert.DoesNotContain(Logs, l => l.StartsWith("Leaderboard") || l.StartsWith("Update Score"));
    }

    /// <summary>
    /// Loading "3" replaces the board's scene, so the board reads as destroyed.
    /// </summary>
    [Fact]
    public void LeaderboardButtonsLoadTheNextAndNotificationScenes()
    {
        var board = Spawn<LeaderBoardScript>();
        board.OnNotificationScene();
        Assert.Equal("3", SceneManager.GetSceneAt(0).name);
        Assert.False(board);
        Spawn<LeaderBoardScript>().OnNextScene();
        Assert.Equal("1", SceneManager.GetSceneAt(0).name);
    }

    /// <summary>
    /// 3600 s is the one-hour first delay and 86400 s the one-day repeat.
    /// </summary>
    [Fact]
    public void NotificationScriptSchedulesADailyReminderAnHourAfterStart()
    {
        Spawn<NotificationScript>().Notifications = new[] { "Come back" };
        Host.Frame();
        LocalNotification.Notification n = LocalNotification.Scheduled[1];
        Assert.Equal((3600L, 86400L, Application.productName, "Come back"), (n.delay, n.interval, n.title, n.message));
    }

    /// <summary>
    /// Index 0 buys "noads" and index 1 buys "coins".
    /// </summary>
    static PurchaseController Store()
    {
        var pc = Spawn<PurchaseController>("Store");
        pc.PurchaseId = new[] { "noads", "coins" };
        return pc;
    }

    /// <summary>
    /// Reads Billing's static non-public delegate field named billingEvent and invokes it with
    /// args, as a store event would.
    /// </summary>
    static void Raise(string billingEvent, params object[] args) =>
        ((Delegate)typeof(Billing).GetField(billingEvent, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).DynamicInvoke(args);

    /// <summary>
    /// A "noads" transaction with the given state and verification result.
    /// </summary>
    static BillingTransaction Tx(eBillingTransactionState state, eBillingTransactionVerificationState check) =>
        new BillingTransaction { ProductIdentifier = "noads", TransactionState = state, VerificationState = check };

    /// <summary>
    /// The frame lets the controller start before the owned "noads" is bought, which hides ads and
    /// removes the banner.
    /// </summary>
    [Fact]
    public void BuyingTheFirstProductHidesTheAds()
    {
        PurchaseController pc = Store();
        Host.Frame();
        NPBinding.Billing.MarkBought("noads");
        pc.BuyProduct(0);
        Assert.True(ConsoliAds.Instance.hideAds);
        Assert.False(ConsoliAds.Instance.bannerShown);
    }

    /// <summary>
    /// None of these hides ads: an unowned "noads", the "coins" product, a purchase that fails
    /// verification, a failed purchase that passes it, and a null transaction.
    /// </summary>
    [Fact]
    public void UnpaidFailedUnverifiedOrOtherPurchasesKeepTheAds()
    {
        PurchaseController pc = Store();
        pc.BuyProduct(0);
        NPBinding.Billing.MarkBought("coins");
        pc.BuyProduct(1);
        Raise("DidFinishProductPurchaseEvent", Tx(eBillingTransactionState.PURCHASED, eBillingTransactionVerificationState.FAILED));
        Raise("DidFinishProductPurchaseEvent", Tx(eBillingTransactionState.FAILED, eBillingTransactionVerificationState.SUCCESS));
        Raise("DidFinishProductPurchaseEvent", new object[] { null });
        Assert.False(ConsoliAds.Instance.hideAds || !ConsoliAds.Instance.bannerShown);
    }

    /// <summary>
    /// A restore that ends with an error, or one where only "coins" is owned, keeps the ads.
    /// </summary>
    [Fact]
    public void RestoringHidesTheAdsOnlyWhenTheFirstProductWasBought()
    {
        PurchaseController pc = Store();
        Raise("DidFinishRestoringPurchasesEvent", null, "cancelled");
        NPBinding.Billing.MarkBought("coins");
        pc.RestoreProduct();
        Assert.False(ConsoliAds.Instance.hideAds);
        NPBinding.Billing.MarkBought("noads");
        pc.RestoreProduct();
        Assert.True(ConsoliAds.Instance.hideAds && !ConsoliAds.Instance.bannerShown);
    }

    /// <summary>
    /// The first controller survives the "Menu" load. A second one is destroyed at once, and the
    /// first still handles purchases.
    /// </summary>
    [Fact]
    public void OneControllerSurvivesSceneLoadsAndLaterCopiesDestroyThemselves()
    {
        PurchaseController pc = Store();
        SceneManager.LoadScene("Menu");
        Assert.True(pc);
        Assert.False(Store());
        NPBinding.Billing.MarkBought("noads");
        pc.BuyProduct(0);
        Assert.True(ConsoliAds.Instance.hideAds);
    }

    /// <summary>
    /// IncludeFields makes System.Text.Json write and read public fields, which it skips by
    /// default.
    /// </summary>
    [Fact]
    public void SaveDataRoundTripsThroughJsonAndANewGameStartsAtLevelOne()
    {
        var o = new JsonSerializerOptions { IncludeFields = true };
        SaveData back = JsonSerializer.Deserialize<SaveData>(JsonSerializer.Serialize(new SaveData(true, 3, 50, 7, new PlayerSaveableAttributes[2]), o), o);
        Assert.Equal((true, 3, 50, 7, 2), (back.RemoveAds, back.Level, back.Coins, back.XP, back.players.Length));
        Assert.Equal(1, new SaveData().Level);
    }
}
