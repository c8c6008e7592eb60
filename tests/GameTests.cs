using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Run(params string[] commands) { foreach (var c in commands) Host.Run(c); }
    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    static bool Shown(string name) => Find(name)?.activeInHierarchy == true;
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    static string Text(string name) => Get<TextMeshProUGUI>(name).text;
    static Vector3 At(string name) => Find(name).transform.position;
    static AnxietyManager Manager => Get<AnxietyManager>("Anxiety");
    static int EventAnxiety => (int)Field(Manager, "otherAnxiety");
    static object Field(object o, string field) => o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    static void Room() { Host.Start(); Run("click Start", "wait 0.02"); }
    static void Walk(string axis, float value, float seconds) => Run($"axis {axis} {value}", $"wait {seconds}", $"axis {axis} 0");
    static void Talk() { Room(); Walk("Horizontal", 1, 0.6f); Run("press space"); }
    // The word stands at y when space goes down: the zone is at 0, so 0 hits and 200 misses.
    static void Aim(float y) { Find("Word").transform.position = new Vector3(0, y, 0); Run("press space"); }

    [Fact]
    public void MenuStartLoadsTheRoomAndQuitAsksToQuit()
    {
        Host.Start();
        Run("click Start");
        Assert.Equal(1, SceneManager.loadedScene);
        Assert.True(Shown("Player"));
        Host.Start();
        Run("click Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void WalkingMovesThePlayerUnlessACutsceneHoldsInput()
    {
        Room();
        Walk("Horizontal", -1, 0.5f);
        Assert.Equal(-2.08f, At("Player").x, 3);
        Run("press space");
        Assert.True(Shown("CutsceneCanvas"));
        Walk("Vertical", 1, 0.5f);
        Assert.Equal(0, At("Player").y);
    }

    [Fact]
    public void SpaceActivatesOnlyWhatIsWithinReach()
    {
        Room();
        Run("press space", "wait 0.1");
        Assert.False(Shown("TableEnd") || Shown("CutsceneCanvas") || Shown("DialogueCanvas"));
        Walk("Vertical", -1, 0.5f);
        Run("press space");
        Assert.True(Shown("TableEnd"));
    }

    [Fact]
    public void DialogueRunsTheMinigameForEachReplyOnlyOnce()
    {
        Talk();
        Assert.Equal("Oh, hi! I didn't think you'd come.", Text("NPCText"));
        Run("wait 2");
        Assert.Equal("Hello", Text("CurrentWord"));
        Aim(200);
        Aim(200);
        Run("wait 1");
        Assert.Equal(384, Get<wordController>("Word").speed, 2);
        Aim(0);
        Assert.Equal(" H-H-Hello", Text("TextSoFar"));
        Assert.Equal("how", Text("CurrentWord"));
        Aim(0); Aim(0); Aim(0);
        Assert.Equal("So, what have you been up to?", Text("NPCText"));
        Run("wait 2");
        Aim(0); Aim(0); Aim(0);
        Assert.Equal(" Not much really", Text("TextSoFar"));
        Run("wait 1");
        Assert.False(Shown("DialogueCanvas"));
        Run("press space", "wait 0.1");
        Assert.False(Shown("DialogueCanvas"));
        Assert.Equal(40, EventAnxiety);
        var x = At("Player").x;
        Walk("Horizontal", -1, 0.2f);
        Assert.True(At("Player").x < x);
    }

    [Fact]
    public void WordTurnsAtBothEndsAndOnlyTheZoneSetsIsOnZone()
    {
        Talk();
        Run("wait 2");
        var ys = new List<float>();
        for (int i = 0; i < 200; i++) { Run("wait 0.02"); ys.Add(At("Word").y); }
        Assert.InRange(ys.Max(), 270, 280);
        Assert.InRange(ys.Min(), -280, -270);
        Assert.True(ys.IndexOf(ys.Max()) < ys.IndexOf(ys.Min()) && ys.Last() > ys.Min());
        Aim(200);
        Find("Zone").tag = "Untagged";
        Aim(0);
        Assert.Equal(" H-H-", Text("TextSoFar"));
        Assert.False(Get<wordController>("Word").isOnZone);
    }

    [Fact]
    public void ShelfCutsceneAdvancesWithXAndEndsReleasingControl()
    {
        Room();
        Walk("Horizontal", -1, 0.5f);
        Run("press space");
        Assert.True(Shown("WhitePanel") && !Shown("BlackPanel"));
        Assert.Equal("Old photos line the shelf.", Text("WhiteText"));
        Run("press x");
        Assert.True(Shown("BlackPanel") && !Shown("WhitePanel"));
        Assert.Equal("You are in one of them, at the edge.", Text("BlackText"));
        Assert.Equal(5, EventAnxiety);
        Run("press x");
        Assert.Equal("(laughter from the kitchen)", Text("WhiteText"));
        Assert.Equal("Listen", Text("UIText"));
        Assert.True(Get<AudioSource>("CutsceneCanvas").isPlaying);
        Assert.Equal(15, EventAnxiety);
        Run("wait 4.9", "press x");
        Assert.True(Shown("CutsceneCanvas"));
        Run("wait 0.1");
        Assert.Equal("Press [X] to progress", Text("UIText"));
        Run("press x");
        Assert.False(Shown("CutsceneCanvas"));
        Assert.Null(Find("Shelf"));
        Walk("Vertical", 1, 0.2f);
        Assert.True(At("Player").y > 0);
    }

    [Fact]
    public void WalkingIntoTheDoorwayStartsItsCutsceneWhoseFirstLineCountsAndWhichReplaysWhenKept()
    {
        Room();
        var doorway = Get<cutsceneScript>("Doorway");
        (doorway.PlayAudio[0], doorway.anxietyToAdd[0]) = (true, 5);
        typeof(cutsceneScript).GetField("destroyOnEnd", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(doorway, false);
        Walk("Vertical", 1, 0.7f);
        Assert.Equal("The music gets louder.", Text("BlackText"));
        Assert.Equal(("Listen", 5), (Text("UIText"), EventAnxiety));
        Assert.True(Get<AudioSource>("CutsceneCanvas").isPlaying);
        Run("press x", "wait 5", "press x", "press x");
        Assert.Equal("No one is looking.", Text("WhiteText"));
        Assert.Equal(15, EventAnxiety);
        Run("press x");
        Assert.False(Shown("CutsceneCanvas"));
        Walk("Vertical", -1, 0.5f);
        Walk("Vertical", 1, 0.5f);
        Assert.Equal(("The music gets louder.", 20), (Text("BlackText"), EventAnxiety));
    }

    [Fact]
    public void EndingBreaksTheStickThenLoadsTheMenu()
    {
        Room();
        Walk("Vertical", -1, 0.5f);
        Run("press space", "wait 0.02");
        Assert.Equal("You hold the stick until it snaps.", Text("BlackText"));
        Run("press x", "press x", "wait 0.04");
        Assert.False(Shown("Stick"));
        Assert.True(Shown("BrokenStick1") && Shown("BrokenStick2"));
        Run("wait 1.9");
        Assert.True(Find("BrokenStick1").transform.eulerAngles.z > 0);
        Assert.Equal(1, SceneManager.loadedScene);
        Run("wait 0.1");
        Assert.Equal(0, SceneManager.loadedScene);
    }

    [Fact]
    public void AnxietyComesFromNearnessAndEventsAndLosingLeadsBackToTheMenu()
    {
        Room();
        Assert.Equal(6, Manager.getAnxietyLevel());
        Walk("Horizontal", 1, 0.6f);
        Assert.Equal(8, Manager.getAnxietyLevel());
        Manager.addOtherAnxiety(20);
        SceneManager.LoadScene(1);
        Run("wait 0.04");
        Assert.Equal(26, Manager.getAnxietyLevel());
        Assert.Equal(20, Get<data>("Data").anxietyLevel);
        var manager = Manager;
        manager.animatingEnd = true;
        manager.addOtherAnxiety(80);
        Run("wait 1");
        Assert.Equal((1, 100f), (SceneManager.loadedScene, manager.getAnxietyLevel()));
        Run("wait 1.1");
        Assert.Equal(0, SceneManager.loadedScene);
        Room();
        Manager.addOtherAnxiety(100);
        Run("wait 0.04");
        Assert.Equal(4, SceneManager.loadedScene);
        Run("wait 0.02", "press x", "press x", "wait 0.04");
        Assert.Equal(0, SceneManager.loadedScene);
    }

    [Fact]
    public void DarknessAndSoundsFollowTheLevel()
    {
        Room();
        Manager.addOtherAnxiety(44);
        Run("wait 0.02");
        Assert.Equal(50, Manager.getAnxietyLevel());
        Assert.Equal(1045.9f, At("Darkness1").x, 0);
        Assert.Equal(-588.3f, At("Darkness4").y, 0);
        Assert.Equal(1210, At("Darkness5").x, 2);
        Assert.Equal(-790, At("Darkness7").y, 2);
        Assert.Equal(0.5f, Get<AudioSource>("Heartbeat").volume, 3);
        Assert.Equal(0.25f, Get<AudioSource>("Ringing").volume, 3);
    }

    [Fact]
    public void PhoneAnswerIsWrittenSentAndKeptAcrossAReload()
    {
        Room();
        Run("press c", "mouse 1600 700", "wait 0.02");
        Assert.Equal(36, Manager.getAnxietyLevel());
        Run("click WriteYes");
        Assert.True(Shown("Send") && !Shown("WriteYes"));
        Assert.True((bool)Field(Get<PhoneController>("Player"), "writtenYes"));
        Assert.Equal(30, EventAnxiety);
        Run("press c");
        Assert.False(Shown("Phone"));
        Assert.Equal(36, Manager.getAnxietyLevel());
        SceneManager.LoadScene(1);
        Run("wait 0.04", "press c", "wait 0.02");
        Assert.True(Shown("Send") && !Shown("WriteNo"));
        Run("mouse 1600 300", "click Send");
        Assert.True((bool)Field(Get<PhoneController>("Player"), "sent"));
        Assert.False(Shown("Send"));
        Assert.Equal(50, EventAnxiety);
        Assert.True(Get<data>("Data").responseSent);
    }

    [Fact]
    public void MicrophoneRecordsFiveSecondsAndTheWebcamPlays()
    {
        Room();
        var clip = Get<AudioSource>("Microphone").clip;
        Assert.Equal((5f, 44100), (clip.length, clip.frequency));
        var texture = Assert.IsType<WebCamTexture>(Get<RawImage>("Webcam").texture);
        Assert.True(texture.isPlaying);
    }
}
