// The host's part: the game's three scenes and their prefabs, built in code with the names and
// fields that the scripts look up. Texts and prices the code does not give are placeholders,
// and the art is blank.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code: Register maps a scene name to its builder, which the engine runs when
/// that scene loads, and every builder makes its own camera and canvas, since loading drops the
/// previous scene's objects.
/// </summary>
public static class Scenes
{
    // Prices per level for items 1 to 7: item 1's first stays within the tutorial's 10.
    static readonly int[] basePrices = { 10, 50, 100, 500, 1000, 5000, 10000 };

    public static void Register()
    {
        Engine.RegisterScene("TitleScene", TitleScene);
        Engine.RegisterScene("GameMainScene", GameMainScene);
        Engine.RegisterScene("PictureBookScene", PictureBookScene);
    }

    static void TitleScene()
    {
        MainCamera();
        Transform canvas = Canvas().transform;
        // The controller is made before the buttons so that its methods can be handed to them as
        // click listeners.
        var controller = new GameObject("TitleSceneController").AddComponent<SocialConnector.TitleSceneController>();
        Button start = NewButton("StartText", canvas, controller.ChangeMainScene, "Tap to start");
        Sound(start.gameObject, "click");
        controller.startTxt = start.gameObject;
        NewButton("ShareButton", canvas, controller.Share, "Share");
    }

    static void GameMainScene()
    {
        MainCamera();
        Canvas canvas = Canvas();
        Transform ui = canvas.transform;
        Text counter = NewText("Counter", ui, "0");
        // No listener here: the button is handed to the main controller below, and NewMark is an
        // image placed under it.
        Button book = NewButton("PictureBookButton", ui, null, "Picture book");
        NewImage("NewMark", book.transform);

        var infoTexts = new GameObject[7];
        for (int n = 1; n <= 7; n++) {
            // An item button gets neither listener nor label from NewButton: the listener comes
            // from its ItemButtonScr below, and its price, info and level texts are child objects.
            Button button = NewButton("Item" + n, ui, null, null);
            var item = button.gameObject.AddComponent<ItemButtonScr>();
            button.onClick.AddListener(item.StartItemEffect);
            Sound(button.gameObject, "buy");
            item.itemNumber = n;
            item.keyName = "Item" + n + "Level";
            // Five level prices, doubling from the item's base price: item 3, base 100, gives 100,
            // 200, 400, 800 and 1600.
            item.itemValue = new[] { 1, 2, 4, 8, 16 }.Select(k => k * basePrices[n - 1]).ToArray();
            item.itemValueText = NewText("Price", button.transform, "");
            item.itemInfoText = NewText("Info", button.transform, "");
            var info = item.itemInfoText.gameObject.AddComponent<ItemInfoTextScr>();
            // The info script counts items from 0 while the button script counts from 1, and both
            // use the same key, such as "Item3Level" for item 3.
            info.itemNumber = n - 1;
            info.keyName = item.keyName;
            info.levelText = NewText("Level", button.transform, "");
            infoTexts[n - 1] = info.gameObject;
        }

        GameObject frame = New("TutorialFrame", ui, typeof(RectTransform));
        var tutorial = frame.AddComponent<TutorialScr>();
        tutorial._tutorialText = NewText("TutorialText", frame.transform, "");
        tutorial._textEnd = NewImage("Arrow", frame.transform);
        tutorial.canvas = canvas;
        // 31 placeholder lines, "Tutorial text 1" to "Tutorial text 31".
        tutorial._text = Enumerable.Range(1, 31).Select(i => "Tutorial text " + i).ToArray();
        // A one-shot clip of 1 second that sends FirstText to the frame half a second into the
        // clip.
        Events(frame, 1f, false, 0.5f, "FirstText");
        NewImage("Pointer", ui);

        Button debugButton = NewButton("DebugButton", ui, null, "Debug");
        var debug = debugButton.gameObject.AddComponent<DebugScr>();
        debugButton.onClick.AddListener(debug.DebugFieldOpen);
        debug.canvas = canvas;
        // The debug field is built with no parent and made a prefab; the debug script is given the
        // prefab, whose buttons already call back into that script.
        Transform field = New("DebugField", null, typeof(RectTransform)).transform;
        NewButton("ResetCount", field, debug.OnigiriCountReset, "Reset count");
        NewButton("FinishAllItems", field, debug.ItemAllFinish, "Finish all items");
        NewButton("TutorialReset", field, debug.TutorialReset, "Tutorial reset");
        NewButton("Item1End", field, debug.Item1End, "Item 1 end");
        NewButton("Item2End", field, debug.Item2End, "Item 2 end");
        NewButton("Item3End", field, debug.Item3End, "Item 3 end");
        NewButton("Close", field, debug.CloseDebugButton, "Close");
        debug.DebugField = field.gameObject.MakePrefab();

        var controller = new GameObject("GameMainController").AddComponent<GameMainController>();
        Sound(controller.gameObject, "bgm");
        Sound(controller.gameObject, "button");
        controller.counter = counter;
        controller.pictureBookBtn = book;
        controller.itemInfoText = infoTexts;
        // The same effect time, 600, for all seven items.
        controller.effectTime = Enumerable.Repeat(600, 7).ToArray();

        // A 4 by 4 unit box at the world origin: with the camera over 0, 0 and its default size of
        // 5 on a 1280-pixel-high screen, a pixel is 10 / 1280 units, so taps within 256 pixels of
        // the screen's centre on both axes hit it.
        var tapArea = new GameObject("TapArea", typeof(BoxCollider2D)).AddComponent<TapAreaScr>();
        tapArea.GetComponent<BoxCollider2D>().size = new Vector2(4f, 4f);
        NewSprite("Onigiri", tapArea.transform);
        Sound(tapArea.gameObject, "tap");
        tapArea.canvas = canvas;
        tapArea.gameMainController = controller.gameObject;
        controller.tapArea = tapArea.gameObject;
        // The floating "+1" shown for a tap: a prefab whose clip sends DeleteFunc after 1 second.
        GameObject number = New("CountNumber", null, typeof(RectTransform), typeof(Text), typeof(CountNumberScr));
        number.GetComponent<Text>().text = "+1";
        Events(number, 1f, false, 1f, "DeleteFunc");
        tapArea.countNumber = number.MakePrefab();

        Transform windows = new GameObject("Windows").transform;
        NewSprite("Curtain_close", windows);
        NewSprite("Curtain_open", windows);
        Transform tv = new GameObject("TV").transform;
        NewSprite("TV_off", tv);
        NewSprite("TV_on", tv);

        // Prefabs that scripts load by name through Resources.Load, each built with no parent and
        // registered under the name the scripts ask for.
        Resources.Register("2char1", NewSprite("2char1", null).gameObject);
        var cooker = NewSprite("RiceCooker", null).gameObject.AddComponent<RiceCookerScr>();
        cooker.riceCookers = Enumerable.Range(1, 4).Select(i => Art("RiceCooker" + i)).ToArray();
        Resources.Register("RiceCooker", cooker.gameObject);
        GameObject machine = NewSprite("RiceMachine", null).gameObject;
        machine.AddComponent<RiceDeleteScr>();
        Sound(machine, "bonus");
        // A looping 2-second clip that sends CreateRice, then CreateSound, 1 second into every
        // cycle: at 1, 3, 5 seconds and so on.
        Events(machine, 2f, true, 1f, "CreateRice", 1f, "CreateSound");
        Resources.Register("RiceMachine", machine);
        Resources.Register("Experiment", NewSprite("Experiment", null).gameObject);
        GameObject rice = NewSprite("belt_rice", null).gameObject;
        rice.AddComponent<RiceDeleteScr>();
        // Sends DeleteRice once, when its 1.5-second clip ends.
        Events(rice, 1.5f, false, 1.5f, "DeleteRice");
        Resources.Register("belt_rice", rice);
    }

    static void PictureBookScene()
    {
        MainCamera();
        Transform ui = Canvas().transform;
        // Scroll View holds Viewport, which holds Content; the content lays its children out in a
        // grid, 10 apart.
        Transform view = New("Viewport", New("Scroll View", ui, typeof(RectTransform)).transform, typeof(RectTransform)).transform;
        New("Content", view, typeof(RectTransform), typeof(GridLayoutGroup)).GetComponent<GridLayoutGroup>().spacing = new Vector2(10f, 10f);

        var book = new GameObject("PictureBookController").AddComponent<PictureBookController>();
        Sound(book.gameObject, "bgm");
        Sound(book.gameObject, "click");
        Sound(book.gameObject, "close");
        // These fields are private, so they are set by reflection; the onigiri and tenmusu buttons
        // carry a New badge and the blank one does not.
        SetField(book, "onigiriButton", BookButton("OnigiriButton", true));
        SetField(book, "blankButton", BookButton("BlankButton", false));
        SetField(book, "tenmusuButton", BookButton("TenmusuButton", true));
        book.mainImg = NewImage("MainImage", ui);
        // Two main pictures, and 16 placeholder names and texts, "Name 1" to "Name 16" and "Text
        // 1" to "Text 16".
        book.mainPic = new[] { Art("onigiri"), Art("tenmusu") };
        book.onigiriName = Enumerable.Range(1, 16).Select(i => "Name " + i).ToArray();
        book.onigiriInfo = Enumerable.Range(1, 16).Select(i => "Text " + i).ToArray();
        book.onigiriNameText = NewText("Name", ui, "");
        book.onigiriInfoText = NewText("Info", ui, "");
        book.onigiriNumberText = NewText("Number", ui, "");
        book.closeBtn = NewButton("CloseButton", ui, null, "Close");
    }

    static GameObject BookButton(string name, bool newBadge)
    {
        // A 100 by 100 grid cell, returned as a prefab rather than a live object.
        GameObject button = New(name, null, typeof(RectTransform), typeof(Button), typeof(LayoutElement), typeof(Image));
        button.GetComponent<LayoutElement>().preferredWidth = 100f;
        button.GetComponent<LayoutElement>().preferredHeight = 100f;
        if (newBadge)
            NewImage("New", button.transform);
        return button.MakePrefab();
    }

    static void MainCamera()
    {
        new GameObject("Main Camera", typeof(Camera), typeof(MainCamera)).transform.position = new Vector3(0f, 0f, -10f);
    }

    static Canvas Canvas()
    {
        return New("Canvas", null, typeof(RectTransform), typeof(Canvas)).GetComponent<Canvas>();
    }

    static GameObject New(string name, Transform parent, params Type[] types)
    {
        var go = new GameObject(name, types);
        // With false the object keeps its local values under the new parent; a null parent leaves
        // it at the root.
        go.transform.SetParent(parent, false);
        return go;
    }

    static Text NewText(string name, Transform parent, string text)
    {
        Text label = New(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static Image NewImage(string name, Transform parent)
    {
        return New(name, parent, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
    }

    static Button NewButton(string name, Transform parent, UnityAction onClick, string text)
    {
        Button button = New(name, parent, typeof(RectTransform), typeof(Button), typeof(Image)).GetComponent<Button>();
        if (onClick != null)
            button.onClick.AddListener(onClick);
        if (text != null)
            button.gameObject.AddComponent<Text>().text = text;
        return button;
    }

    static SpriteRenderer NewSprite(string name, Transform parent)
    {
        SpriteRenderer sprite = New(name, parent, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        sprite.sprite = Art(name);
        return sprite;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static void Sound(GameObject go, string clip)
    {
        // Each call adds a new AudioSource, so an object given two sounds has two sources, in the
        // order added.
        go.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
    }

    // Events as pairs of a time and a function name.
    static void Events(GameObject go, float length, bool loop, params object[] events)
    {
        // Times and names alternate: (1f, "CreateRice", 1f, "CreateSound") gives two events at 1
        // second; each time must be passed as a float, since a boxed int does not unbox to float.
        var animation = go.AddComponent<Animation>();
        animation.length = length;
        animation.loop = loop;
        for (int i = 0; i < events.Length; i += 2)
            animation.events.Add(new AnimationEvent { time = (float)events[i], functionName = (string)events[i + 1] });
    }

    // A private [SerializeField] field, which Unity fills from the scene file.
    static void SetField(object target, string field, object value)
    {
        // With these flags GetField searches only the target's own class, so the field must be
        // declared there; a name that is not found gives null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
