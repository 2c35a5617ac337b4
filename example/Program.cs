// The example: does the engine's part for one small scene through the stand-in in stubs/, then
// plays it and prints what the player would see and hear as it changes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

Host.Reset();

// Sets the world position before the parent, and the parent setter keeps that world position, so
// x, y and z are always world coordinates.
GameObject Thing(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
{
    GameObject thing = new GameObject(name);
    thing.transform.position = new Vector3(x, y, z);
    thing.transform.parent = parent;
    return thing;
}
ParticleEmitter Emitter(string name) => Thing(name).AddComponent<ParticleEmitter>();
// The trigger box makes Host.Touch and Host.Part send OnTriggerEnter and OnTriggerExit rather than
// OnCollisionEnter.
GameObject Area(string name, float x)
{
    GameObject area = Thing(name, x);
    area.AddComponent<Collider>().isTrigger = true;
    return area;
}

// The player, its health, and on its camera the weapons with the objects they look up.
GameObject player = Thing("Player");
player.tag = "Player";
player.AddComponent<Collider>().size = new Vector3(1, 2, 1);
PlayerHealth health = player.AddComponent<PlayerHealth>();
health.PlayerRagdoll = Thing("PlayerRagdoll");
health.RagdollEyeCamera = Thing("RagdollEyeCamera");
health.FpsRagdollPosition = Thing("FpsRagdollPosition");
health.FpsController = player;
health.MinimapCam = Thing("MinimapCam");
health.MinimapCam.active = false;

// The camera is a child of the player, so it is live only while the player is; at (0, 0.5, 0) with
// no rotation it faces +z.
GameObject eye = Thing("Main Camera", 0, 0.5f, 0, player.transform);
eye.AddComponent<AudioSource>();
WeaponController weapons = eye.AddComponent<WeaponController>();
weapons.ShootAudio = new AudioClip { name = "rifle shot" };
weapons.ReloadAudio = new AudioClip { name = "reload" };
weapons.HitParticles = Emitter("HitParticles");
weapons.muzzleFlash = Emitter("muzzleFlash");
weapons.BloodEffect = Emitter("BloodEffect");
weapons.DustEffect = Emitter("DustEffect");
weapons.FireEffect = Emitter("FireEffect");
weapons.WaterEffect = Emitter("WaterEffect");
weapons.light1 = Thing("light1");
weapons.light2 = Thing("light2");
weapons.light3 = Thing("light3");
weapons.MeleeAttacker = Thing("MeleeAttacker");
weapons.AxeAttacker = Thing("AxeAttacker");
weapons.C4Detonator = Thing("C4Detonator");
weapons.RPGundaObject = Thing("RPGundaObject");
weapons.ak = Thing("ak");
weapons.RPG = Thing("RPGgun");
weapons.Axe = Thing("AxeGun");
foreach (GameObject gun in new[] { weapons.ak, weapons.RPG, weapons.Axe }) gun.AddComponent<Animation>();
// These points get only a name and a position at the origin.
foreach (string point in new[] { "grenadeSpawnPoint", "C-4SpawnPoint", "RPGSpawnPoint" }) Thing(point);

// An enemy ten metres ahead, and its dead body, hidden until it falls.
GameObject enemy = Thing("Enemy", 0, 0.5f, 10);
// The enemy sits at the camera's height and ten metres down +z, so a ray straight ahead from the
// camera reaches the near face of its box at z = 9.5.
enemy.tag = "Enemy";
enemy.AddComponent<Collider>().size = new Vector3(1, 2, 1);
// Kinematic, so Host.Frame never moves it by its velocity, whatever forces it is given.
enemy.AddComponent<Rigidbody>().isKinematic = true;
AIEnemyDamage enemyHealth = enemy.AddComponent<AIEnemyDamage>();
enemyHealth.MaxHealth = 30;
enemyHealth.dead = enemy.transform;
enemyHealth.deadNewPos = Thing("EnemyDeadBody").transform;
enemyHealth.backBox = Thing("backBox");

// A hint area, and the exit that ends the mission.
GameObject hintArea = Area("HintArea", 10);
CornerHint hint = hintArea.AddComponent<CornerHint>();
hint.ThingToSay = "Press 'C' to crouch";
GameObject exit = Area("Exit", 20);
exit.AddComponent<MissionEndTriggers>().LoadLevelNumber = 4;

float clock = 0;
List<string> shown = new List<string>();
bool bodyShown = false;
// Plays 0.1 s frames until the clock reaches the end; the 1e-4 slack keeps rounding in the float
// sum from adding a frame, so Play(0.1f) from a clock of 0 plays exactly one.
void Play(float seconds)
{
    for (float end = clock + seconds; clock < end - 1e-4f; clock += 0.1f)
    {
        Host.Frame(0.1f);
        // Only the repaint pass's non-empty texts count, and the printed time is clock + 0.1
        // because the clock advances after each frame's body.
        List<string> now = Host.Drawn.Where(d => !string.IsNullOrEmpty(d.text)).Select(d => $"\"{d.text.Trim()}\" at ({d.rect.x:0}, {d.rect.y:0})").ToList();
        foreach (string line in shown.Except(now)) Console.WriteLine($"{clock + 0.1f:0.0}s  gone:  {line}");
        foreach (string line in now.Except(shown)) Console.WriteLine($"{clock + 0.1f:0.0}s  shown: {line}");
        shown = now;
        if (!bodyShown && enemyHealth.deadNewPos.active)
        {
            bodyShown = true;
            Console.WriteLine($"{clock + 0.1f:0.0}s  the enemy falls: its dead body is shown at {enemyHealth.deadNewPos.position}");
        }
    }
}

// This first frame calls Main and then Start on every behaviour, before any input is held.
Play(0.1f);
Console.WriteLine("Holding the left mouse button, aimed at the enemy:");
Input.HoldButton(0);
// Stops after at most 100 frames (10 s), or as soon as the enemy object is destroyed and so tests
// false.
for (int i = 0; i < 100 && enemy; i++) Play(0.1f);
Input.LetGoButton(0);
Play(0.5f);
Console.WriteLine("Walking into the hint area:");
Host.Touch(player, hintArea);
Play(1);
Host.Part(player, hintArea);
Play(0.2f);
Console.WriteLine("Walking into the exit:");
Host.Touch(player, exit);
// Gives the exit at most 10 s to load level 4.
for (int i = 0; i < 100 && !Host.Loaded.Contains(4); i++) Play(0.1f);
