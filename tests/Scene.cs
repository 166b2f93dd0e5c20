// The scene every test starts from: a cleared engine stand-in with the camera, the AudioManager and
// the "ManDen" curtain that the game's scripts look for, and builders for the objects of a step.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected readonly AudioManager audio;
    protected readonly Animator curtain;
    float mark;

    protected Scene()
    {
        Host.Reset();
        Make("Main Camera", 0, 0, tag: "MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject sound = Make("AudioManager");
        audio = sound.AddComponent<AudioManager>();
        audio.effectSource = sound.AddComponent<AudioSource>();
        audio.musicSource = sound.AddComponent<AudioSource>();
        curtain = Make("ManDen").AddComponent<Animator>();
        curtain.enabled = false;
        Host.Frame();
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent?.transform);
        made.transform.position = new Vector3(x, y);
        made.SetActive(active);
        return made;
    }

    /// <summary>A tappable or draggable item: a sprite, a collider, a marker (child 0) and child 1.</summary>
    protected static GameObject Item(string name, float x, float y, string tag = "Untagged")
    {
        GameObject item = Make(name, x, y, tag: tag);
        item.AddComponent<SpriteRenderer>();
        item.AddComponent<CircleCollider2D>();
        Make("marker", x, y, item);
        Make("child1", x, y, item, active: false).AddComponent<Animator>();
        return item;
    }

    protected static AudioClip Clip(string name, float seconds = 1) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    protected static void TapAt(float x, float y) => Host.Tap(x * 100, y * 100);

    /// <summary>Whether a copy of an object named "Sparkle" has been made and is still there.</summary>
    protected static bool Sparkled => GameObject.Find("Sparkle(Clone)") != null;

    protected static bool Marker(GameObject item) => item.transform.GetChild(0).gameObject.activeSelf;

    /// <summary>Marks now as the moment that At counts from.</summary>
    protected void Mark() => mark = Time.time;

    /// <summary>Runs frames until the given seconds after the mark.</summary>
    protected void At(float seconds) => Host.Run(mark + seconds - Time.time);

    /// <summary>
    /// The "ManDen" curtain plays from on seconds after the mark; at swap, hidden gives way to shown;
    /// a second later the curtain stops.
    /// </summary>
    protected void CurtainSwap(float on, float swap, GameObject hidden, params GameObject[] shown)
    {
        At(on - 0.1f);
        Assert.False(curtain.enabled);
        At(on + 0.1f);
        Assert.True(curtain.enabled);
        Assert.True(hidden.activeSelf);
        At(swap + 0.1f);
        Assert.False(hidden.activeSelf);
        Assert.All(shown, s => Assert.True(s.activeSelf));
        At(swap + 1.1f);
        Assert.False(curtain.enabled);
    }
}
