// The start: plays the engine's part for the game's scenes (loading them, running frames at 32 a
// second, touching triggers, tapping buttons) and prints what the game shows after each step.
using System;
using System.Linq;
using ChartboostSDK;
using RAIN.Core;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

// Runs one scripted session in order: the menu, level selection, then Level1 from its first
// objective through running, hunting and eating the cow, drinking and dying to the croco, a
// restart that resumes at the saved quest, the map quest, then selection again, ending with an ad
// request built through the native bridge stub. PlayerPrefs and the static ad counters carry
// across every scene. Prefs are wiped first so the run starts with no saved progress. After the
// restart, level and player are reassigned, so every later read, Speed() included, sees the new
// scene.
PlayerPrefs.DeleteAll();

var menu = Scenes.ManuScene();
// 112 frames of 1/32 s is 3.5 s, past the 2 s at which JobTests see the intro clip start and the 3
// s at which they see the cameras swap.
Engine.Frames(112);
Say($"ManuScene, 3.5 s: timeScale {Time.timeScale}, clip anim playing {menu.intro.IsPlaying("anim")}, cam1 {On(menu.cam1)}, cam2 {On(menu.cam2)}");
menu.script.More();
Say("More: opens " + Application.openedURL);
menu.script.rate();
Say("rate: opens " + Application.openedURL);
menu.script.play();
Say("play: loads " + Application.loadedLevelName);

// LoadLevel only records a name, so the host builds each requested scene itself through Scenes.
var select = Scenes.SceneSelection();
Engine.Frame();
// Prefs were wiped, so this is the lock count with no progress; it is read again after Level1 has
// saved opl.
Say($"SceneSelection: {select.levels.Count(g => !g.activeSelf)} lock(s) hidden");
select.level1();
Say($"level1: loads {Application.loadedLevelName}, loading shown {On(select.transform.FindChild("loading").gameObject)}");

// Env must be saved before the level's first frame, when its scripts start; JobTests' weather test
// shows that frame re-enabling the sun animation for Env 2.
PlayerPrefs.SetInt("Env", 2);
// Builds the scene under the name level1() left in loadedLevelName.
var level = Scenes.LevelScene(Application.loadedLevelName);
var player = level.health;
var lionAnim = player.LionAnim;
Engine.Frames(10);
Say($"Level1, Env 2: rain {On(player.rain)}, rain sound {On(player.sound2)}, sun animation {player.direc.GetComponent<Animation>().enabled}; lion at PosL1 {player.transform.position == player.PosL1.transform.position}, task 1 {On(player.tasks1)}, objective panel {On(level.states.objpanel)}");
// Ten frames falls between the single frame after which JobTests see "H" and the 51 after which
// the line is complete, with the clip played six times.
Say($"  objective after 10 frames: \"{level.typer.GetComponent<Text>().text}\", typing clip played {level.typer.GetComponent<AudioSource>().timesPlayed} time(s)");
level.buttons.Nextobj();
Say($"Nextobj: objective panel {On(level.states.objpanel)}, its background {On(level.states.bgobjimg)}");
// 33 frames is just over 1 s (33/32); in JobTests the objective background shows by 31 frames
// after isobjpanelfals and is gone by 33.
Engine.Frames(33);
Say($"  1 s later: background {On(level.states.bgobjimg)}; objective \"{level.typer.GetComponent<Text>().text}\", clip played {level.typer.GetComponent<AudioSource>().timesPlayed} times");

// SendMessage calls the named method, private ones included, on every script of the lion that has
// it.
level.lion.SendMessage("downn");
Say($"walk: walk clip {lionAnim.IsPlaying("walk")}, joystick speed {Speed()}");
// JobTests show run() setting the joystick to 15 at once and 30 once held over frames, with the
// run bar losing 0.008 and the thrust bar 0.001 a frame; at those rates 30 frames leave 0.76 and
// 0.97.
level.lion.SendMessage("run");
Say($"run: run clip {lionAnim.IsPlaying("run")}, joystick speed {Speed()}");
Engine.Frames(30);
Say($"  held 30 frames: run bar {Bar(player.runimg)}, thrust bar {Bar(player.thrustimg)}, joystick speed {Speed()}");
// Released, the run bar refills 0.008 a frame in JobTests, so 10 frames would take 0.76 to 0.84.
level.lion.SendMessage("runOut");
Engine.Frames(10);
Say($"  released 10 frames: run bar {Bar(player.runimg)}, joystick speed {Speed()}");
level.lion.SendMessage("stop");
Say($"stop: idle clip {lionAnim.IsPlaying("idle")}");
// Input keeps a key-up only until the end of the next frame, so that Frame call is the one in
// which the game can see it.
Input.ReleaseKey(KeyCode.K);
Engine.Frame();
Say($"K key: attack clip {lionAnim.IsPlaying("clawsAttackCombo")}");

level.buttons.Pause();
// JobTests check the pause panel at once but its background only after two frames.
Engine.Frames(2);
Say($"Pause: pause panel {On(level.states.pause)}, background {On(level.states.bgimage)}");
level.buttons.Resume();
Say($"Resume: pause panel {On(level.states.pause)}, background {On(level.states.bgimage)}");

// The previous positions are position minus delta, 110 and 310, so the gap grows from 200 to 220
// px; JobTests show a 20 px spread taking the default field of view of 60 to 50.
Input.AddTouch(new Vector2(100, 300), new Vector2(-10, 0));
Input.AddTouch(new Vector2(320, 300), new Vector2(10, 0));
Engine.Frame();
Say($"pinch, fingers 20 px further apart: field of view {level.cam.fieldOfView}");

// This brings the level to 587 frames since it was built, past the 500th frame on which JobTests
// first see hunger fall.
Engine.Frames(500);
Say($"roaming 500 frames: hunger {Bar(player.hungerimg)}");
var crocoAI = level.croco.GetComponentInChildren<AIRig>().AI.WorkingMemory;
// At the 0.005 a frame JobTests measure for the croco, these 60 frames take 0.3 off the lion's
// health.
crocoAI.SetItem("isattack", true);
Engine.Frames(60);
crocoAI.SetItem("isattack", false);
Say($"the croco's AI attacks for 60 frames: lion health {Bar(player.HealthBtn)}");
// Enter, one frame of OnTriggerStay, then Exit; JobTests show this leaving L3CounterKill at 0
// while the gorrila lives.
Engine.Enter(level.lion, level.gorrila.gameObject);
Engine.Frame();
Engine.Exit(level.lion, level.gorrila.gameObject);
Say($"past the living gorrila (EnemyL3): L3 kills {player.L3CounterKill}");

// The contact stays open, so each following Frame delivers OnTriggerStay to both lion and cow.
Engine.Enter(level.lion, level.cow.gameObject);
level.lion.SendMessage("attack");
Say($"attack beside the cow: attack clip {lionAnim.IsPlaying("clawsAttackCombo")}, joystick speed {Speed()}, aa {level.moves.aa}");
// JobTests see the cow lose 0.009 on the first attacked frame; at that rate 112 frames empty the
// bar (112 × 0.009 = 1.008), so after 113 the cow is dead, worth 30 score.
Engine.Frames(113);
Say($"  113 frames: joystick speed {Speed()}, cow health {Bar(level.cow.Healthimg)}, score {level.states.TotalScoretxt.text}, meat image {On(player.MeatImg)}, death clip {level.cow.anim.IsPlaying("death")}, cow AI {level.cow.GetComponentInChildren<AIRig>().enabled}");
level.lion.SendMessage("downnDD");
Say($"attack released: aa {level.moves.aa}");

// In JobTests the meat bar fills 0.01 a frame, reads 0.5 at 50 frames, and by 102 the cow is
// eaten, hunger gains 0.3 and health 0.2; MeatUp comes only after those 102.
level.lion.SendMessage("MeatPress");
Engine.Frames(50);
Say($"meat button held 50 frames: meat bar {Bar(player.meatless)}");
Engine.Frames(52);
level.lion.SendMessage("MeatUp");
Say($"  eaten: meat bar {Bar(player.meatless)}, hunger {Bar(player.hungerimg)}, health {Bar(player.HealthBtn)}, cow {On(level.cow.gameObject)}, minimap icon hidden {level.cow.GetComponent<bl_MiniMapItem>().hidden}, TasksUnlock {PlayerPrefs.GetInt("TasksUnlock")}");
Engine.Frames(30);
// JobTests see the complete panel on the 29th frame after isfinish, within these 30.
Say($"  30 frames on: complete panel {On(level.states.complete)}, saved opl {PlayerPrefs.GetInt("opl")}, lion at PosL2 {player.transform.position == player.PosL2.transform.position}, task 2 {On(player.tasks2)}");
// JobTests show leaving the dead cow hiding the meat image, so the Exit comes before DieEnemy.
Engine.Exit(level.lion, level.cow.gameObject);
level.cow.DieEnemy();
Say($"leaving the cow: meat image {On(player.MeatImg)}; DieEnemy: cow destroyed {GameObject.FindGameObjectWithTag("EnemyL1") == null}");

// Without this the stub's Advertisement.IsReady returns false.
Advertisement.ready = true;
level.buttons.Next();
Say($"Next, a video ad ready: objective panel {On(level.states.objpanel)}, ad turn {ButtonsRaycasting.Counter}, video ads shown {Advertisement.shown}");
// Closes the objective panel that Next opened, as JobTests show.
level.buttons.Nextobj();

player.waterhealth.GetComponent<Image>().fillAmount = 0.1f;
Engine.Enter(level.lion, level.water);
Say($"water bar set to 0.1 by the host (nothing in the game drains it); entering the water: water image {On(player.waterimg)}");
// In JobTests the slider fills 0.01 a frame, and by 102 frames the water bar reads 0.9 from 0.1,
// with the slider back at 0.
level.lion.SendMessage("waterpress");
Engine.Frames(50);
Say($"  drink button held 50 frames: slider {Bar(player.waterslide)}");
Engine.Frames(52);
level.lion.SendMessage("waterup");
Say($"  full: water {Bar(player.waterhealth)}, slider {Bar(player.waterslide)}, water image {On(player.waterimg)}");
Engine.Exit(level.lion, level.water);

// At 0.005 a frame, 70 frames take 0.35 off; JobTests show the health warning at 0.6.
crocoAI.SetItem("isattack", true);
Engine.Frames(70);
Say($"the croco attacks again, 70 frames: health {Bar(player.HealthBtn)}, health warning {On(player.healthhel)}, hunger {Bar(player.hungerimg)}");
// Another 3.5 s (112/32).
Engine.Frames(112);
Say($"  112 frames on: health {Bar(player.HealthBtn)}, its reason {On(player.healthReason)}, failed panel {On(level.states.failed)}");
Engine.Frames(30);
Say($"  30 frames on: failed panel {On(level.states.failed)}");

// Restart only records the level name; the following LevelScene call builds the scene again.
level.buttons.Restart();
Say($"Restart: loads {Application.loadedLevelName}, ad turn {ButtonsRaycasting.Counter}, Chartboost interstitials {Chartboost.interstitialsShown}");
// Reassigning player also redirects Speed(), which reads that variable.
level = Scenes.LevelScene(Application.loadedLevelName);
player = level.health;
Engine.Frame();
// Eating the cow saved TasksUnlock 1; JobTests show saved quest n placing the lion at PosL(n+1),
// showing task n+1 and hiding task n.
Say($"Level1 again, TasksUnlock 1: lion at PosL2 {player.transform.position == player.PosL2.transform.position}, task 1 {On(player.tasks1)}, task 2 {On(player.tasks2)}");
Engine.Enter(level.lion, level.map);
Say($"into the Map: map {On(player.MAp)}, map image {On(player.mapimg)}, Map trigger {On(level.map)}");
// 65 frames is just over 2 s (65/32).
Engine.Frames(65);
Say($"  2 s later: TasksUnlock {PlayerPrefs.GetInt("TasksUnlock")}");
Engine.Frames(30);
Say($"  30 frames on: complete panel {On(level.states.complete)}, lion at PosL3 {player.transform.position == player.PosL3.transform.position}");
level.buttons.Menuscene();
Say($"Menuscene: loads {Application.loadedLevelName}, ad turn {ButtonsRaycasting.Counter}");

// opl is now 1, saved when the cow was eaten, so the lock count can differ from the first visit.
select = Scenes.SceneSelection();
Engine.Frame();
Say($"SceneSelection again: {select.levels.Count(g => !g.activeSelf)} lock(s) hidden");
// JobTests show Escape in this scene loading ManuScene.
Input.PressKey(KeyCode.Escape);
Engine.Frame();
Say("Escape: loads " + Application.loadedLevelName);

// BuildAdRequest returns the stub's handle, and Calls reads back, in order, what was recorded on
// it.
var request = new GoogleMobileAds.Api.AdRequest { Keywords = { "lion" }, TestDevices = { "device-1" }, Gender = GoogleMobileAds.Api.Gender.Male };
Say("native ad request: " + string.Join("; ", GoogleMobileAds.iOS.Externs.Calls(GoogleMobileAds.iOS.Utils.BuildAdRequest(request))));

static void Say(string line) => Console.WriteLine(line);
// activeSelf ignores parents, so an object under a hidden parent still reads on.
static string On(GameObject g) => g.activeSelf ? "on" : "off";
// At most three decimals: 0.76 prints as 0.76 and 0.9996 as 1.
static string Bar(GameObject g) => g.GetComponent<Image>().fillAmount.ToString("0.###");
// Not static because it reads the player variable, which later code reassigns.
float Speed() => player.controler12.GetComponent<ETCJoystick>().axisY.speed;
