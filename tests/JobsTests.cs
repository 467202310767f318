/*
 * Each test checks a game script by placing objects with colliders, sounds and scripts at chosen
 * points, stepping the host in frames of 0.02 s, and reading back what changed. The values read
 * are positions, rotations, velocities, Animator bools, the clips recorded by AudioSource, which
 * objects are still in Host.objects, and the active scene name. Scripts that wait for a call are
 * first run unwoken to show they stay put, then called and run again. Trigger scripts are first
 * given a non-Player body in their box, which must not set them off, and then a Player body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's scene is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scene in code, as the game's scenes would, and steps it on the engine stand-in.
public class JobsTests
{
    const float Step = 0.02f;

    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts from an emptied scene with no
    /// pending invokes.
    /// </summary>
    public JobsTests() => SceneManager.LoadScene("test");

    static void Run(float seconds)
    {
        // This rounds seconds to a whole number of frames. For example, 0.1 / 0.02 rounds to 5
        // steps, and Run(Step) is exactly 1 step.
        for (int i = 0; i < Math.Round(seconds / Step); i++) Host.Step(Step);
    }

    static GameObject At(float x, float y, string tag = "Untagged")
    {
        var o = new GameObject { tag = tag };
        o.transform.position = new Vector3(x, y);
        return o;
    }

    static GameObject Box(GameObject o, bool trigger)
    {
        o.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return o;
    }

    static T Script<T>() where T : MonoBehaviour, new() => At(0, 0).AddComponent<T>();

    /// <summary>
    /// The hero gets a solid box, a body, an Animator and an AudioSource for the recorded clips.
    /// Its ground mask covers layer 8 only.
    /// </summary>
    static controladorhero Hero(float x, float y)
    {
        var o = Box(At(x, y, "Player"), false);
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<Animator>();
        o.AddComponent<AudioSource>();
        var hero = o.AddComponent<controladorhero>();
        hero.groundLayer = 1 << 8;
        hero.Saltar = new AudioClip();
        hero.Morir = new AudioClip();
        return hero;
    }

    /// <summary>
    /// The floor is 4 by 1 with its centre at y -0.5, so its top is at y 0, where a hero placed at
    /// y 0 stands.
    /// </summary>
    static void Ground(float x, int layer)
    {
        var ground = Box(At(x, -0.5f), false);
        ground.layer = layer;
        ground.GetComponent<BoxCollider2D>().size = new Vector2(4, 1);
    }

    /// <summary>
    /// A prefab is kept out of Host.objects, so it is never stepped. Its position (1, 2) lets a
    /// test see whether a copy keeps it.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name, prefab: true);
        prefab.transform.position = new Vector3(1, 2);
        return prefab;
    }

    /// <summary>
    /// Matching by name works because copies keep the prefab's name.
    /// </summary>
    static List<GameObject> Copies(string name) => Host.objects.Where(o => o.name == name).ToList();

    static List<AudioClip> Played(Component c) => c.GetComponent<AudioSource>().played;

    /// <summary>
    /// An object is alive while it is in Host.objects. Destroy takes it out at the end of the step
    /// in which its time falls.
    /// </summary>
    static bool Alive(Component c) => Host.objects.Contains(c.gameObject);

    /// <summary>
    /// Both values are rounded to two decimals before comparing.
    /// </summary>
    static void AssertAt(Component c, float x, float y)
    {
        Assert.Equal(x, c.transform.position.x, 2);
        Assert.Equal(y, c.transform.position.y, 2);
    }

    [Fact]
    public void HeroRunsTurnsAndKeepsToMaxSpeed()
    {
        var hero = Hero(0, 0);
        var body = hero.GetComponent<Rigidbody2D>();
        var animator = hero.GetComponent<Animator>();
        hero.right_down();
        Run(1);
        // Reaching x 5.00 after 50 frames of 0.02 s means the hero moves at 5 units a second from
        // the first frame on.
        Assert.Equal(5, body.velocity.x, 3);
        Assert.Equal(5, hero.transform.position.x, 2);
        Assert.Equal(1, hero.transform.localScale.x);
        Assert.True(animator.GetBool("correr"));
        hero.left_down();
        Run(0.1f);
        Assert.Equal(-5, body.velocity.x, 3);
        Assert.Equal(-1, hero.transform.localScale.x);
        hero.left_up();
        // A speed of -7 set from outside is brought back to -5 within one frame while the vertical
        // 2 is kept, so the cap acts on x alone.
        body.velocity = new Vector2(-7, 2);
        Run(Step);
        Assert.Equal(-5, body.velocity.x, 3);
        Assert.Equal(2, body.velocity.y, 3);
        Assert.False(animator.GetBool("correr"));
    }

    [Fact]
    public void HeroJumpsOnceFromTheGround()
    {
        Ground(0, 8);
        var hero = Hero(0, 0);
        hero.jump_down();
        Run(1);
        // The expected 1000 × 0.02 = 20 equals one frame of a force of 1000 through AddForce. With
        // no gravity it is still 20 a second later, and the single clip shows that holding the
        // button jumped only once.
        Assert.Equal(1000 * Step, hero.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(new[] { hero.Saltar }, Played(hero));
    }

    [Fact]
    public void HeroDoesNotJumpInTheAirOffOtherLayersOrOnceReleased()
    {
        Ground(0, 8);
        Ground(10, 0);
        Ground(20, 8);
        // The three heroes test three cases side by side: one 1 above a layer-8 floor, one
        // standing on a floor of layer 0, and one whose jump is released before any step.
        var heroes = new[] { Hero(0, 1), Hero(10, 0), Hero(20, 0) };
        foreach (var hero in heroes) hero.jump_down();
        heroes[2].jump_up();
        Run(1);
        Assert.All(heroes, hero => Assert.Empty(Played(hero)));
        Assert.All(heroes, hero => Assert.Equal(0, hero.GetComponent<Rigidbody2D>().velocity.y));
    }

    [Fact]
    public void HeroDiesOnceAndOnlyOnMuerte()
    {
        var hero = Hero(0, 0);
        int deaths = 0;
        hero.evento.AddListener(() => deaths++);
        // An Enemy trigger overlapping the hero must not kill it.
        Box(At(0, 0, "Enemy"), true);
        Run(Step);
        Assert.Equal(0, deaths);
        Box(At(0, 0, "Muerte"), true);
        Run(Step);
        Assert.Equal(1, deaths);
        // With its box disabled, the hero drops out of Colliders, so the next Muerte box below
        // cannot start a new contact.
        Assert.False(hero.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(new[] { hero.Morir }, Played(hero));
        Box(At(0, 0, "Muerte"), true);
        Run(Step);
        Assert.Equal(1, deaths);
    }

    /// <summary>
    /// Each call checks one flag script. An Enemy body in its box loads nothing; then a Player body
    /// must print Cambio Nivel and load next. Console output is captured around that single step
    /// only.
    /// </summary>
    static void Flag<T>(string next) where T : MonoBehaviour, new()
    {
        // Each call starts over because the previous call's flag left another scene active.
        SceneManager.LoadScene("test");
        Box(At(0, 0), true).AddComponent<T>();
        Box(At(0, 0, "Enemy"), false);
        Run(Step);
        Assert.Equal("test", SceneManager.activeScene);
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Box(At(0, 0, "Player"), false);
        Run(Step);
        Console.SetOut(console);
        // Trim drops the line break that WriteLine adds.
        Assert.Equal("Cambio Nivel", output.ToString().Trim());
        Assert.Equal(next, SceneManager.activeScene);
    }

    [Fact]
    public void FlagsLoadTheNextSceneForThePlayer()
    {
        Flag<Bandera1>("nivel2");
        Flag<Bandera2>("nivel3");
        Flag<Bandera3>("nivel4");
        Flag<Bandera4>("nivel5");
        Flag<Bandera5>("nivel6");
        Flag<Bandera6>("nivel7");
        Flag<Bandera7>("nivel8");
        Flag<Bandera8>("nivel9");
        Flag<Bandera9>("nivel10");
        Flag<Bandera10>("enconstruccion");
    }

    [Fact]
    public void Bandera3IsHeldAtMinusSixOnceMoved()
    {
        var flag = Script<Bandera3>();
        flag.transform.position = new Vector3(2, 1);
        Run(Step);
        AssertAt(flag, 2, 1);
        // Once moverbandera is called, the flag goes to x -6 in the next step and is put back
        // there after being moved to x 3, while y stays 1.
        flag.moverbandera();
        Run(Step);
        AssertAt(flag, -6, 1);
        flag.transform.position = new Vector3(3, 1);
        Run(Step);
        AssertAt(flag, -6, 1);
    }

    [Fact]
    public void MenusShowHideAndLoadScenes()
    {
        var menu = Script<Menu>();
        var shown = menu.gameObject.AddComponent<Canvas>();
        shown.enabled = false;
        var hider = Script<Canvas1>();
        var hidden = hider.gameObject.AddComponent<Canvas>();
        // One step first, so the scripts' Awake and Start have run before the calls below.
        Run(Step);
        menu.despertar();
        hider.despertar();
        Assert.True(shown.enabled);
        Assert.False(hidden.enabled);
        menu.reiniciar();
        Assert.Equal("nivel1", SceneManager.activeScene);
        menu.portada();
        Assert.Equal("portada", SceneManager.activeScene);
    }

    [Fact]
    public void TrapRisesWhenThePlayerReachesItsTriggerAndStops()
    {
        var trap = Script<trampa1>();
        trap.transform.position = new Vector3(5, -3);
        Box(At(0, 0), true).AddComponent<triggertrampa1>().evento.AddListener(trap.triggerup);
        // An Enemy body in the trigger must not set the trap off.
        Box(At(0, 0, "Enemy"), false);
        Run(1);
        AssertAt(trap, 5, -3);
        Box(At(0, 0, "Player"), false);
        Run(1);
        // The rise is 1 unit in the second after the Player enters, from y -3 to -2.
        AssertAt(trap, 5, -2);
        Run(2);
        // At that rate the trap would be past -1 by now, so it must stop at or just above -1.7.
        // The bound allows one frame's 0.02 of overshoot, and the next second checks that it stays
        // there.
        Assert.InRange(trap.transform.position.y, -1.7f - 1e-4f, -1.7f + Step);
        var stopped = trap.transform.position.y;
        Run(1);
        Assert.Equal(stopped, trap.transform.position.y);
    }

    [Fact]
    public void WokenMoversWaitForTheirCall()
    {
        var kat = Script<KAT_IA>();
        var shuriken = Script<Shuriken1>();
        var beam = Script<Skybeam>();
        var cat = Script<supertcat>();
        var stone = Script<meteor>();
        Run(1);
        foreach (var mover in new Component[] { kat, shuriken, beam, cat, stone }) AssertAt(mover, 0, 0);
        Assert.Equal(0, kat.transform.rotation.eulerAngles.z);
        // Shuriken1 spins at 500 degrees a second even before activar, while staying in place.
        Assert.Equal(500, shuriken.transform.rotation.eulerAngles.z, 1);
        kat.despertar();
        shuriken.activar();
        beam.despertar();
        cat.despertar();
        stone.despertar();
        Run(1);
        // After one second awake, KAT_IA has moved left by 5 while turning 1000 degrees. Shuriken1
        // has gone left by 5, Skybeam right by 3, supertcat up by 10 and meteor down by 1.
        AssertAt(kat, -5, 0);
        Assert.Equal(1000, kat.transform.rotation.eulerAngles.z, 1);
        AssertAt(shuriken, -5, 0);
        AssertAt(beam, 3, 0);
        AssertAt(cat, 0, 10);
        AssertAt(stone, 0, -1);
    }

    [Fact]
    public void FreeMoversMoveAndGoOnTime()
    {
        var crow = Script<Cuervo>();
        var bomb = Script<bomba>();
        var push = Script<shinratensei>();
        var brief = Script<katzer2>();
        var jumper = Script<katzer>();
        // A z of 7 lets the last assertion show that the jumper's moves leave z alone.
        jumper.transform.position = new Vector3(0, 0, 7);
        Run(0.5f);
        Assert.True(Alive(brief));
        Run(0.1f);
        // katzer2 is removed between 0.5 and 0.6 s after the first step.
        Assert.False(Alive(brief));
        Run(0.4f);
        // At 1 s: Cuervo has gone left by 3, bomba down by 3 and shinratensei left by 5.
        AssertAt(crow, -3, 0);
        AssertAt(bomb, 0, -3);
        AssertAt(push, -5, 0);
        Run(0.9f);
        Assert.True(Alive(crow));
        AssertAt(jumper, 0, 0);
        Run(0.2f);
        // Cuervo lasts past 1.9 s and is gone by 2.1 s.
        Assert.False(Alive(crow));
        var first = jumper.transform.position;
        Run(0.1f);
        var next = jumper.transform.position;
        Assert.NotEqual(first.x, next.x);
        Assert.InRange(next.x, -8, 8);
        // Between 2.1 and 2.2 s the jumper changes x and lands within x -8 to 8 and y 0 to 5,
        // having stayed at (0, 0) until 1.9 s.
        Assert.InRange(next.y, 0, 5);
        Assert.Equal(7, next.z);
    }

    [Fact]
    public void ShurikenSpinsAndBouncesBetweenItsBounds()
    {
        var shuriken = Script<sHURIKEN3>();
        float low = 0, high = 0;
        for (int i = 0; i < 200; i++)
        {
            Host.Step(Step);
            low = Math.Min(low, shuriken.transform.position.y);
            high = Math.Max(high, shuriken.transform.position.y);
        }
        // Both bounds allow up to three frames of overshoot past -0.5 and 2.
        Assert.InRange(low, -0.5f - 3 * Step, -0.5f);
        Assert.InRange(high, 2, 2 + 3 * Step);
        // 200 frames × 500 degrees a second × 0.02 s = 2000 degrees, rounded to whole degrees.
        Assert.Equal(200 * 500 * Step, shuriken.transform.rotation.eulerAngles.z, 0);
    }

    [Fact]
    public void MrKatPlaysHitAndFliesOffWhenThePlayerTouches()
    {
        var kat = Box(At(0, 0), true).AddComponent<MrKat>();
        kat.gameObject.AddComponent<AudioSource>();
        kat.hit = new AudioClip();
        Box(At(0, 0, "Enemy"), false);
        Run(0.5f);
        AssertAt(kat, 0, 0);
        Assert.Empty(Played(kat));
        Box(At(0, 0, "Player"), false);
        Run(1);
        Assert.Equal(new[] { kat.hit }, Played(kat));
        // The Player stays in MrKat's box, yet hit plays once, since only a new contact sends the
        // message. A second later MrKat has moved from (0, 0) to (10, 10).
        AssertAt(kat, 10, 10);
    }

    [Fact]
    public void SpawnersCopyTheirPrefabOnlyOnceWoken()
    {
        var drop = Script<spawner>();
        drop.prefab = Prefab("granada");
        drop.granadesfx = new AudioClip();
        // This turn of 30 degrees about z is checked below on every grenade.
        drop.transform.rotation.eulerAngles = new Vector3(0, 0, 30);
        var laser = Script<spawnerkatzer>();
        laser.prefab = Prefab("katzer");
        laser.lasersfx = new AudioClip();
        var shadow = Script<Sombra>();
        shadow.prefab = Prefab("sombra");
        var pain = Script<katpain>();
        pain.prefab = Prefab("shinra");
        pain.shinra = new AudioClip();
        foreach (var sounding in new Component[] { drop, laser, pain }) sounding.gameObject.AddComponent<AudioSource>();
        Run(3);
        // Only the four script objects are present: prefabs are outside Host.objects and nothing
        // has been copied yet.
        Assert.Equal(4, Host.objects.Count);
        Assert.Empty(Played(drop));
        Assert.Empty(Played(laser));
        // katpain plays its sound once even before despertar.
        Assert.Single(Played(pain));
        drop.despertar();
        laser.despertar();
        shadow.explotar();
        pain.despertar();
        Run(1.1f);
        Assert.Equal(3, Copies("granada").Count);
        Assert.Equal(3, Played(drop).Count);
        Assert.All(Copies("granada"), copy =>
        {
            Assert.InRange(copy.transform.position.x, -10, 10);
            // Grenades are placed at y 5 with a random x, not at the prefab's (1, 2), but they
            // take the spawner's rotation.
            Assert.Equal(5, copy.transform.position.y);
            Assert.Equal(30, copy.transform.rotation.eulerAngles.z);
        });
        AssertAt(Assert.Single(Copies("katzer")).transform, 1, 2);
        Assert.Single(Played(laser));
        // Sombra's explotar gives six copies within the 1.1 s.
        Assert.Equal(6, Copies("sombra").Count);
        Assert.Empty(Copies("shinra"));
        Run(3);
        AssertAt(Assert.Single(Copies("shinra")).transform, 1, 2);
        // Three seconds more bring the first shinra copy at the prefab's position, with a second
        // sound, while katzer still has only one copy.
        Assert.Equal(2, Played(pain).Count);
        Assert.Single(Copies("katzer"));
    }

    [Fact]
    public void TimedScenesReturnToPortada()
    {
        Script<logo>();
        Run(3.9f);
        Assert.Equal("test", SceneManager.activeScene);
        Run(0.2f);
        // logo loads portada between 3.9 and 4.1 s after it starts.
        Assert.Equal("portada", SceneManager.activeScene);
        // This reload is needed because logo left portada active.
        SceneManager.LoadScene("test");
        Script<redireccion>();
        Run(9.9f);
        Assert.Equal("test", SceneManager.activeScene);
        Run(0.2f);
        // redireccion loads portada between 9.9 and 10.1 s after it starts.
        Assert.Equal("portada", SceneManager.activeScene);
    }

    [Fact]
    public void InterstitialShowsOnceAfterDespertar()
    {
        var ad = Script<admobintegra>();
        // The count is static and shared across tests, so the test compares against its value at
        // the start.
        int shown = InterstitialAd.shown;
        Run(0.5f);
        Assert.Equal(shown, InterstitialAd.shown);
        ad.despertar();
        Run(0.5f);
        Assert.Equal(shown + 1, InterstitialAd.shown);
    }
}
