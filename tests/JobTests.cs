/*
 * Unit tests for the game's scripts, driven through Engine: each test builds objects with Tagged,
 * Make or Ship, puts them in the scene with Engine.Add, then advances frames with Steps or reports
 * contacts with Engine.Touch, and checks positions, rotations, counters, clones and what is left
 * in Engine.objects. Timings are read as frame counts of 0.02 s after Add, since Time.time is
 * never reset between tests. The constructor empties the scene and releases the axes and Fire1
 * because Engine and Input are static, and parallel runs are switched off for the same reason.
 * Clones finds the copies Instantiate made by the "(Clone)" it adds to the name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        // Engine keeps its queued coroutines across tests, but any left from an earlier test never
        // resume, since a routine runs only while its owner is in the scene.
        Engine.objects.Clear();
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        Input.SetButton("Fire1", false);
    }

    /// <summary>A new object with the tag and a Collider, not yet in the scene.</summary>
    static GameObject Tagged(string tag = "Untagged")
    {
        var obj = new GameObject(tag) { tag = tag };
        obj.AddComponent<Collider>();
        return obj;
    }

    static T Make<T>(string tag = "Untagged") where T : Component, new() => Tagged(tag).AddComponent<T>();

    static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step();
    }

    /// <summary>
    /// Matches one generation only: a clone of a clone carries a second (Clone) and is not found.
    /// </summary>
    static GameObject[] Clones(string name) => Engine.objects.Where(o => o.name == name + "(Clone)").ToArray();

    /// <summary>
    /// Compares components, not rotations, so q and -q turn alike but fail here.
    /// </summary>
    static void Near(Quaternion e, Quaternion a) =>
        Assert.True(Math.Abs(e.x - a.x) + Math.Abs(e.y - a.y) + Math.Abs(e.z - a.z) + Math.Abs(e.w - a.w) < 1e-4, $"{a.x} {a.y} {a.z} {a.w}");

    static void Near(float x, float y, float z, Vector3 a) =>
        Assert.True(Math.Abs(x - a.x) + Math.Abs(y - a.y) + Math.Abs(z - a.z) < 1e-4, $"{a.x} {a.y} {a.z}");

    [Fact]
    public void PickupAndCameraTurnAboutWorldYEveryFrame()
    {
        var pickup = Make<AmmoSpin>().transform;
        var camera = Make<CamSpin>().transform;
        pickup.rotation = camera.rotation = Quaternion.Euler(30, 0, 0);
        Engine.Add(pickup.gameObject);
        Engine.Add(camera.gameObject);
        Steps(2);
        // The expected Euler(30, 8, 0) puts the y turn after the x tilt, which is a turn about
        // world y; over two frames it means 4 degrees a frame for the pickup and 0.1 for the
        // camera.
        Near(Quaternion.Euler(30, 8, 0), pickup.rotation);
        Near(Quaternion.Euler(30, 0.2f, 0), camera.rotation);
    }

    [Fact]
    public void MenuButtonsLoadEscena1AndQuit()
    {
        var menu = Make<MenuScripts>();
        menu.BotonJugar();
        Assert.Equal("Escena1", SceneManager.loadedScene);
        menu.BotonSalir();
        // quitRequested is static and nothing resets it, so it stays true for the tests that
        // follow.
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SpawnerSpawnsOneSecondAfterAwakeThenEverySeven()
    {
        var spawner = Make<Spawner>();
        spawner.Enemy = new GameObject("Enemy");
        spawner.transform.position = new Vector3(1, 2, 3);
        spawner.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Add(spawner.gameObject);
        // Frames are 0.02 s, so there is none at 0.9 s and one by 1.1 s; later there is still one
        // at 7.9 s and a second by 8.1 s, seven seconds on.
        Steps(45);
        Assert.Empty(Clones("Enemy"));
        Steps(10);
        var enemy = Assert.Single(Clones("Enemy")).transform;
        Near(1, 2, 3, enemy.position);
        Assert.Equal(spawner.transform.rotation, enemy.rotation);
        Steps(340);
        Assert.Single(Clones("Enemy"));
        Steps(10);
        Assert.Equal(2, Clones("Enemy").Length);
    }

    /// <summary>The ship with its Rigidbody and VidCountForm, whose life marks v1 to v10 are returned too.</summary>
    static (VidCountForm lives, GameObject[] marks) Ship()
    {
        var lives = Make<VidCountForm>("Player");
        lives.gameObject.AddComponent<Rigidbody>();
        lives.particleDead = new GameObject("Dead");
        lives.player = lives.gameObject;
        var marks = Enumerable.Range(1, 10).Select(i => new GameObject("v" + i)).ToArray();
        (lives.v1, lives.v2, lives.v3, lives.v4, lives.v5) = (marks[0], marks[1], marks[2], marks[3], marks[4]);
        (lives.v6, lives.v7, lives.v8, lives.v9, lives.v10) = (marks[5], marks[6], marks[7], marks[8], marks[9]);
        return (lives, marks);
    }

    [Fact]
    public void ShipMovesByAxesClampedIntoBoundaryAndRolls()
    {
        var ship = Ship().lives.gameObject;
        var controller = ship.AddComponent<Controller>();
        (controller.speed, controller.tilt) = (10, 4);
        controller.boundary = new Boundary { xMin = -6, xMax = 6, zMin = -4, zMax = 8 };
        // The ship starts far outside the boundary. Axes (1, -1) at speed 10 give velocity (10, 0,
        // -10), and the position is clamped to (6, 0, -4) with y set to 0 before moving 0.2 a
        // frame. The roll is -10 × tilt 4 = -40 degrees about z.
        ship.transform.position = new Vector3(100, 5, -100);
        Engine.Add(ship);
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", -1);
        Engine.Step();
        var rig = ship.GetComponent<Rigidbody>();
        Near(10, 0, -10, rig.velocity);
        Near(6 + 10 * Engine.FrameTime, 0, -4 - 10 * Engine.FrameTime, rig.position);
        Assert.Equal(Quaternion.Euler(0, 0, -40), rig.rotation);
    }

    [Fact]
    public void Fire1ShootsAtLugaarOncePerFirerateEachCostingALife()
    {
        var lives = Ship().lives;
        lives.vidas = 10;
        var controller = lives.gameObject.AddComponent<Controller>();
        (controller.boundary, controller.firerate, controller.shot) = (new Boundary(), 0.25f, new GameObject("Shot"));
        controller.lugaar = new GameObject("Lugaar").transform;
        controller.lugaar.position = new Vector3(0, 0, 2);
        controller.lugaar.rotation = Quaternion.Euler(0, -90, 0);
        Engine.Add(lives.gameObject);
        Input.SetButton("Fire1", true);
        // Fifty frames are one second, so at firerate 0.25 that allows four shots, taking vidas
        // from 10 to 6; the fifty frames after release add none.
        Steps(50);
        Input.SetButton("Fire1", false);
        Steps(50);
        var shots = Clones("Shot");
        Assert.Equal(4, shots.Length);
        Assert.Equal(6, lives.vidas);
        // Shots start at lugaar's position and rotation, not the ship's.
        Near(0, 0, 2, shots[0].transform.position);
        Assert.Equal(controller.lugaar.rotation, shots[0].transform.rotation);
    }

    [Fact]
    public void ShotAndEnemyFlyAlongTheirOwnRightAxis()
    {
        var shot = Make<ProyectilDER>();
        var enemy = Make<EnmMovement>();
        (shot.speed, enemy.speed) = (10, 5);
        foreach (var obj in new[] { shot.gameObject, enemy.gameObject })
        {
            obj.AddComponent<Rigidbody>();
            obj.transform.rotation = Quaternion.Euler(0, 90, 0);
            Engine.Add(obj);
        }
        // Euler(0, 90, 0) turns the right axis to (0, 0, -1), so one second at speeds 10 and 5
        // gives z of -10 and -5.
        Steps(50);
        Near(0, 0, -10, shot.transform.position);
        Near(0, 0, -5, enemy.transform.position);
    }

    [Fact]
    public void WavesSpawnAfterCuentaThenTheNextCountdownIsASecondShorter()
    {
        var waves = Make<GCONTROLER>();
        (waves.hazard, waves.spawnValues, waves.cuenta) = (new GameObject("Hazard"), new Vector3(6, 1, 12), 3);
        Engine.Add(waves.gameObject);
        // With cuenta 3 the wave is absent at 2.9 s and present by 3.1 s; its x is random within
        // ±6, and its y and z come from spawnValues.
        Steps(145);
        Assert.Empty(Clones("Hazard"));
        Steps(10);
        var hazard = Assert.Single(Clones("Hazard")).transform.position;
        Assert.InRange(hazard.x, -6, 6);
        Assert.Equal((1f, 12f), (hazard.y, hazard.z));
        Assert.Equal(2, waves.cuenta);
        // After RespawnEnemigo the countdown uses the lowered cuenta of 2, so there is no new
        // hazard at 1.9 s and a second one by 2.1 s.
        waves.RespawnEnemigo();
        Steps(95);
        Assert.Single(Clones("Hazard"));
        Steps(10);
        Assert.Equal(2, Clones("Hazard").Length);
    }

    [Fact]
    public void EnemyBulletHitSpawnsEffectAndAnyContactDestroysIt()
    {
        foreach (var (tag, effects) in new[] { ("Bullet", 1), ("Player", 0) })
        {
            // The loop runs twice in one test, so the scene is emptied to keep the first round's
            // Boom clone out of the count.
            Engine.objects.Clear();
            var enemigo = Make<Enemigo>("Ennemy");
            (enemigo.PrtSstm, enemigo.Yoxdxd) = (new GameObject("Boom"), enemigo.gameObject);
            enemigo.transform.position = new Vector3(3, 0, 4);
            Engine.Add(enemigo.gameObject);
            Engine.Touch(Tagged(tag), enemigo.gameObject);
            Assert.Equal(effects, Clones("Boom").Length);
            foreach (var boom in Clones("Boom")) Near(3, 0, 4, boom.transform.position);
            Assert.DoesNotContain(enemigo.gameObject, Engine.objects);
        }
    }

    [Fact]
    public void BossLosesVidahOnlyToBulletsAndAnyContactDestroysGR()
    {
        // The first round's boss stays in the scene, but Touch reaches only the new boss.
        foreach (var (tag, vidah) in new[] { ("Bullet", 4f), ("Player", 5f) })
        {
            var boss = Make<BOSS>();
            (boss.vidah, boss.GR) = (5, new GameObject("GR"));
            Engine.Add(boss.gameObject);
            Engine.Add(boss.GR);
            Engine.Touch(Tagged(tag), boss.gameObject);
            Assert.Equal(vidah, boss.vidah);
            Assert.DoesNotContain(boss.GR, Engine.objects);
        }
    }

    [Fact]
    public void GRojosMunicionAndEliminadorDestroyOnAnyContact()
    {
        var rojos = Make<GRojos>();
        rojos.GR = new GameObject("GR");
        var pickup = Make<mUNUCION>("Ally");
        pickup.Yoxdxd = pickup.gameObject;
        var limit = Make<Eliminador>().gameObject;
        var other = Tagged("Other");
        foreach (var obj in new[] { rojos.gameObject, rojos.GR, pickup.gameObject, limit, other }) Engine.Add(obj);
        Engine.Touch(other, rojos.gameObject);
        Engine.Touch(other, pickup.gameObject);
        // The contacts removed rojos.GR and the pickup but not rojos itself, and Remove keeps the
        // rest in their order.
        Assert.Equal(new[] { rojos.gameObject, limit, other }, Engine.objects);
        Engine.Touch(other, limit);
        Assert.DoesNotContain(other, Engine.objects);
    }

    [Fact]
    public void ParalaxOffsetGrowsByVelocidadOver10000BelowOne()
    {
        var paralax = Make<Paralax>();
        paralax.velocidad = 4000;
        var material = paralax.gameObject.AddComponent<Renderer>().material;
        Engine.Add(paralax.gameObject);
        Engine.Step();
        // A velocidad of 4000 adds 0.4 a frame; three frames make 1.2, which comes back as 0.2, so
        // the offset stays below one.
        Assert.Equal(0.4f, material.mainTextureOffset.x, 4);
        Steps(2);
        Assert.Equal(0.2f, material.mainTextureOffset.x, 4);
    }

    [Fact]
    public void LifeDisplayShowsOnlyTheMatchingMarkAndKeepsItForOtherValues()
    {
        var (lives, marks) = Ship();
        Engine.Add(lives.gameObject);
        // 2.5 matches no mark, so v3 from the previous frame stays the only one shown.
        foreach (var (vidas, shown) in new[] { (10f, "v10"), (3f, "v3"), (2.5f, "v3") })
        {
            lives.vidas = vidas;
            Engine.Step();
            Assert.Equal(shown, string.Join(",", marks.Where(m => m.activeSelf).Select(m => m.name)));
        }
    }

    [Fact]
    public void LivesFollowContactsCappedAtTenAndTheLastHitKillsThePlayer()
    {
        var lives = Ship().lives;
        var ship = lives.gameObject;
        ship.transform.position = new Vector3(1, 0, 2);
        Engine.Add(ship);
        lives.vidas = 9;
        // Touch needs neither object in the scene; from 9 lives, two Ally contacts give 10, not
        // 11.
        Engine.Touch(Tagged("Ally"), ship);
        Engine.Touch(Tagged("Ally"), ship);
        Assert.Equal(10, lives.vidas);
        Engine.Touch(Tagged("Ennemy"), ship);
        Engine.Touch(Tagged("Bullet"), ship);
        Assert.Equal(9, lives.vidas);
        lives.vidas = 1;
        // At one life an Ennemy contact leaves vidas at 1, removes the ship and clones Dead at its
        // position.
        Engine.Touch(Tagged("Ennemy"), ship);
        Assert.Equal(1, lives.vidas);
        Assert.DoesNotContain(ship, Engine.objects);
        Near(1, 0, 2, Assert.Single(Clones("Dead")).transform.position);
    }
}
