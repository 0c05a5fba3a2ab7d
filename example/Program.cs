// The example: does the engine's part for one runner level made of the game's own classes. It builds
// the level, taps to start the run, swipes one lane, delivers the pick-up and finish contacts, runs
// frames until ScoreChecker has counted the results, and prints them.
using System;
using UnityEngine;
using UnityEngine.UI;

// Starts from an empty scene, no saved prefs and Random seeded with 1, so every run prints the
// same thing.
EngineHost.Reset();
// Only records scene index 2, which the first printout shows; no scene is read.
Application.LoadLevel(2);
int levelBefore = PlayerPrefs.GetInt("Level");

new GameObject("GameOver") { tag = "GameOver" }.AddComponent<Animator>();
// Each setup runs while the new object is still off and before its other unset public fields are
// filled, so what it sets is kept rather than replaced by a fresh object.
var tiger = EngineHost.Build<AkumaScript>("Akuma", a => a.gameObject.AddComponent<Animator>());
var score = EngineHost.Build<ScoreChecker>("Score", s =>
{
    s.num_Gems = 2;
    s.time = 60;
    (s.LevelFirstTime1, s.LevelFirstTime2, s.LevelFirstTime3, s.LevelStatus) = ("L1Gems", "L1Treasure", "L1Time", "L1Status");
});
var player = EngineHost.Build<PlayerController_tut>("Player", p =>
{
    p.tag = "Player";
    p.gameObject.AddComponent<CharacterController>();
    p.playerAnim = p.gameObject.AddComponent<Animator>();
    p.score = score;
    p.Akuma = tiger;
    p.minSwipeDistX = p.minSwipeDistY = 50;
});
// Set only after the player exists, since the player's own setup already needs the tiger.
tiger.Player = player.transform;
EngineHost.Build<CameraController_por>("Camera", c =>
{
    c.tag = "MainCamera";
    c.gameObject.AddComponent<CamShake>().enabled = false;
    c.gameObject.AddComponent<AudioSource>();
    c.Player = player.gameObject;
    c.Akuma = tiger.transform;
});
Collider Thing(string tag) => new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>();

void Finger(float x, float y, TouchPhase phase)
{
    // The touch is seen for exactly one frame and then cleared, so each call is one frame with one
    // finger down.
    Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
    EngineHost.Frame();
    Input.touches = new Touch[0];
}

EngineHost.Frame();
// A tap at one point, then a swipe of 200 pixels in x and none in y.
Finger(100, 100, TouchPhase.Began);
Finger(100, 100, TouchPhase.Ended);
Finger(100, 100, TouchPhase.Began);
Finger(300, 100, TouchPhase.Ended);
// Run(1) is 50 frames of 0.02 s.
EngineHost.Run(1);
foreach (var tag in new[] { "Gems", "Gems", "Treasure", "FinishLine" })
{
    player.gameObject.SendMessage("OnTriggerEnter", Thing(tag));
    EngineHost.Run(0.5f);
}
// Stops once Total_Text is filled and MainFood_text shows the saved Food, or after 500 frames (10
// s).
for (int frames = 0; frames < 500 && (score.Total_Text.text == "" || score.MainFood_text.text != "" + PlayerPrefs.GetInt("Food")); frames++)
    EngineHost.Frame();

// A star counts when its overrideSprite is the very score.star sprite.
int stars = Array.FindAll(new[] { score.star1, score.star2, score.star3 }, i => i.overrideSprite == score.star).Length;
Console.WriteLine($"Runner level (scene {Application.loadedLevel}): tapped to run, swiped right to lane x = {player.transform.position.x:0.00}");
Console.WriteLine($"Gems {score.Gems_Text_temp.text}, treasure {score.Treasure_Text_temp.text}");
Console.WriteLine($"Stars {stars} of 3, food earned {score.Total_Text.text}, food saved {PlayerPrefs.GetInt("Food")}");
Console.WriteLine($"Level {levelBefore} -> {PlayerPrefs.GetInt("Level")}");
