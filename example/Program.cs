// Does Unity's part: builds the main menu and the level in code, runs frames, and turns each
// typed line into what a player does, then prints what the screen would show.
//   <object> <method> [argument]   calls that public method of the object's script, as a button
//                                  does; the argument a number, bool, text, object or clip name
//   <object> <member> <value>      sets a member of the object's components, standing in for
//                                  physics (Bike1 velocity 10 0 0); an engine class such as
//                                  Application stands for the object too
//   key Escape                     presses that key for one frame
// Sprites and clips are blank placeholders with names.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Game
{
    public const string MainMenu = "MainMenu", Level = "Level";
    /// <summary>
    /// Vehicles sets how many bikes each scene builds: three Bike objects in either scene, and
    /// three BikeSel objects as well in the menu.
    /// </summary>
    const int Vehicles = 3;
    /// <summary>
    /// The menu's Video object starts with the first clip, and Parse looks up a VideoClip argument
    /// here by name, so Video Play Trailer passes the second one; an unknown name makes Single
    /// throw, which Engine.Catch logs.
    /// </summary>
    static readonly VideoClip[] clips = { new VideoClip { name = "Intro" }, new VideoClip { name = "Trailer" } };

    static void Main()
    {
        Start();
        Show();
        // The loop ends at end of input, or once Application.Quit has set its flag; the flag is
        // checked only after the quitting line has run its frames and been shown.
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
        {
            Do(line);
            Show();
        }
    }

    /// <summary>
    /// Both builders must be registered before LoadLevel, which refuses a name with no scene. The
    /// load waits for the first of the 50 frames run here, and those frames then run Awake, Start
    /// and Update. Calling Start again, as the tests do, throws the current scene away and builds
    /// the menu afresh.
    /// </summary>
    public static void Start()
    {
        Engine.AddScene(MainMenu, BuildMainMenu);
        Engine.AddScene(Level, BuildLevel);
        Application.LoadLevel(MainMenu);
        Engine.Run(1);
    }

    /// <summary>
    /// Objects start inactive unless asked, so menus and vehicles stay hidden until a script
    /// activates them; a child counts as shown only while its parent is shown too.
    /// </summary>
    static GameObject Make(string name, bool active = false, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.SetActive(active);
        made.transform.parent = parent?.transform;
        return made;
    }

    static T Make<T>(string name) where T : Component, new() => Make(name, true).AddComponent<T>();

    static void BuildMainMenu()
    {
        var menu = Make<TCS_MenuHandlerMainMenu>("Menu");
        menu.coinsText = Make<Text>("Coins");
        menu.backgroundMenu = Make("Background", true);
        menu.entranceMenu = Make("EntranceMenu", true);
        menu.QuitDDialog = Make("QuitDialog");
        menu.gameTypeMenu = Make("GameTypeMenu");
        menu.selectVehicleMenu = Make("SelectVehicleMenu");
        menu.loadingMenu = Make("LoadingMenu");
        menu.noInternetdlg = Make("NoInternetDialog");
        menu.showroom = Make("Showroom");
        menu.showroomCamera = Make("ShowroomCamera", true);
        menu.selectButton = Make("SelectButton", false, menu.showroom);
        menu.cantSelectThisVehicle = Make("CantSelect", false, menu.showroom);
        menu.buyThisVehicle = Make("BuyButton", false, menu.showroom);
        menu.OwnAd = Make("OwnAd");
        menu.soundsONSprite = new Sprite { name = "SoundOn" };
        menu.soundsOFFSprite = new Sprite { name = "SoundOff" };
        menu.soundSprite = Make<Image>("SoundButton");
        menu.soundSprite.sprite = menu.soundsONSprite;
        menu.spawnedPlayerVehicles.AddRange(Enumerable.Range(1, Vehicles).Select(i => Make("Bike" + i, false, menu.showroom)));
        menu.BikeSel = Enumerable.Range(1, Vehicles).Select(i => Make("BikeSel" + i, false, menu.showroom)).ToArray();

        var ads = Make<AdsManager>("AdsManager");
        ads.bannerId = "banner-unit";
        ads.interstitialId = "interstitial-unit";

        var video = Make<StreamVideo>("Video");
        video.image = video.gameObject.AddComponent<RawImage>();
        video.videoToPlay = clips[0];
    }

    static void BuildLevel()
    {
        // These reuse the showroom's names Bike1 to Bike3; Call can find the right one by name
        // only because loading a scene clears every object of the scene before.
        var vehicles = Enumerable.Range(1, Vehicles).Select(i => Make("Bike" + i)).ToArray();
        foreach (var vehicle in vehicles) vehicle.AddComponent<Rigidbody>();

        var start = Make<SoundScript>("VehicleStart");
        start.Quad1 = vehicles;
        start.Env1 = Make("Env1", true);
        start.Env2 = Make("Env2");
        start.level2 = Enumerable.Range(1, 8).Select(i => Make("Race" + i)).ToArray();

        var speed = Make<SpeedAndSlider>("Speed");
        speed.Players = vehicles;
        speed.Speed = speed.gameObject.AddComponent<Text>();
        speed.sld = speed.gameObject.AddComponent<Slider>();
        speed.sld.maxValue = 200;
    }

    // Carries out one typed line, then runs three seconds of frames so that Invoke timers fire.
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A key name that KeyCode lacks throws inside Catch and is logged; a known key is seen by
        // GetKeyDown only during the first of the frames run below.
        if (words.Length >= 2 && words[0] == "key") Engine.Catch(() => Input.Press(Enum.Parse<KeyCode>(words[1])));
        else if (words.Length >= 2) Engine.Catch(() => Call(words[0], words[1], words.Skip(2).ToArray()));
        else if (words.Length == 1) Debug.LogError("Type <object> <method or member> [argument], or key <key>");
        Engine.Run(3);
    }

    static void Call(string target, string member, string[] args)
    {
        // Only the first object with that name is used. With none, the word is read as an engine
        // class, so Application quit true looks up UnityEngine.Application in the Stubs assembly
        // and sets its static quit field.
        var found = Engine.objects.FirstOrDefault(g => g.name == target);
        var owners = found != null
            ? found.GetComponents<Component>().Select(c => (type: c.GetType(), owner: (object)c))
            : new[] { (type: Type.GetType($"UnityEngine.{target}, Stubs"), owner: (object)null) };
        // Components are tried in the order they were added, and the first match wins; a class
        // name that resolves to nothing gives a null type and is skipped.
        foreach (var (type, owner) in owners.Where(o => o.type != null))
        {
            var flags = BindingFlags.Public | (owner == null ? BindingFlags.Static : BindingFlags.Instance);
            // No argument asks for a parameterless method, and one or more arguments ask for a
            // one-parameter method, so Bike1 velocity 10 0 0 can only reach a field or property.
            var method = type.GetMethods(flags).FirstOrDefault(m => m.Name == member && m.GetParameters().Length == Math.Min(args.Length, 1));
            if (method != null)
            {
                var values = method.GetParameters().Select(p => Parse(p.ParameterType, args)).ToArray();
                // DoNotWrapExceptions lets a script's own exception reach Engine.Catch with its
                // real type and message, rather than as a TargetInvocationException.
                method.Invoke(owner, BindingFlags.DoNotWrapExceptions, null, values, null);
                return;
            }
            // With no matching method, a public field or property of that name is set from the
            // same words; any other kind of member falls through to the next component.
            switch (type.GetMember(member, flags).FirstOrDefault())
            {
                case FieldInfo field: field.SetValue(owner, Parse(field.FieldType, args)); return;
                case PropertyInfo property: property.SetValue(owner, Parse(property.PropertyType, args)); return;
            }
        }
        Debug.LogError($"Nothing named {target} has {member} for {args.Length} argument(s)");
    }

    /// <summary>
    /// Vector3 reads the first three words as floats, so 10 0 0 gives (10, 0, 0). GameObject and
    /// VideoClip need exactly one match for the first word, and enums read the first word. Any
    /// other type gets all the words joined by single spaces and converted, so true becomes a bool,
    /// and 4 an int where the parameter asks for one.
    /// </summary>
    static object Parse(Type type, string[] args) =>
        type == typeof(Vector3) ? new Vector3(float.Parse(args[0]), float.Parse(args[1]), float.Parse(args[2]))
        : type == typeof(GameObject) ? Engine.objects.Single(g => g.name == args[0])
        : type == typeof(VideoClip) ? clips.Single(c => c.name == args[0])
        : type.IsEnum ? Enum.Parse(type, args[0])
        : Convert.ChangeType(string.Join(" ", args), type);

    // Prints each active object with what it shows; a vehicle with its place and heading.
    public static void Show()
    {
        Console.WriteLine($"[{Engine.scene}]");
        foreach (var shown in Engine.objects.Where(g => g.activeInHierarchy))
        {
            var parts = shown.GetComponents<Component>().Select(c => c switch
            {
                Text text => $"\"{text.text}\"",
                Image image => $"sprite {image.sprite?.name}",
                RawImage raw => $"texture {raw.texture?.name}",
                Slider slider => $"slider {slider.value}",
                Rigidbody body => $"at {body.transform.position} heading {body.transform.rotation} moving {body.velocity}",
                _ => null,
            });
            // The object's name leads, so an object with nothing to print still appears by name.
            Console.WriteLine("  " + string.Join(" ", parts.Prepend(shown.name).Where(p => p != null)));
        }
    }
}
