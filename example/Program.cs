// The start: the engine's part for the opening screen. It builds the screen's objects in code as
// the scene would hold them, taps OK as a player would, runs frames until "Home" has loaded and
// prints what happened.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

// The camera sits at x = 0, y = 0, so in this stub a screen point becomes a world point by
// dividing it by 100.
var camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.transform.position = new Vector3(0, 0, -10);
camera.AddComponent<Camera>();
camera.AddComponent<FullScreen>();

var gameManager = new GameObject("GameManager");
gameManager.AddComponent<AudioSource>();
gameManager.AddComponent<GameManager>();

var audio = new GameObject("AudioManager");
var audioManager = audio.AddComponent<AudioManager>();
audioManager.effectSource = audio.AddComponent<AudioSource>();
audioManager.musicSource = audio.AddComponent<AudioSource>();

var termPanel = new GameObject("TermPanel");
// Makes a circle button under the panel, tagged with its own name. As a child of the panel, it can
// no longer be hit or found once the panel is hidden.
GameObject Button(string name, float y)
{
    var button = new GameObject(name) { tag = name };
    button.transform.SetParent(termPanel.transform);
    button.transform.position = new Vector3(0, y);
    button.AddComponent<CircleCollider2D>().radius = 0.8f;
    return button;
}
Button("Term", 1);
Button("ButtonOk", -2);
var logo = new GameObject("Logo");
logo.SetActive(false);
var terms = new GameObject("Terms").AddComponent<Terms>();
terms.temrm = termPanel;
terms.Logo = logo;

// The first frame runs Awake and Start on the behaviours of active objects, so the screen is set
// up before anything is printed.
Host.Frame();
Console.WriteLine($"opening screen: terms shown {termPanel.activeSelf}, camera aspect {camera.GetComponent<Camera>().aspect:F3}, banner showing {BannerView.created[0].isShowing}");
Console.WriteLine("tap OK at world (0, -2)");
// Screen (0, -200) is world (0, -2), the centre of ButtonOk. Term, at (0, 1), is 3 units away,
// beyond its 0.8 radius.
Host.Tap(0, -200);
Console.WriteLine($"{Time.time:F2} s: terms shown {termPanel.activeSelf}, logo shown {logo.activeSelf}");
// The 10-second cap is 500 frames of 0.02 s, and it ends the run if Home never loads.
while (Application.loadedLevelName != "Home" && Time.time < 10)
{
    Host.Frame();
}
Console.WriteLine($"{Time.time:F2} s: level \"{Application.loadedLevelName}\" loaded");
foreach (string name in new[] { "GameManager", "AudioManager", "Logo", "Terms" })
{
    // Find sees only active objects, so a kept but hidden object is reported as gone.
    Console.WriteLine($"  {name}: {(GameObject.Find(name) != null ? "kept" : "gone")}");
}
return Application.loadedLevelName == "Home" ? 0 : 1;
