// The start: plays the Unity engine's part for the scripts, over the stand-ins in stubs/. It builds the game's
// persistent object and each screen as its scene would hold it, fills the inspector fields, feeds the taps and
// runs the frame loop. Usage: dotnet run --project example -- [KEY=VALUE] SCREEN [tap FIELD] [swipe DX] ...
using System;
using System.Linq;
using UnityEngine;

public static class Game
{
    public const int Width = 800, Height = 480;
    public static GameObject scene;
    public static MonoBehaviour screen;

    public static void Main(string[] args)
    {
        Boot();
        Do(args);
        foreach (var pref in PlayerPrefs.values) Console.WriteLine("PlayerPrefs " + pref.Key + " = " + pref.Value);
        foreach (var text in scene?.GetComponentsInChildren<GUIText>() ?? new GUIText[0]) Console.WriteLine(text.gameObject.name + ": " + text.text);
        Console.WriteLine("LevelSelection1.level = " + LevelSelection1.level);
        Console.WriteLine("AudioListener.volume = " + AudioListener.volume);
    }

    // a fresh start, and the game's first scene: the object that holds Purchaser and AdsManager
    public static void Boot()
    {
        Engine.Clear();
        Screen.width = Width;
        Screen.height = Height;
        LevelSelection1.level = 1;
        JStore.store = 1;
        scene = null;
        var game = new GameObject("Game");
        game.SetActive(false);
        game.AddComponent<Purchaser>().productIds = Enumerable.Range(0, 9).Select(i => "com.daldalor.trainsimulatorgames.product" + i).ToArray();
        var ads = game.AddComponent<AdsManager>();
        ads.levelCompleteAdDelay = 2;
        ads.rewardCoins = 100;
        game.SetActive(true);
    }

    // each step ("tap play" as one string or two), then a second of frames so that Invokes fire
    public static void Do(params string[] args)
    {
        var steps = string.Join(' ', args).Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < steps.Length; i++)
        {
            var step = steps[i];
            if (step.Contains('='))
            {
                var kv = step.Split('=', 2);
                if (int.TryParse(kv[1], out var number)) PlayerPrefs.SetInt(kv[0], number);
                else PlayerPrefs.SetString(kv[0], kv[1]);
            }
            else if (step == "tap") Tap(steps[++i]);
            else if (step == "swipe") Swipe(float.Parse(steps[++i]));
            else if (step == "button") new GameObject("button").AddComponent<NewButtonActions>().ButtonActions(steps[++i]);
            else if (step == "load") Application.LoadLevel(steps[++i]);
            else if (step == "wait") Engine.Run(float.Parse(steps[++i]));
            else Open(step);
            Engine.Run(1);
        }
    }

    // the GUITexture in that field of the screen's component, else the screen's own (tap SoundOnOff)
    static void Tap(string field)
    {
        var texture = screen.GetType().GetField(field)?.GetValue(screen) as GUITexture ?? screen.GetComponent<GUITexture>();
        var rect = texture.GetScreenRect();
        Engine.Press(new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2));
        Engine.Frame(1 / 30f);
        Engine.Release();
    }

    static void Swipe(float dx)
    {
        Engine.Press(new Vector2(Width / 2, Height / 2));
        Engine.Frame(1 / 30f);
        Engine.Move(new Vector2(Width / 2 + dx, Height / 2));
        Engine.Frame(1 / 30f);
        Engine.Release();
    }

    // the screen's object holds its component and an AudioSource, and a child for each GUITexture, GUIText,
    // GameObject and Transform field, each in its own column of the screen
    public static MonoBehaviour Open(string name)
    {
        if (scene != null) UnityEngine.Object.Destroy(scene);
        scene = new GameObject(name + " scene");
        var go = Child(name, scene, new Vector3(0.5f, 0.5f, 0));
        go.SetActive(false); // Awake comes once the fields are set, as when a scene loads
        go.AddComponent<AudioSource>();
        var type = Type.GetType(name + ", Assembly-CSharp");
        screen = (MonoBehaviour)go.AddComponent(type);
        var fields = type.GetFields().Where(f => f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component))).ToList();
        foreach (var f in fields)
        {
            var child = Child(f.Name, go, new Vector3((fields.IndexOf(f) + 0.5f) / fields.Count, 0.25f, 0));
            if (f.FieldType == typeof(GUITexture)) Texture(child, 15);
            if (f.FieldType == typeof(GUIText)) child.AddComponent<GUIText>();
            f.SetValue(screen, f.FieldType == typeof(GameObject) ? child : f.FieldType == typeof(Transform) ? child.transform : child.GetComponent(f.FieldType));
        }
        foreach (var f in type.GetFields().Where(f => f.FieldType == typeof(Texture) || f.FieldType == typeof(AudioClip)))
        {
            var placeholder = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
            placeholder.name = f.Name;
            f.SetValue(screen, placeholder);
        }
        type.GetField("ScreenWidth")?.SetValue(screen, (float)Width);
        type.GetField("ScreenHeight")?.SetValue(screen, (float)Height);
        if (screen is LevelSelection1 select)
        {
            select.levels = Enumerable.Range(0, 30).Select(k => Texture(Child("level" + (k + 1), go, new Vector3(0.5f + 0.3f * k, 0.5f, 0)), 30)).ToArray();
            select.levelspos = new float[30];
            select.dummypos = new float[30];
            select.finalpos = new float[30];
        }
        if (screen is LevelComplete complete)
        {
            complete.levelscores = Enumerable.Range(1, 30).Select(k => 400 + 40 * k).ToArray();
            complete.share.transform.parent = complete.shareclose.transform.parent = complete.friendspopup.transform;
            complete.rateit.transform.parent = complete.rateclose.transform.parent = complete.ratepopup.transform;
        }
        if (screen is JStore store) store.BuyPrices = new GUIText[0];
        if (screen is SoundOnOff || screen is Levelsdrag) Texture(go, 30);
        if (screen is SplasLoading splash) splash.SplasScreen.transform.position = default;
        if (screen is EnabelInGameIcon icon)
        {
            icon.timetoenable = 3;
            icon.Icon.SetActive(false);
        }
        if (screen is SoundOnOff)
        {
            var music = Child("music", scene, default);
            music.SetActive(false);
            var bg = music.AddComponent<BGOtherH>();
            bg.a = new AudioClip { name = "music" };
            bg.bgLoop = true;
            music.SetActive(true);
        }
        go.SetActive(true);
        return screen;
    }

    static GameObject Child(string name, GameObject parent, Vector3 position)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.position = position;
        child.transform.localScale = new Vector3(0, 0, 1);
        return child;
    }

    static GUITexture Texture(GameObject go, float half)
    {
        var texture = go.AddComponent<GUITexture>();
        texture.pixelInset = new Rect(-half, -half, 2 * half, 2 * half);
        texture.texture = new Texture { name = go.name };
        return texture;
    }
}
