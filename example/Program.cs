// The start: plays the engine's part for the game's scenes (loading them, running frames at 32 a
// second, touching triggers, tapping buttons) and prints what the game shows after each step.
using System;
using System.Linq;
using ChartboostSDK;
using RAIN.Core;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

PlayerPrefs.DeleteAll();

var menu = Scenes.ManuScene();
Engine.Frames(112);
Say($"ManuScene, 3.5 s: timeScale {Time.timeScale}, clip anim playing {menu.intro.IsPlaying("anim")}, cam1 {On(menu.cam1)}, cam2 {On(menu.cam2)}");
menu.script.More();
Say("More: opens " + Application.openedURL);
menu.script.rate();
Say("rate: opens " + Application.openedURL);
menu.script.play();
Say("play: loads " + Application.loadedLevelName);

var select = Scenes.SceneSelection();
Engine.Frame();
Say($"SceneSelection: {select.levels.Count(g => !g.activeSelf)} lock(s) hidden");
select.level1();
Say($"level1: loads {Application.loadedLevelName}, loading shown {On(select.transform.FindChild("loading").gameObject)}");

PlayerPrefs.SetInt("Env", 2);
var l = Scenes.LevelScene(Application.loadedLevelName);
var h = l.health;
var lionAnim = h.LionAnim;
Engine.Frames(10);
Say($"Level1, Env 2: rain {On(h.rain)}, rain sound {On(h.sound2)}, sun animation {h.direc.GetComponent<Animation>().enabled}; lion at PosL1 {h.transform.position == h.PosL1.transform.position}, task 1 {On(h.tasks1)}, objective panel {On(l.states.objpanel)}");
Say($"  objective after 10 frames: \"{l.typer.GetComponent<Text>().text}\", typing clip played {l.typer.GetComponent<AudioSource>().timesPlayed} time(s)");
l.buttons.Nextobj();
Say($"Nextobj: objective panel {On(l.states.objpanel)}, its background {On(l.states.bgobjimg)}");
Engine.Frames(33);
Say($"  1 s later: background {On(l.states.bgobjimg)}; objective \"{l.typer.GetComponent<Text>().text}\", clip played {l.typer.GetComponent<AudioSource>().timesPlayed} times");

l.lion.SendMessage("downn");
Say($"walk: walk clip {lionAnim.IsPlaying("walk")}, joystick speed {Speed()}");
l.lion.SendMessage("run");
Say($"run: run clip {lionAnim.IsPlaying("run")}, joystick speed {Speed()}");
Engine.Frames(30);
Say($"  held 30 frames: run bar {Bar(h.runimg)}, thrust bar {Bar(h.thrustimg)}, joystick speed {Speed()}");
l.lion.SendMessage("runOut");
Engine.Frames(10);
Say($"  released 10 frames: run bar {Bar(h.runimg)}, joystick speed {Speed()}");
l.lion.SendMessage("stop");
Say($"stop: idle clip {lionAnim.IsPlaying("idle")}");
Input.ReleaseKey(KeyCode.K);
Engine.Frame();
Say($"K key: attack clip {lionAnim.IsPlaying("clawsAttackCombo")}");

l.buttons.Pause();
Engine.Frames(2);
Say($"Pause: pause panel {On(l.states.pause)}, background {On(l.states.bgimage)}");
l.buttons.Resume();
Say($"Resume: pause panel {On(l.states.pause)}, background {On(l.states.bgimage)}");

Input.AddTouch(new Vector2(100, 300), new Vector2(-10, 0));
Input.AddTouch(new Vector2(320, 300), new Vector2(10, 0));
Engine.Frame();
Say($"pinch, fingers 20 px further apart: field of view {l.cam.fieldOfView}");

Engine.Frames(500);
Say($"roaming 500 frames: hunger {Bar(h.hungerimg)}");
var crocoAI = l.croco.GetComponentInChildren<AIRig>().AI.WorkingMemory;
crocoAI.SetItem("isattack", true);
Engine.Frames(60);
crocoAI.SetItem("isattack", false);
Say($"the croco's AI attacks for 60 frames: lion health {Bar(h.HealthBtn)}");
Engine.Enter(l.lion, l.gorrila.gameObject);
Engine.Frame();
Engine.Exit(l.lion, l.gorrila.gameObject);
Say($"past the living gorrila (EnemyL3): L3 kills {h.L3CounterKill}");

Engine.Enter(l.lion, l.cow.gameObject);
l.lion.SendMessage("attack");
Say($"attack beside the cow: attack clip {lionAnim.IsPlaying("clawsAttackCombo")}, joystick speed {Speed()}, aa {l.moves.aa}");
Engine.Frames(113);
Say($"  113 frames: joystick speed {Speed()}, cow health {Bar(l.cow.Healthimg)}, score {l.states.TotalScoretxt.text}, meat image {On(h.MeatImg)}, death clip {l.cow.anim.IsPlaying("death")}, cow AI {l.cow.GetComponentInChildren<AIRig>().enabled}");
l.lion.SendMessage("downnDD");
Say($"attack released: aa {l.moves.aa}");

l.lion.SendMessage("MeatPress");
Engine.Frames(50);
Say($"meat button held 50 frames: meat bar {Bar(h.meatless)}");
Engine.Frames(52);
l.lion.SendMessage("MeatUp");
Say($"  eaten: meat bar {Bar(h.meatless)}, hunger {Bar(h.hungerimg)}, health {Bar(h.HealthBtn)}, cow {On(l.cow.gameObject)}, minimap icon hidden {l.cow.GetComponent<bl_MiniMapItem>().hidden}, TasksUnlock {PlayerPrefs.GetInt("TasksUnlock")}");
Engine.Frames(30);
Say($"  30 frames on: complete panel {On(l.states.complete)}, saved opl {PlayerPrefs.GetInt("opl")}, lion at PosL2 {h.transform.position == h.PosL2.transform.position}, task 2 {On(h.tasks2)}");
Engine.Exit(l.lion, l.cow.gameObject);
l.cow.DieEnemy();
Say($"leaving the cow: meat image {On(h.MeatImg)}; DieEnemy: cow destroyed {GameObject.FindGameObjectWithTag("EnemyL1") == null}");

Advertisement.ready = true;
l.buttons.Next();
Say($"Next, a video ad ready: objective panel {On(l.states.objpanel)}, ad turn {ButtonsRaycasting.Counter}, video ads shown {Advertisement.shown}");
l.buttons.Nextobj();

h.waterhealth.GetComponent<Image>().fillAmount = 0.1f;
Engine.Enter(l.lion, l.water);
Say($"water bar set to 0.1 by the host (nothing in the game drains it); entering the water: water image {On(h.waterimg)}");
l.lion.SendMessage("waterpress");
Engine.Frames(50);
Say($"  drink button held 50 frames: slider {Bar(h.waterslide)}");
Engine.Frames(52);
l.lion.SendMessage("waterup");
Say($"  full: water {Bar(h.waterhealth)}, slider {Bar(h.waterslide)}, water image {On(h.waterimg)}");
Engine.Exit(l.lion, l.water);

crocoAI.SetItem("isattack", true);
Engine.Frames(70);
Say($"the croco attacks again, 70 frames: health {Bar(h.HealthBtn)}, health warning {On(h.healthhel)}, hunger {Bar(h.hungerimg)}");
Engine.Frames(112);
Say($"  112 frames on: health {Bar(h.HealthBtn)}, its reason {On(h.healthReason)}, failed panel {On(l.states.failed)}");
Engine.Frames(30);
Say($"  30 frames on: failed panel {On(l.states.failed)}");

l.buttons.Restart();
Say($"Restart: loads {Application.loadedLevelName}, ad turn {ButtonsRaycasting.Counter}, Chartboost interstitials {Chartboost.interstitialsShown}");
l = Scenes.LevelScene(Application.loadedLevelName);
h = l.health;
Engine.Frame();
Say($"Level1 again, TasksUnlock 1: lion at PosL2 {h.transform.position == h.PosL2.transform.position}, task 1 {On(h.tasks1)}, task 2 {On(h.tasks2)}");
Engine.Enter(l.lion, l.map);
Say($"into the Map: map {On(h.MAp)}, map image {On(h.mapimg)}, Map trigger {On(l.map)}");
Engine.Frames(65);
Say($"  2 s later: TasksUnlock {PlayerPrefs.GetInt("TasksUnlock")}");
Engine.Frames(30);
Say($"  30 frames on: complete panel {On(l.states.complete)}, lion at PosL3 {h.transform.position == h.PosL3.transform.position}");
l.buttons.Menuscene();
Say($"Menuscene: loads {Application.loadedLevelName}, ad turn {ButtonsRaycasting.Counter}");

select = Scenes.SceneSelection();
Engine.Frame();
Say($"SceneSelection again: {select.levels.Count(g => !g.activeSelf)} lock(s) hidden");
Input.PressKey(KeyCode.Escape);
Engine.Frame();
Say("Escape: loads " + Application.loadedLevelName);

var request = new GoogleMobileAds.Api.AdRequest { Keywords = { "lion" }, TestDevices = { "device-1" }, Gender = GoogleMobileAds.Api.Gender.Male };
Say("native ad request: " + string.Join("; ", GoogleMobileAds.iOS.Externs.Calls(GoogleMobileAds.iOS.Utils.BuildAdRequest(request))));

static void Say(string line) => Console.WriteLine(line);
static string On(GameObject g) => g.activeSelf ? "on" : "off";
static string Bar(GameObject g) => g.GetComponent<Image>().fillAmount.ToString("0.###");
float Speed() => h.controler12.GetComponent<ETCJoystick>().axisY.speed;
