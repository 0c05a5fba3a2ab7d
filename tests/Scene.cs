/*
 * Base for every test class: the constructor resets the shared EngineHost, so each test starts on
 * an empty scene. The helpers build components, tagged colliders and inactive prefabs, deliver
 * trigger contacts, feed one-frame touches and advance time, while Runner and Monkey assemble
 * linked level objects. Tests run one at a time because the host, PlayerPrefs and time settings
 * are static and shared.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene; these helpers do the engine host's part.</summary>
public abstract class Scene
{
    protected Scene() => EngineHost.Reset();

    /// <summary>
    /// The component type's name is passed to EngineHost.Build together with the optional setup,
    /// which receives the new component.
    /// </summary>
    protected static T Make<T>(Action<T> setup = null) where T : Component => EngineHost.Build(typeof(T).Name, setup);
    protected static Collider Thing(string tag) => new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>();
    /// <summary>
    /// Delivers OnTriggerEnter to c's object with other's collider, first adding a BoxCollider to
    /// other if it has none.
    /// </summary>
    protected static void Contact(Component c, Component other) => c.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.gameObject.AddComponent<BoxCollider>());
    protected static GameObject Prefab(string tag)
    {
        var go = new GameObject(tag) { tag = tag };
        // Starts inactive, so tests can check or count it once the code under test turns it on.
        go.SetActive(false);
        return go;
    }

    protected static void Run(float seconds) => EngineHost.Run(seconds);

    protected static void Finger(float x, float y, TouchPhase phase)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        EngineHost.Frame();
        // Touches are cleared after the frame, so later frames see no finger.
        Input.touches = new Touch[0];
    }

    /// <summary>A tap when dx and dy are 0, else a swipe.</summary>
    protected static void Swipe(float dx, float dy)
    {
        Finger(500, 500, TouchPhase.Began);
        // Both touches start at (500, 500) and the end is offset by dx and dy, so Swipe(200, 0)
        // moves 200 pixels right.
        Finger(500 + dx, 500 + dy, TouchPhase.Ended);
    }

    protected static ScoreChecker Score(int gems, float time) => Make<ScoreChecker>(s =>
    {
        s.num_Gems = gems;
        s.time = time;
        (s.LevelFirstTime1, s.LevelFirstTime2, s.LevelFirstTime3, s.LevelStatus) = ("g", "t", "c", "status");
    });

    /// <summary>The runner level as the game joins it: player, tiger, score, camera and game-over panel.</summary>
    protected class Runner
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the game-over panel, tiger and
        /// score already exist when the player setup links them.
        /// </summary>
        public Animator gameOver = new GameObject("GameOver") { tag = "GameOver" }.AddComponent<Animator>();
        public AkumaScript tiger = Make<AkumaScript>(a => a.gameObject.AddComponent<Animator>());
        public ScoreChecker score = Score(2, 60);
        public PlayerController_tut player;
        public CameraController_por cam;

        public Runner()
        {
            player = Make<PlayerController_tut>(p =>
            {
                p.tag = "Player";
                p.gameObject.AddComponent<CharacterController>();
                p.playerAnim = p.gameObject.AddComponent<Animator>();
                (p.score, p.Akuma, p.minSwipeDistX, p.minSwipeDistY) = (score, tiger, 50, 50);
                (p.Gemshine, p.tresureParticle, p.FightParticle) = (Prefab("GemEffect"), Prefab("TreasureEffect"), Prefab("FightEffect"));
                p.ragdoll = new GameObject("Ragdoll") { tag = "Ragdoll" };
            });
            tiger.Player = player.transform;
            cam = Make<CameraController_por>(c =>
            {
                c.tag = "MainCamera";
                // Disabled, so tests can see a hit enable it.
                c.gameObject.AddComponent<CamShake>().enabled = false;
                c.gameObject.AddComponent<AudioSource>();
                (c.Player, c.Akuma) = (player.gameObject, tiger.transform);
            });
            EngineHost.Frame();
        }

        public Animator anim => player.playerAnim;
    }

    /// <summary>A monkey: its body holds the Animator and sound, its child the FightDanger trigger.</summary>
    protected static Monkeyscript Monkey()
    {
        var body = new GameObject("Monkey");
        body.AddComponent<Animator>();
        body.AddComponent<AudioSource>();
        return Make<Monkeyscript>(m =>
        {
            (m.tag, m.transform.parent) = ("FightDanger", body.transform);
            m.gameObject.AddComponent<BoxCollider>();
        });
    }
}
