// The start: does the engine's part for the game's scripts, on the stand-in in stubs/UnityEngine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Makes an object outside the scene with a Collider, so Engine.Touch has a Collider to pass to the
// other object's OnTriggerEnter.
GameObject Make(string name, string tag = "Untagged")
{
    var obj = new GameObject(name) { tag = tag };
    obj.AddComponent<Collider>();
    return obj;
}

// Menu, camera, pickup and enemy spawner.
var menu = new GameObject("Menu").AddComponent<MenuScripts>();
var camera = new GameObject("Camera");
camera.AddComponent<CamSpin>();
var ammo = Make("Ammo", "Ally");
ammo.AddComponent<AmmoSpin>();
ammo.AddComponent<mUNUCION>().Yoxdxd = ammo;
var enemy = Make("Enemy", "Ennemy"); // a prefab: never added, only cloned
enemy.AddComponent<Rigidbody>();
enemy.AddComponent<EnmMovement>().speed = 5;
var enemigo = enemy.AddComponent<Enemigo>();
enemigo.PrtSstm = new GameObject("Explosion");
// Instantiate swaps any field holding the prefab for the clone, so each spawned enemy's Yoxdxd
// names that enemy, not this prefab.
enemigo.Yoxdxd = enemy;
var spawner = new GameObject("Spawner");
spawner.transform.position = new Vector3(0, 0, 12);
// Euler(0, 90, 0) turns the right axis (1, 0, 0) into (0, 0, -1); the tests expect enemies cloned
// with this rotation to fly toward negative z.
spawner.transform.rotation = Quaternion.Euler(0, 90, 0);
spawner.AddComponent<Spawner>().Enemy = enemy;

// Ship, shots, lives, waves, background, boss and boundary.
var shot = Make("Shot", "Bullet");
shot.AddComponent<Rigidbody>();
shot.AddComponent<ProyectilDER>().speed = 20;
var lugaar = new GameObject("Lugaar");
lugaar.transform.position = new Vector3(0, 0, 1);
lugaar.transform.rotation = Quaternion.Euler(0, -90, 0);
var ship = Make("Ship", "Player");
ship.AddComponent<Rigidbody>();
var controller = ship.AddComponent<Controller>();
controller.speed = 10;
controller.tilt = 4;
// With Horizontal at 1 the x speed is 10, or 0.2 a frame; by the test the clamp comes before each
// frame's move, so x settles at 6.2, not 6.
controller.boundary = new Boundary { xMin = -6, xMax = 6, zMin = -4, zMax = 8 };
controller.shot = shot;
controller.lugaar = lugaar.transform;
controller.firerate = 0.5f;
var lives = ship.AddComponent<VidCountForm>();
var marks = Enumerable.Range(1, 10).Select(i => new GameObject("v" + i)).ToArray();
(lives.v1, lives.v2, lives.v3, lives.v4, lives.v5) = (marks[0], marks[1], marks[2], marks[3], marks[4]);
(lives.v6, lives.v7, lives.v8, lives.v9, lives.v10) = (marks[5], marks[6], marks[7], marks[8], marks[9]);
lives.vidas = 10;
lives.particleDead = new GameObject("Dead");
lives.player = ship;
var waves = new GameObject("GameController").AddComponent<GCONTROLER>();
waves.hazard = enemy;
waves.spawnValues = new Vector3(6, 0, 12);
// By the tests the first wave comes cuenta seconds in, here 2, and the Spawner's first enemy comes
// at 1 second, so three seconds of play see at least two enemies.
waves.cuenta = 2;
var background = new GameObject("Background");
background.AddComponent<Renderer>();
// By the test the offset grows by velocidad / 10000 a frame, which is 0.005 here and 0.755 after
// the 151 frames below.
background.AddComponent<Paralax>().velocidad = 50;
var boss = Make("Boss");
var bossScript = boss.AddComponent<BOSS>();
bossScript.vidah = 3;
bossScript.GR = new GameObject("BossGR");
var rojos = Make("Rojos");
rojos.AddComponent<GRojos>().GR = rojos;
var limit = Make("Limit");
limit.AddComponent<Eliminador>();
foreach (var obj in new[] { menu.gameObject, camera, ammo, spawner, lugaar, ship, waves.gameObject, background, boss, bossScript.GR, rojos, limit }.Concat(marks))
    Engine.Add(obj);

// A short play: three seconds with Horizontal and Fire1 held, then the contacts the physics would report.
menu.BotonJugar();
Input.SetAxis("Horizontal", 1);
Input.SetButton("Fire1", true);
// Collects every object present after any frame, so clones destroyed later still count in the
// totals printed below.
var seen = new HashSet<GameObject>();
for (int frame = 0; frame < 150; frame++)
{
    Engine.Step();
    seen.UnionWith(Engine.objects);
}
Input.SetButton("Fire1", false);
GameObject First(string tag) => Engine.objects.First(o => o.tag == tag);
// First throws when no object has the tag, so the play must have produced a shot and two enemies;
// this hit removes the first enemy, so the next line reaches the second.
Engine.Touch(First("Bullet"), First("Ennemy"));
Engine.Touch(First("Ennemy"), ship);
Engine.Touch(ammo, ship);
Engine.Touch(First("Bullet"), boss);
Engine.Touch(First("Bullet"), limit);
Engine.Touch(ship, rojos);
// One more frame runs Update, so the life marks show what the contacts left.
Engine.Step();
menu.BotonSalir();

var position = ship.transform.position;
var roll = ship.transform.rotation;
var enemies = seen.Where(o => o.GetComponent<Enemigo>() != null).ToList();
Console.WriteLine($"Scene loaded: {SceneManager.loadedScene}");
// For a turn about z alone, z = sin(θ/2) and w = cos(θ/2), so 2·atan2(z, w) gives θ; the test with
// this speed and tilt expects -40.
Console.WriteLine($"Ship position: ({position.x:0.##}, {position.y:0.##}, {position.z:0.##}), roll: {2 * Math.Atan2(roll.z, roll.w) * 180 / Math.PI:0.#} degrees");
Console.WriteLine($"Shots fired: {seen.Count(o => o.GetComponent<ProyectilDER>() != null)}");
Console.WriteLine($"Lives: {lives.vidas}, mark shown: {string.Join(", ", marks.Where(m => m.activeSelf).Select(m => m.name))}");
Console.WriteLine($"Enemies spawned: {enemies.Count}, destroyed: {enemies.Count(e => !Engine.objects.Contains(e))}");
Console.WriteLine($"Background texture offset: {background.GetComponent<Renderer>().material.mainTextureOffset.x:0.####}");
Console.WriteLine($"Boss vidah: {bossScript.vidah}");
Console.WriteLine($"Quit asked: {Application.quitRequested}");
