// The scenes of the game as the host builds them: each holds only the objects that its scripts
// reference or look up. The art is blank placeholders: sprites of the right size, silent clips.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("mainScene", MainMenu);
        Host.RegisterScene("optionsScene", Options);
        Host.RegisterScene("gameScene", Game);
        Host.RegisterScene("resultScene", Result);
        Host.RegisterScene("InAppScene", InApp);
        Host.RegisterResource("MusicFade", Host.Prefab("MusicFade").AddComponent<MusicFade>().gameObject);
    }

    /// <summary>
    /// The screen position of an active button with that target, or null.
    /// </summary>
    public static Vector3? ButtonPosition(string target)
    {
        foreach (GameObject go in Host.Objects)
        {
            Button button = go.GetComponent<Button>();
            if (button != null && button.Target == target)
                return Camera.main.WorldToScreenPoint(go.transform.position);
        }
        return null;
    }

    public static Sprite Blank(string name, float width, float height)
    {
        var texture = new Texture2D((int)(width * 100), (int)(height * 100)) { name = name };
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    public static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 1, 1, 44100, false, false);
    }

    public static GameObject Object(string name, float x, float y, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static SpriteRenderer Draw(GameObject go, string name, float width, float height, int order = 0)
    {
        var renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = Blank(name, width, height);
        renderer.sortingOrder = order;
        return renderer;
    }

    static TextMesh Text(string name, string text, float x, float y, Transform parent = null)
    {
        var mesh = Object(name, x, y, parent).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    public static T Listener<T>(string name) where T : ButtonListener
    {
        var listener = Object(name, 0, 0).AddComponent<T>();
        listener.buttonList = new List<Button>();
        return listener;
    }

    public static TouchButton Button(ButtonListener listener, string target, float x, float y, string text)
    {
        GameObject go = Object(target, x, y);
        var button = go.AddComponent<TouchButton>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 0.6f);
        button.background = Draw(Object("Background", 0, 0, go.transform), "button", 1.6f, 0.6f, 1);
        button.textMesh = Text("Text", text, 0, 0, go.transform);
        button.Target = target;
        button.Speed = 8;
        button.ButtonEffect = TouchButtonEffect.Scale;
        button.ScaleBackground = new Vector3(0.1f, 0.1f, 0);
        listener.buttonList.Add(button);
        return button;
    }

    static List<StoreAppItem> SuggestedApps()
    {
        var apps = new List<StoreAppItem>();
        foreach (string name in new[] { "Puzzle Blocks", "Word Garden", "Tiny Racer" })
            apps.Add(new StoreAppItem { appText = name, appId = "com.example." + name.Replace(" ", "").ToLower() });
        return apps;
    }

    /// <summary>
    /// What every scene holds: the managers, which keep the first copy across scenes, the camera
    /// and the scene fader.
    /// </summary>
    public static void Common()
    {
        var music = Object("MusicManager", 0, 0).AddComponent<MusicManager>();
        music.audio.clip = Clip("music");
        Object("SoundManager", 0, 0).AddComponent<SoundManager>();

        var products = new InAppProductList { productList = new List<InAppProduct>() };
        products.productList.Add(new InAppProduct { ProductId = "item.extralife", Name = "Extra Life", Title = "Extra Life", ProductType = InAppProductType.Store });
        products.productList.Add(new InAppProduct { ProductId = "item.adremover", Name = "Ad Remover", Title = "Ad Remover", ProductType = InAppProductType.Store });
        Object("InAppDummyStore", 0, 0).AddComponent<InAppDummyStore>().ProductList = products;
        Object("InAppController", 0, 0).AddComponent<InAppController>();

        Object("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

        GameObject colorFader = Host.Prefab("ColorFader");
        Draw(colorFader, "fader", 6, 10, 10);
        var fade = Object("FadeScene", 0, 0).AddComponent<FadeScene>();
        fade.ColorFader = colorFader.AddComponent<FadeColor>();
        fade.SourceColor = new Color(0, 0, 0, 1);
        fade.TargetColor = new Color(0, 0, 0, 0);
        fade.Speed = 2;
        fade.Destroyable = true;
        fade.sortingOrder = 10;
    }

    static void MainMenu()
    {
        Common();
        var listener = Listener<mainButtonListener>("ButtonListener");
        Button(listener, "game", 0, 2, "Play");
        Button(listener, "options", 0, 1, "Options");
        Button(listener, "more", 0, 0, "More Games");
        Button(listener, "ach", -1.5f, -1, "Achievements");
        Button(listener, "rate", 1.5f, -1, "Rate");
        Button(listener, "facebook", -1.5f, -2.5f, "Facebook");
        Button(listener, "twitter", 1.5f, -2.5f, "Twitter");
        Button(listener, "inapp", 0, -3.5f, "Store");
    }

    static void Options()
    {
        Common();
        var values = Object("OptionsBarListener", 0, 0).AddComponent<optionsBarListener>();
        Bar("MusicVolume", "Music", 1.5f, values);
        Bar("SoundVolume", "Sound", -0.5f, values);
        var listener = Listener<optionsButtonListener>("ButtonListener");
        Button(listener, "main", 0, -3, "Menu");
    }

    static void Bar(string id, string label, float y, ProgressBarListener values)
    {
        Text(id + "Label", label, 0, y + 0.6f);
        var bar = Object(id, 0, y).AddComponent<ProgressBar>();
        bar.transform.localScale = new Vector3(2, 2, 1);
        bar.BarId = id;
        bar.StartSprite = Blank("barStart", 0.4f, 0.2f);
        bar.EndSprite = Blank("barEnd", 0.4f, 0.2f);
        bar.ButtonSprite = Blank("barButton", 0.4f, 0.4f);
        bar.SortingOrder = 1;
        bar.Listener = values;
    }

    static void Game()
    {
        Common();
        var controller = Object("GameController", 0, 0).AddComponent<GameController>();
        controller.gameObject.AddComponent<AudioSource>();
        controller.colorList = new List<Color> { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.6f, 0.9f), new Color(0.4f, 0.8f, 0.4f), new Color(0.9f, 0.7f, 0.2f) };
        controller.getreadySound = Clip("getready");
        controller.playSound = Clip("play");
        controller.jumpSound = Clip("jump");

        controller.wallL = Wall("wallL", -3, 0, 0.4f, 10.4f, true);
        controller.wallR = Wall("wallR", 3, 0, 0.4f, 10.4f, true);
        controller.wallU = Wall("wallU", 0, 5, 6.4f, 0.4f, true);
        controller.wallD = Wall("wallD", 0, -5, 6.4f, 0.4f, true);
        controller.wallL2 = Wall("wallL2", -2.75f, 0, 0.1f, 10, false);
        controller.wallR2 = Wall("wallR2", 2.75f, 0, 0.1f, 10, false);
        controller.wallC = Wall("wallC", 0, 0, 6, 10, false);
        controller.wallC.renderer.sortingOrder = -1;

        GameObject extraLife = Object("ExtraLife", -2.2f, 4.2f);
        Draw(extraLife, "extralife", 0.4f, 0.4f, 2);
        controller.extraLife = extraLife;

        var counter = Object("PointCounter", 0, 4.2f).AddComponent<SpriteCounter>();
        counter.numbers = new List<Sprite>();
        for (int i = 0; i < 10; i++) counter.numbers.Add(Blank(i.ToString(), 0.3f, 0.4f));
        Object("Number1", 0, 0, counter.transform).AddComponent<SpriteRenderer>().sprite = counter.numbers[0];
        counter.NumberCount = 1;
        counter.MaxNumberCount = 5;
        counter.NumberDistance = 0.35f;
        counter.Speed = 10;
        counter.Aligment = ScoreCounterAligment.Center;
        controller.pointCounter = counter;

        GameObject box = Object("Box", 0, 0);
        Draw(box, "box", 0.5f, 0.5f, 2);
        box.AddComponent<BoxCollider2D>();
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<AudioSource>().clip = Clip("hit");
        var player = box.AddComponent<MyPlayer>();
        player.explode = Explosion("Explode", 1);
        player.smallExplode = Explosion("SmallExplode", 0.5f);
        player.extraSound = Clip("extra");
        controller.boxObj = box;

        RedBox(-1.8f, 3, new Vector3(1.2f, 0.8f, 0));
        RedBox(1.8f, -3, new Vector3(-1, 1.3f, 0));
        RedBox(1.5f, 2.2f, new Vector3(0.9f, -1.1f, 0));
    }

    static GameObject Wall(string name, float x, float y, float width, float height, bool solid)
    {
        GameObject wall = Object(name, x, y);
        Draw(wall, "wall", width, height);
        if (solid) wall.AddComponent<BoxCollider2D>();
        return wall;
    }

    static GameObject Explosion(string name, float size)
    {
        GameObject explosion = Host.Prefab(name);
        Draw(explosion, "explode", size, size);
        explosion.AddComponent<Explode>();
        return explosion;
    }

    static void RedBox(float x, float y, Vector3 direction)
    {
        GameObject red = Object("RedBox", x, y);
        Draw(red, "redbox", 0.4f, 0.4f, 2);
        red.AddComponent<BoxCollider2D>();
        red.AddComponent<RedBox>().direction = direction;
    }

    static void Result()
    {
        Common();
        var result = Object("ResultController", 0, 0).AddComponent<ResultController>();
        result.gameObject.AddComponent<AudioSource>();
        Text("ScoreLabel", "Score", -1, 3.6f);
        result.pointText = Text("Score", "0", -1, 3);
        Text("BestLabel", "Best", 1, 3.6f);
        result.bestText = Text("Best", "0", 1, 3);
        result.recordSound = Clip("record");
        result.tryagainSound = Clip("tryagain");

        var listener = Listener<resultButtonListener>("ButtonListener");
        listener.androidItems = SuggestedApps();
        Button(listener, "game", 0, 1.8f, "Play Again");
        Button(listener, "menu", -1.5f, 0.8f, "Menu");
        Button(listener, "options", 1.5f, 0.8f, "Options");
        Button(listener, "more", -1.5f, -0.2f, "More Games");
        Button(listener, "scores", 1.5f, -0.2f, "Scores");
        Button(listener, "rate", 0, -1.2f, "Rate");
        listener.buttonText = Button(listener, "freesolitaire", 0, -2.4f, "").textMesh;
        Button(listener, "inapp", 0, -3.6f, "Store");
    }

    static void InApp()
    {
        Common();
        var viewer = Object("InAppViewer", 0, 2).AddComponent<InAppViewer>();
        viewer.Items = new List<InAppItem>
        {
            new InAppItem { ItemId = "item.extralife", Sprite = Blank("extralife", 1, 1) },
            new InAppItem { ItemId = "item.adremover", Sprite = Blank("adremover", 1, 1) }
        };
        viewer.InAppSprite = viewer.gameObject.AddComponent<SpriteRenderer>();
        viewer.InAppText = Text("ItemName", "", 0, 3.2f);
        viewer.InAppTextShadow = Text("ItemNameShadow", "", 0.05f, 3.15f);

        var listener = Listener<InAppButtonListener>("ButtonListener");
        listener.androidItems = SuggestedApps();
        Button(listener, "buyLeft", -2, 2, "<");
        Button(listener, "buyRight", 2, 2, ">");
        Button(listener, "buy", 0, 0.8f, "Buy");
        Button(listener, "info", -1.5f, -0.2f, "Info");
        Button(listener, "restore", 1.5f, -0.2f, "Restore");
        Button(listener, "menu", -1.5f, -1.2f, "Menu");
        Button(listener, "options", 1.5f, -1.2f, "Options");
        Button(listener, "game", -1.5f, -2.2f, "Play");
        Button(listener, "more", 1.5f, -2.2f, "More Games");
        Button(listener, "rate", -1.5f, -3.2f, "Rate");
        listener.buttonText = Button(listener, "freesolitaire", 1.5f, -3.2f, "").textMesh;
        Button(listener, "inapp", 0, -4.2f, "Store");
    }
}
