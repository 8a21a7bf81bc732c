/*
 * Creates FadeColor overlays from a prefab to fade a scene in when it starts and to fade it out
 * before loading another scene. Start registers this component as the static Instance and fades
 * in. LoadLevel goes through Instance, so it needs a FadeScene whose Start has already run.
 */
using UnityEngine;

public class FadeScene : MonoBehaviour
{
    public FadeColor ColorFader;
    public Color SourceColor = Color.white;
    public Color TargetColor = Color.white;
    public float Speed;
    public bool Destroyable;
    public int sortingOrder;
    public float Delay;

    public static FadeScene Instance { get; private set; }

    public void FadeIn(float delay)
    {
        // The fade-in runs from SourceColor to TargetColor, and FadeOut swaps the two.
        FadeColor fader = Instantiate(ColorFader, transform.position, Quaternion.identity) as FadeColor;
        fader.SourceColor = SourceColor;
        fader.TargetColor = TargetColor;
        fader.Speed = Speed;
        fader.Destroyable = Destroyable;
        // Set through FadeColor's property, which writes the new instance's renderer sortingOrder
        // at once.
        fader.sortingOrder = sortingOrder;
        fader.Delay = delay;
        if (audio != null) audio.Play();
    }

    public void FadeOut(string target, float delay)
    {
        FadeColor fader = Instantiate(ColorFader, transform.position, Quaternion.identity) as FadeColor;
        fader.SourceColor = TargetColor;
        fader.TargetColor = SourceColor;
        fader.Speed = Speed;
        fader.Destroyable = Destroyable;
        // The overlay loads this scene when its fade completes.
        fader.Target = target;
        fader.sortingOrder = sortingOrder;
        fader.Delay = delay;
        if (audio != null) audio.Play();
    }

    public static void LoadLevel(string target, float delay = 0)
    {
        Instance.FadeOut(target, delay);
    }

    void Start()
    {
        Instance = this;
        FadeIn(Delay);
    }
}
