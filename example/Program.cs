// The start: builds nivel1 in code on the engine stand-in, as its scene would, presses the right button
// and steps frames until a scene loads. Exits 1 unless that scene is nivel2.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

const float step = 0.02f;
SceneManager.LoadScene("nivel1");

var ground = new GameObject("suelo") { layer = 8 };
ground.transform.position = new Vector3(10, -0.5f);
ground.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);

var heroObject = new GameObject("hero") { tag = "Player" };
heroObject.AddComponent<Rigidbody2D>();
heroObject.AddComponent<BoxCollider2D>();
heroObject.AddComponent<Animator>();
heroObject.AddComponent<AudioSource>();
var hero = heroObject.AddComponent<controladorhero>();
// The mask 1 << 8 = 256 holds only bit 8, which matches the layer 8 given to the ground above.
hero.groundLayer = 1 << 8;
hero.Saltar = new AudioClip { name = "saltar" };
hero.Morir = new AudioClip { name = "morir" };

var trap = new GameObject("trampa").AddComponent<trampa1>();
trap.transform.position = new Vector3(6, -3);
var trigger = new GameObject("triggertrampa");
trigger.transform.position = new Vector3(3, 0);
trigger.AddComponent<BoxCollider2D>().isTrigger = true;
// This wires the trigger's evento to the trap's triggerup, as the scene would.
trigger.AddComponent<triggertrampa1>().evento.AddListener(trap.triggerup);

var flag = new GameObject("bandera");
flag.transform.position = new Vector3(15, 0);
flag.AddComponent<BoxCollider2D>().isTrigger = true;
flag.AddComponent<Bandera1>();

// The button is pressed once and never released, so the hero keeps running right, past the trigger
// at x 3 toward the flag at x 15.
hero.right_down();
// The loop runs for at most 1000 frames, which is 20 s. It stops as soon as a load changes the
// active scene.
for (int frame = 1; SceneManager.activeScene == "nivel1" && frame <= 1000; frame++)
{
    Host.Step(step);
    // Every 50 frames is one second, so frame 100 prints as 2s.
    if (frame % 50 == 0)
        Console.WriteLine($"{frame * step:0}s: hero x {hero.transform.position.x:0.00}, trap y {trap.transform.position.y:0.00}");
}
Console.WriteLine("scene loaded: " + SceneManager.activeScene);
// The exit code is 0 only when the flag's load reached nivel2.
return SceneManager.activeScene == "nivel2" ? 0 : 1;
