// The host's part of the engine: starts the game, runs the typed commands, prints what the screen holds.
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    const string Usage = "commands: press KEY | axis NAME VALUE | mouse X Y | click NAME | wait SECONDS | show";

    public static void Start()
    {
        Engine.Reset();
        GameManager.ChangeState = null;
        Application.quitRequested = false;
        Input.axes.Clear();
        Input.mousePosition = default;
        Scenes.Register();
        Engine.Load(0);
        Engine.Frame();
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "press": Input.keyDown = words[1]; break;
                case "axis": Input.axes[words[1]] = Number(words[2]); break;
                case "mouse": Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0); break;
                case "wait": frames = Math.Max(1, (int)Math.Round(Number(words[1]) / Time.deltaTime)); break;
                case "show": break;
                case "click":
                    var button = Engine.objects.FirstOrDefault(o => o.name == words[1] && o.activeInHierarchy)?.GetComponent<Button>();
                    if (button == null) Console.WriteLine("no button " + words[1]);
                    else button.onClick.Invoke();
                    break;
                default: Console.WriteLine(Usage); return;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine(Usage);
            return;
        }
        for (int i = 0; i < frames && !Application.quitRequested; i++)
        {
            Engine.Frame();
            Input.keyDown = null;
        }
        if (words[0] == "show") Show();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Show()
    {
        var manager = Engine.objects.Select(o => o.GetComponent<AnxietyManager>()).FirstOrDefault(m => m != null);
        Console.WriteLine($"scene {SceneManager.loadedScene} ({Scenes.names[SceneManager.loadedScene]})" + (manager == null ? "" : $", anxiety {manager.getAnxietyLevel()}"));
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            if (o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text) Console.WriteLine($"  {o.name}: \"{text.text}\"");
            if (o.GetComponent<Button>() != null) Console.WriteLine($"  [{o.name}]");
            if (o.GetComponent<AudioSource>() is AudioSource audio)
                Console.WriteLine($"  {o.name}: audio {audio.volume:0.00}" + (audio.isPlaying ? " playing" : "") + (audio.clip == null ? "" : $", clip {audio.clip.length} s at {audio.clip.frequency} Hz"));
            if (o.GetComponent<RawImage>()?.texture is WebCamTexture camera) Console.WriteLine($"  {o.name}: webcam" + (camera.isPlaying ? " playing" : ""));
            if (o.GetComponent<Rigidbody2D>() != null || o.GetComponent<darknessController>() != null) Console.WriteLine($"  {o.name} at {(Vector2)o.transform.position}");
        }
    }
}
