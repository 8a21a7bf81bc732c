/*
 * Checks single components in small scenes. Play.Build sets up objects in a callback, Host.Step
 * and Host.Wait run frames of game time, and Host.Tap, Press, Move, Release, Drag and Back feed
 * input, after which a test reads transforms, colors, text, the log and played sounds. Recorder
 * and BarRecorder act as listeners and keep each callback they get, so a test can compare the
 * order and values of calls. The static listener and button fields carry what a Build callback
 * made out to the test, and each build overwrites them. Some tests set GameController's static
 * points or isGameStarted after building so that only their own steps count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Writes each callback as "pressed N", "released N" or "selected N" into one list in arrival
/// order, N being the value the button passes with that call.
/// </summary>
public class Recorder : ButtonListener
{
    public List<string> Calls = new List<string>();
    public override void ButtonPressed(string target, int value) { Calls.Add("pressed " + value); }
    public override void ButtonReleased(string target, int value) { Calls.Add("released " + value); }
    public override void ButtonSelected(string target, int value) { Calls.Add("selected " + value); }
}

/// <summary>
/// Gives 0.5 as the starting value, then keeps every value reported later, so a test can count how
/// many changes reached it.
/// </summary>
public class BarRecorder : ProgressBarListener
{
    public List<float> Values = new List<float>();
    public override void ValueSetup(string barId, out float value) { value = 0.5f; }
    public override void ValueChanged(string barId, float value) { Values.Add(value); }
}

public class ComponentTests
{
    /// <summary>
    /// Static so the Build callbacks here and in PauseBoxShowsAndHidesAgainAndAgain can hand them
    /// to the test; each build replaces them.
    /// </summary>
    static Recorder listener;
    static TouchButton button;

    /// <summary>
    /// Builds one listener and a button at 0,0 with its colors, offsets, text scale and rotation
    /// all set, so every effect has something visible to change, then runs one frame before any
    /// input.
    /// </summary>
    static void BuildButton(TouchButtonEffect effect)
    {
        Play.Build(() =>
        {
            listener = Scenes.Listener<Recorder>("Listener");
            button = Scenes.Button(listener, "t", 0, 0, "x");
            button.ButtonEffect = effect;
            button.Values = new[] { "a", "b", "c" };
            // Value indexes Values, so 2 shows "c", which the first test checks.
            button.Value = 2;
            button.BackgroundColors = button.TextColors = new[] { Color.white, Color.black };
            button.MoveBackground = button.MoveText = new Vector3(0, 0.2f, 0);
            button.ScaleText = new Vector3(0.2f, 0.2f, 0);
            button.RotateBackground = button.RotateText = 30;
        });
        Host.Step(Host.FrameTime);
    }

    static string Pose(Component part)
    {
        // A TextMesh gives its text color; any other part is cast to SpriteRenderer, so passing
        // another kind of component throws InvalidCastException.
        Color c = part is TextMesh ? ((TextMesh)part).color : ((SpriteRenderer)part).color;
        Transform t = part.transform;
        // Joining position, scale, angles and color into one string lets a test compare a whole
        // pose at once, to the precision each ToString prints.
        return t.localPosition + " " + t.localScale + " " + t.localEulerAngles + " " + c;
    }

    [Fact]
    public void TouchButtonPressReleaseSelectAndValuesWrapAround()
    {
        BuildButton(TouchButtonEffect.Scale);
        Assert.Equal("c", button.textMesh.text);

        // The test expects a tap at 240,400 to land on the button at 0,0. Pressed and released
        // carry 2, then selected carries 0: one step past the last of three values wraps to the
        // first, and the text follows to "a".
        Host.Tap(240, 400);
        Host.Wait(0.5f);
        Assert.Equal(new[] { "pressed 2", "released 2", "selected 0" }, listener.Calls);
        Assert.Equal("a", button.textMesh.text);

        Host.Press(240, 400);
        Host.Step(Host.FrameTime);
        // Moving the pointer off the button before release is expected to give pressed and
        // released with value 0 but no selected, so the value stays at 0.
        Host.Move(10, 10);
        Host.Release();
        Host.Wait(0.5f);
        // Skip(3) drops the three calls of the first tap.
        Assert.Equal(new[] { "pressed 0", "released 0" }, listener.Calls.Skip(3));
    }

    [Theory]
    [InlineData(TouchButtonEffect.ColorChange)]
    [InlineData(TouchButtonEffect.Move)]
    [InlineData(TouchButtonEffect.RotateHorizontal)]
    [InlineData(TouchButtonEffect.RotateVertical)]
    [InlineData(TouchButtonEffect.Scale)]
    [InlineData(TouchButtonEffect.RotateTextHorizontal)]
    [InlineData(TouchButtonEffect.RotateTextVertical)]
    [InlineData(TouchButtonEffect.Rotate)]
    public void TouchButtonEffectMovesAPartAndReturnsIt(TouchButtonEffect effect)
    {
        BuildButton(effect);
        // Both parts' rest poses are taken, as an effect may change either the background or the
        // text.
        string rest = Pose(button.background) + Pose(button.textMesh);

        Host.Press(240, 400);
        Host.Wait(0.3f);
        // While held, at least one part must differ from rest; 0.5 s after release both must print
        // exactly as they did at rest.
        Assert.NotEqual(rest, Pose(button.background) + Pose(button.textMesh));
        Host.Release();
        Host.Wait(0.5f);
        Assert.Equal(rest, Pose(button.background) + Pose(button.textMesh));
    }

    static string Digits(Transform parent)
    {
        string digits = "";
        // Child order decides digit order; each child must carry a SpriteRenderer or the cast
        // fails.
        foreach (Transform child in parent) digits += ((SpriteRenderer)child.gameObject.renderer).sprite.name;
        return digits;
    }

    static List<Sprite> Numbers()
    {
        // Sprite i is named after i, so Digits reads the shown number straight from the sprite
        // names.
        return Enumerable.Range(0, 10).Select(i => Scenes.Blank(i.ToString(), 0.3f, 0.4f)).ToList();
    }

    [Fact]
    public void CountersShowTheirValue()
    {
        SpriteCounter counter = null;
        TextCounter text = null;
        Play.Build(() =>
        {
            counter = Scenes.Object("Counter", 0, 0).AddComponent<SpriteCounter>();
            counter.numbers = Numbers();
            // Only one digit child exists at first, so showing "42" means the counter adds
            // children as values grow, up to MaxNumberCount.
            Scenes.Object("Number1", 0, 0, counter.transform).AddComponent<SpriteRenderer>();
            counter.NumberCount = 1;
            counter.MaxNumberCount = 3;
            counter.Speed = 10;
            GameObject go = Scenes.Object("Text", 0, 0);
            go.AddComponent<TextMesh>();
            text = go.AddComponent<TextCounter>();
            text.InitialValue = 7;
        });

        counter.Value = 42;
        Host.Wait(0.5f);
        Assert.Equal("42", Digits(counter.transform));
        counter.Value = 12345;
        Host.Wait(0.5f);
        // 12345 has five digits but MaxNumberCount is 3, so only the last three, "345", are
        // expected.
        Assert.Equal("345", Digits(counter.transform));
        // InitialValue 7 is expected zero-padded to three digits.
        Assert.Equal("007", text.GetComponent<TextMesh>().text);
        text.Value = 42;
        // No frame runs between setting Value and reading the text, so TextCounter must update the
        // text at once.
        Assert.Equal("042", text.GetComponent<TextMesh>().text);
    }

    [Theory]
    [InlineData(DigitalClockType.SS, "07")]
    [InlineData(DigitalClockType.SS_QQ, "0725")]
    [InlineData(DigitalClockType.HH_MM_SS, "010207")]
    [InlineData(DigitalClockType.MM_SS_QQ, "020725")]
    public void DigitalClockShowsItsDigits(DigitalClockType type, string shown)
    {
        DigitalClock clock = null;
        Play.Build(() =>
        {
            clock = Scenes.Object("Clock", 0, 0).AddComponent<DigitalClock>();
            clock.ClockType = type;
            clock.numbers = Numbers();
            // A stopped clock keeps Value from advancing while the test waits.
            clock.ClockEnabled = false;
            clock.Speed = 10;
            // 1 h 2 min 7 s 250 ms: SS gives "07", SS_QQ adds the hundredths "25", HH_MM_SS gives
            // "010207" and MM_SS_QQ gives "020725".
            clock.Value = new TimeSpan(0, 1, 2, 7, 250);
            // NumberCount is read after ClockType is set, since each type needs its own number of
            // digit children: 2, 4, 6 or 6 by the expected strings.
            for (int i = 1; i <= clock.NumberCount; i++)
                Scenes.Object("Number" + i, 0, 0, clock.transform).AddComponent<SpriteRenderer>();
        });

        Host.Wait(0.3f);

        Assert.Equal(shown, Digits(clock.transform));
    }

    [Fact]
    public void TextAndAnalogClocksShowTheirTime()
    {
        DigitalTextClock text = null;
        AnalogClock analog = null;
        Play.Build(() =>
        {
            GameObject go = Scenes.Object("TextClock", 0, 0);
            go.AddComponent<TextMesh>();
            text = go.AddComponent<DigitalTextClock>();
            text.Enabled = true;
            // 3661 s is 1:01:01; with Enabled set, the one-second step below is expected to bring
            // the text to 01:01:02.
            text.time = 3661;
            analog = Scenes.Object("AnalogClock", 0, 0).AddComponent<AnalogClock>();
            analog.HourHand = Scenes.Object("Hour", 0, 0, analog.transform);
            analog.MinuteHand = Scenes.Object("Minute", 0, 0, analog.transform);
            analog.SecondHand = Scenes.Object("Second", 0, 0, analog.transform);
            analog.ClockTime = new TimeSpan(3, 30, 14);
        });

        Host.Step(1);
        Assert.Equal("01:01:02", text.GetComponent<TextMesh>().text);
        // Hands turn clockwise, so z is 360 minus the angle. After the one-second step the clock
        // reads 3:30:15: hours 3.5 × 30 = 105 gives 255, whole minutes 30 × 6 = 180 gives 180,
        // seconds 15 × 6 = 90 gives 270.
        Assert.Equal(255, analog.HourHand.transform.localEulerAngles.z, 2);
        Assert.Equal(180, analog.MinuteHand.transform.localEulerAngles.z, 2);
        Assert.Equal(270, analog.SecondHand.transform.localEulerAngles.z, 2);
        text.SystemTime = true;
        Host.Step(1);
        // The text is parsed as a TimeSpan, so it must read as hh:mm:ss; two seconds of slack
        // cover the step and rounding.
        TimeSpan shown = TimeSpan.Parse(text.GetComponent<TextMesh>().text);
        Assert.True(Math.Abs((DateTime.Now.TimeOfDay - shown).TotalSeconds) < 2);
    }

    [Fact]
    public void MenuMoverSlidesInThenHidesAndShows()
    {
        MenuMover menu = null;
        Play.Build(() =>
        {
            menu = Scenes.Object("Menu", 0, 0).AddComponent<MenuMover>();
            menu.HidePosition = new Vector3(0, -10, 0);
            menu.Speed = 2;
        });

        // At Speed 2 the menu is expected to reach its shown position, the origin, within 0.6 s.
        Host.Wait(0.6f);
        Assert.Equal(Vector3.zero, menu.transform.position);
        menu.Hide();
        Host.Wait(0.6f);
        Assert.Equal(menu.HidePosition, menu.transform.position);
        menu.Show();
        Host.Wait(0.25f);
        // Moving at Speed 2 covers half the way in 0.25 s, from -10 to 0, so y is -5.
        Assert.Equal(-5, menu.transform.position.y, 1);
    }

    [Fact]
    public void PauseBoxShowsAndHidesAgainAndAgain()
    {
        GameObject box = null;
        Play.Build(() =>
        {
            listener = Scenes.Listener<Recorder>("Listener");
            button = Scenes.Button(listener, "resume", 0, 0, "Resume");
            box = Scenes.Object("PauseBox", 0, 0);
            box.AddComponent<SpriteRenderer>();
            var pause = box.AddComponent<PauseBox>();
            pause.ButtonListener = listener;
            pause.Speed = 4;
        });
        // The box is expected to start inactive before any Show.
        Assert.False(box.activeSelf);

        // Two rounds check that the box can be shown again after it was hidden.
        for (int i = 0; i < 2; i++)
        {
            PauseBox.Show();
            // At Speed 4, 0.5 s is expected to be enough for a full fade in or out.
            Host.Wait(0.5f);
            Assert.True(box.activeSelf && PauseBox.Visible);
            Assert.Equal(1, ((SpriteRenderer)box.renderer).color.a);
            // The resume button's background fades with the box.
            Assert.Equal(1, button.background.color.a);
            PauseBox.Hide();
            Host.Wait(0.5f);
            Assert.False(box.activeSelf || PauseBox.Visible);
            Assert.Equal(0, button.background.color.a);
        }
    }

    [Fact]
    public void InfoBoxClosesOnATap()
    {
        Play.Build(() => Scenes.Object("Info", 0, 0).AddComponent<InfoBox>());

        // A tap anywhere is expected to remove the box.
        Host.Tap(10, 10);

        Assert.Null(GameObject.Find("Info"));
    }

    [Fact]
    public void ProgressBarClampsTheDragAndReportsOnlyChanges()
    {
        BarRecorder values = null;
        ProgressBar bar = null;
        Play.Build(() =>
        {
            values = Scenes.Object("Values", 0, 0).AddComponent<BarRecorder>();
            bar = Scenes.Object("Bar", 0, 0).AddComponent<ProgressBar>();
            bar.transform.localScale = new Vector3(2, 2, 1);
            bar.StartSprite = bar.EndSprite = bar.ButtonSprite = Scenes.Blank("bar", 0.4f, 0.4f);
            bar.Listener = values;
        });
        Host.Step(Host.FrameTime);

        // Dragging past the right end clamps progress to 1; Assert.Single with a value checks that
        // exactly one report equals 1, so further movement past the end adds no repeat of it.
        Host.Drag(240, 400, 470, 400);
        Assert.Equal(1, bar.Progress);
        Assert.Single(values.Values, 1f);
        // Dragging back past the left end clamps progress to 0, again reported once.
        Host.Drag(400, 400, 0, 400);
        Assert.Equal(0, bar.Progress);
        Assert.Single(values.Values, 0f);
        // No report may leave the 0 to 1 range.
        Assert.All(values.Values, v => Assert.InRange(v, 0, 1));

        // DestroyChildrens is expected to remove every child but leave the bar itself, which bar
        // != null then confirms.
        ProgressBar.DestroyChildrens(bar.gameObject);
        Assert.Equal(0, bar.transform.childCount);
        Assert.True(bar != null);
    }

    [Fact]
    public void FadeColorWaitsItsDelayThenFadesAndGoes()
    {
        FadeColor fade = null;
        Play.Build(() =>
        {
            GameObject go = Scenes.Object("Fade", 0, 0);
            go.AddComponent<SpriteRenderer>();
            fade = go.AddComponent<FadeColor>();
            fade.TargetColor = new Color(0, 0, 0, 0);
            fade.Speed = 2;
            // Delay 0.5 then Speed 2: at 0.4 s nothing has changed; at 0.75 s the fade has run
            // 0.25 s × 2 = half way, alpha 0.5; by 1.25 s it has finished and, being Destroyable,
            // the object is gone.
            fade.Delay = 0.5f;
            fade.Destroyable = true;
        });

        Host.Wait(0.4f);
        Assert.Equal(1, ((SpriteRenderer)fade.renderer).color.a);
        Host.Wait(0.35f);
        Assert.Equal(0.5f, ((SpriteRenderer)fade.renderer).color.a, 1);
        Host.Wait(0.5f);
        Assert.Null(GameObject.Find("Fade"));
    }

    [Fact]
    public void DecorationsTurnSwingScrollAndFollow()
    {
        GameObject star = null, cube = null, layer = null, ball = null, shadow = null;
        Play.Build(() =>
        {
            star = Scenes.Object("Star", 0, 0);
            star.AddComponent<Star>().speed = 90;
            cube = Scenes.Object("Cube", 0, 0);
            var sin = cube.AddComponent<CubeSin>();
            sin.size = 30;
            sin.speed = Mathf.PI / 2;
            layer = Scenes.Object("Layer", 0, 0);
            layer.AddComponent<SpriteRenderer>();
            layer.AddComponent<BackgroundLayer>().Speed = 0.5f;
            ball = Scenes.Object("Ball", 0, 0);
            shadow = Scenes.Object("Shadow", 0, 0);
            ball.AddComponent<Ball>().ballShadow = shadow;
        });

        // Moved after the build, so the shadow must follow the ball's new position.
        ball.transform.position = new Vector3(1, 2, 0);
        Host.Wait(1);

        // Star speed 90 turns 90 degrees in 1 s; CubeSin gives size × sin(speed × t) = 30 ×
        // sin(π/2) = 30; the layer scrolls 0.5 in 1 s; the shadow sits 0.1 below the ball.
        Assert.Equal(90, star.transform.localEulerAngles.z, 1);
        Assert.Equal(30, cube.transform.localEulerAngles.z, 1);
        Assert.Equal(0.5f, layer.renderer.material.mainTextureOffset.x, 2);
        Assert.Equal(new Vector3(1, 1.9f, 0), shadow.transform.position);
    }

    [Fact]
    public void RedBoxBouncesOnlyOnceTheGameHasStarted()
    {
        RedBox red = null;
        Play.Build(() =>
        {
            red = Scenes.Object("Red", 2.5f, 4.5f).AddComponent<RedBox>();
            red.direction = new Vector3(1, 1, 0);
        });
        // Set after the build, so the box must stay still until the flag turns true.
        GameController.isGameStarted = false;

        Host.Wait(0.5f);
        Assert.Equal(new Vector3(2.5f, 4.5f, 0), red.transform.position);
        GameController.isGameStarted = true;
        Host.Wait(0.5f);
        // Starting at (2.5, 4.5) and heading up-right, the box is expected to turn back on both
        // axes within 0.5 s and stay below 2.7 and 4.7.
        Assert.True(red.direction.x < 0 && red.direction.y < 0);
        Assert.True(red.transform.position.x < 2.7f && red.transform.position.y < 4.7f);
        // Reset because the flag is static and other tests read it.
        GameController.isGameStarted = false;
    }

    [Fact]
    public void BoxArrowTurnsAQuarterAndScoresOnEachTrigger()
    {
        GameObject arrow = null;
        Play.Build(() =>
        {
            // The arrow is a child of Box at local (0, 0.9), above the box's centre.
            arrow = Scenes.Object("Arrow", 0, 0.9f, Scenes.Object("Box", 0, 0).transform);
            arrow.AddComponent<AudioSource>();
            arrow.AddComponent<BoxArrow>();
        });
        Host.Step(Host.FrameTime);
        // Cleared after the first frame so only the triggers below count.
        GameController.points = 0;

        arrow.SendMessage("OnTriggerEnter2D", null);
        // Each trigger turns the arrow a quarter turn counter-clockwise about the box: (0, 0.9)
        // goes to (-0.9, 0) at 90 degrees.
        Assert.Equal(new Vector3(-0.9f, 0, 0), arrow.transform.localPosition);
        Assert.Equal(90, arrow.transform.localEulerAngles.z, 1);
        for (int i = 0; i < 3; i++) arrow.SendMessage("OnTriggerEnter2D", null);
        Assert.Equal(new Vector3(0, 0.9f, 0), arrow.transform.localPosition);
        // Four triggers make a full turn back to the start and score one point each.
        Assert.Equal(4, GameController.points);
    }

    [Fact]
    public void LinePlacesTwoBricksThatGoBelowTheCamera()
    {
        Line line = null;
        GameObject block = null;
        Play.Build(() =>
        {
            line = Scenes.Object("Line", 0, 0).AddComponent<Line>();
            line.pointLine = Scenes.Object("PointLine", 0, 0, line.transform);
            line.pointLine.SetActive(false);
            line.brickObj = Host.Prefab("Brick");
            line.brickObj.AddComponent<Brick>();
            // Static and set before Blocks is added, so the block's velocity already reflects it
            // after the build.
            Blocks.moveForce = -120;
            block = Scenes.Object("Block", 0, 0);
            block.AddComponent<Rigidbody2D>().gravityScale = 0;
            block.AddComponent<Blocks>();
        });
        // Matches -120 × fixedDeltaTime 0.02 = -2.4.
        Assert.Equal(-2.4f, block.rigidbody2D.velocity.y, 3);

        line.SetActiveLine();
        Host.Step(Host.FrameTime);
        Assert.True(line.pointLine.activeSelf);
        // Clones carry the prefab name plus "(Clone)"; their heights are sorted so the two ranges
        // can be checked in order.
        var bricks = Host.Objects.Where(go => go.name == "Brick(Clone)").Select(go => go.transform.position.y).OrderBy(y => y).ToList();
        Assert.Equal(2, bricks.Count);
        Assert.InRange(bricks[0], 1, 2);
        Assert.InRange(bricks[1], 3, 4);
        // Moving one brick to y -7 puts it below the camera; after a frame only the other may
        // remain.
        GameObject.Find("Brick(Clone)").transform.position = new Vector3(0, -7, 0);
        Host.Step(Host.FrameTime);
        Assert.Single(Host.Objects, go => go.name == "Brick(Clone)");
    }

    [Fact]
    public void PointLineScoresOnceAndSoundLinePlaysEachTime()
    {
        GameObject body = null, point = null;
        Play.Build(() =>
        {
            body = Scenes.Object("Body", 0, 1);
            body.AddComponent<BoxCollider2D>();
            body.AddComponent<Rigidbody2D>().gravityScale = 0;
            point = Scenes.Object("PointLine", 0, 0);
            point.AddComponent<BoxCollider2D>().isTrigger = true;
            point.AddComponent<pointLine>();
            GameObject sound = Scenes.Object("SoundLine", 0, -1.5f);
            sound.AddComponent<BoxCollider2D>().isTrigger = true;
            sound.AddComponent<AudioSource>();
            sound.AddComponent<soundLine>().dropSound = Scenes.Clip("drop");
        });
        // Cleared after the build so only the passes below count.
        GameController.points = 0;

        for (int pass = 0; pass < 2; pass++)
        {
            // Each pass restarts at y 1.2 falling at 6 units per second, so within 0.6 s the body
            // crosses the point line at 0 and the sound line at -1.5.
            body.transform.position = new Vector3(0, 1.2f, 0);
            body.rigidbody2D.velocity = new Vector2(0, -6);
            Host.Wait(0.6f);
        }

        // The point line is expected to score once and then deactivate itself, while the sound
        // line plays its clip on both passes.
        Assert.Equal(1, GameController.points);
        Assert.False(point.activeSelf);
        Assert.Equal(2, Host.Sounds.Count(s => s == "drop"));
    }

    [Fact]
    public void ExplodeIsGoneAfterThreeSeconds()
    {
        Play.Build(() => Scenes.Object("Explode", 0, 0).AddComponent<SpriteRenderer>().gameObject.AddComponent<Explode>());

        Host.Wait(2.9f);
        // Just before 3 s the explosion still exists, drawn at sorting order 3.
        Assert.Equal(3, GameObject.Find("Explode").renderer.sortingOrder);
        Host.Wait(0.2f);
        Assert.Null(GameObject.Find("Explode"));
    }

    [Fact]
    public void SuggestionOpensTheStoreAndCloseOrEscapeGoToResult()
    {
        // Runs once leaving by the close button and once by the back key.
        foreach (bool escape in new[] { false, true })
        {
            Play.Build(() =>
            {
                var suggestion = Scenes.Listener<SuggestionButtonListener>("Suggestion");
                Scenes.Button(suggestion, "store", 0, 1, "Store");
                Scenes.Button(suggestion, "close", 0, -1, "Close");
            });
            Host.Step(Host.FrameTime);
            Play.Tap("store");
            // The store link is read from the log, since the stub's OpenURL only logs.
            Assert.True(Play.Logged("OpenURL: market://details?id=com.example.suggestedgame"));

            if (escape) Host.Back();
            else Play.Tap("close");
            // LoadLevel takes effect at the end of a frame, so time runs before the scene is
            // checked.
            Host.Wait(1);
            Assert.Equal("resultScene", Application.loadedLevelName);
        }
    }

    [Fact]
    public void FileManagerSavesLoadsAndDeletes()
    {
        // SaveFile and LoadFile hand a stream to the callback; a byte written must read back
        // unchanged.
        FileManager.SaveFile("test.dat", stream => stream.WriteByte(42));
        int read = 0;
        FileManager.LoadFile("test.dat", stream => read = stream.ReadByte());
        Assert.Equal(42, read);

        FileManager.DeleteFile("test.dat");

        // After deletion, a load must throw FileNotFoundException rather than run the callback.
        Assert.Throws<FileNotFoundException>(() => FileManager.LoadFile("test.dat", stream => { }));
    }
}
