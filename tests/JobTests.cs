/*
 * Builds the game's scenes, drives them frame by frame through the engine stub and checks what
 * they show: menu timing, level selection, lion controls and bars, fights, eating, drinking,
 * hunger, saved quests and weather, panels, buttons, objective typing and pinch zoom. Most
 * expectations are per-frame rates and delays counted in frames of 1/32 s. GameTest's constructor
 * clears the static state that the game and the stubs keep. The assembly attribute in
 * AdRequestTests runs tests one at a time, so no two running tests share that state.
 */
using System.Linq;
using ChartboostSDK;
using RAIN.Core;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>Resets what the scripts and the stand-ins keep across scenes before each test.</summary>
public abstract class GameTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test; prefs, score, ad
    /// turn counter, ad stubs and timeScale are static and would otherwise carry over.
    /// </summary>
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        GAMEStates.TotalScore = 0;
        ButtonsRaycasting.Counter = 0;
        Advertisement.ready = false;
        Advertisement.shown = Chartboost.interstitialsShown = 0;
        Time.timeScale = 1;
    }

    /// <summary>The level scene after its first frame.</summary>
    protected static Scenes.Level Level(string name = "Level1")
    {
        var level = Scenes.LevelScene(name);
        // One Frame runs Start on each enabled behaviour, then one Update, and moves Time.time to
        // 1/32 s, so a test begins after the level's setup.
        Engine.Frame();
        return level;
    }

    protected static float Bar(GameObject bar) => bar.GetComponent<Image>().fillAmount;
    protected static void SetBar(GameObject bar, float value) { bar.GetComponent<Image>().fillAmount = value; }
    /// <summary>
    /// Reads a public field by name through reflection; for a name with no such field GetField
    /// returns null and the call throws.
    /// </summary>
    protected static T Field<T>(object script, string name) => (T)script.GetType().GetField(name).GetValue(script);
}

public class JobTests : GameTest
{
    [Fact]
    public void MainMenuResetsTimeAndOpensItsScenesAndPages()
    {
        var menu = Scenes.ManuScene();
        // timeScale is zeroed after the scene exists, so the one frame shows the menu setting it
        // back to 1.
        Time.timeScale = 0;
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        menu.script.More();
        Assert.Equal("https://play.google.com/store/apps/developer?id=Bluefern+Studio", Application.openedURL);
        menu.script.rate();
        Assert.Equal("https://play.google.com/store/apps/details?id=com.quatavo.ultimate.clan.attack.wild.lion", Application.openedURL);
        menu.script.play();
        Assert.Equal("SceneSelection", Application.loadedLevelName);
    }

    [Fact]
    public void IntroPlaysAtTwoSecondsAndSwapsCamerasAtThree()
    {
        var menu = Scenes.ManuScene();
        // Time.time first reaches 2 s (64/32) on the 65th frame, so 63 frames stay short of it; 32
        // more reach 96/32 = 3 s for the camera swap.
        Engine.Frames(63);
        Assert.False(menu.intro.IsPlaying("anim"));
        Engine.Frames(2);
        Assert.True(menu.intro.IsPlaying("anim"));
        Assert.True(menu.cam1.activeSelf);
        Engine.Frames(32);
        Assert.False(menu.cam1.activeSelf);
        Assert.True(menu.cam2.activeSelf);
    }

    [Fact]
    public void LevelSelectHidesLocksUpToProgressAndLoadsLevels()
    {
        // With opl 3 the first four locks are hidden and the fifth still shown.
        PlayerPrefs.SetInt("opl", 3);
        var select = Scenes.SceneSelection();
        Engine.Frame();
        Assert.Equal(new[] { false, false, false, false, true }, select.levels.Take(5).Select(g => g.activeSelf));
        select.level7();
        Assert.Equal("Level7", Application.loadedLevelName);
        Assert.True(select.transform.FindChild("loading").gameObject.activeSelf);
        // A pressed key lasts one frame; Input is cleared when the frame ends.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("ManuScene", Application.loadedLevelName);
    }

    [Fact]
    public void LionClipsAndJoystickSpeedFollowTheControls()
    {
        var level = Level();
        var speed = level.health.controler12.GetComponent<ETCJoystick>().axisY;
        // Joystick speeds asserted: 2 walking, 15 running, 5 attacking.
        level.moves.downn();
        Assert.True(level.moves.LionAnim.IsPlaying("walk"));
        Assert.Equal(2, speed.speed);
        level.moves.stop();
        Assert.True(level.moves.LionAnim.IsPlaying("idle"));
        level.moves.UP();
        Assert.True(level.moves.LionAnim.IsPlaying("walk"));
        level.moves.run();
        Assert.True(level.moves.LionAnim.IsPlaying("run"));
        Assert.Equal(15, speed.speed);
        level.moves.attack();
        Assert.True(level.moves.LionAnim.IsPlaying("clawsAttackCombo"));
        Assert.Equal(5, speed.speed);
        Assert.True(level.moves.aa);
        level.moves.downnDD();
        Assert.False(level.moves.aa);
        level.moves.stop();
        // After stop, a K key-up seen in the next frame gives the attack clip and speed 5 again.
        Input.ReleaseKey(KeyCode.K);
        Engine.Frame();
        Assert.True(level.moves.LionAnim.IsPlaying("clawsAttackCombo"));
        Assert.Equal(5, speed.speed);
        Assert.False(level.moves.aa);
    }

    [Fact]
    public void RunningSpendsStaminaAndEmptyBarEndsTheSprint()
    {
        var level = Level();
        var speed = level.health.controler12.GetComponent<ETCJoystick>().axisY;
        // The run bar loses 0.008 and the thrust bar 0.001 a frame, so 10 frames leave 0.92 and
        // 0.99; held over frames the speed reads 30, not the 15 that run() gives at once in the
        // previous test.
        level.lion.SendMessage("run");
        Engine.Frames(10);
        Assert.Equal(0.92f, Bar(level.health.runimg), 4);
        Assert.Equal(0.99f, Bar(level.health.thrustimg), 4);
        Assert.Equal(30, speed.speed);
        // Released, the bar refills 0.008 a frame: 5 frames take 0.92 to 0.96.
        level.health.runOut();
        Engine.Frames(5);
        Assert.Equal(0.96f, Bar(level.health.runimg), 4);
        Assert.Equal(15, speed.speed);
        // From 0.96 the bar empties in 120 frames (0.96 / 0.008), so after 130 it is 0 and the
        // speed is back at 15 although run was pressed.
        level.health.run();
        Engine.Frames(130);
        Assert.Equal(0, Bar(level.health.runimg));
        Assert.Equal(15, speed.speed);
    }

    [Theory]
    [InlineData("cow", 0.0005f, 0.009f, "death")]
    [InlineData("croco", 0.005f, 0.005f, "death")]
    [InlineData("gorrila", 0.0005f, 0.005f, "Death Back")]
    [InlineData("gorri", 0.0005f, 0.009f, "Death Back")]
    public void EnemyHurtsTheLionAndDiesOnceUnderItsClaws(string enemyField, float lionDrain, float enemyDrain, string deathClip)
    {
        var level = Level();
        var enemy = Field<MonoBehaviour>(level, enemyField);
        var enemyBar = Field<GameObject>(enemy, "Healthimg");
        var memory = enemy.GetComponentInChildren<AIRig>().AI.WorkingMemory;
        memory.SetItem("isattack", true);
        Engine.Frame();
        // One attacked frame takes exactly one drain off a full bar.
        Assert.Equal(1 - lionDrain, Bar(level.health.HealthBtn), 5);
        memory.SetItem("isattack", false);
        Engine.Enter(level.lion, enemy.gameObject);
        level.lion.SendMessage("attack");
        Engine.Frame();
        Assert.Equal(1 - enemyDrain, Bar(enemyBar), 5);
        // 230 frames cover the slowest kill: at 0.005 a frame the bar needs 199 more frames after
        // the first hit.
        Engine.Frames(230);
        Assert.Equal(0, Bar(enemyBar));
        // One kill scores 30 from the zero the constructor set.
        Assert.Equal(30, GAMEStates.TotalScore);
        Assert.False(enemy.GetComponentInChildren<AIRig>().enabled);
        Assert.True(level.health.MeatImg.activeSelf);
        Assert.True(Field<Animation>(enemy, "anim").IsPlaying(deathClip));
        var health = Bar(level.health.HealthBtn);
        // With its rig disabled, the dead enemy's attack flag no longer drains the lion.
        memory.SetItem("isattack", true);
        Engine.Frame();
        Assert.Equal(health, Bar(level.health.HealthBtn));
        Engine.Exit(level.lion, enemy.gameObject);
        Assert.False(level.health.MeatImg.activeSelf);
        // After DieEnemy, no active object with the enemy's tag remains.
        enemy.gameObject.SendMessage("DieEnemy");
        Assert.Null(GameObject.FindGameObjectWithTag(enemy.gameObject.tag));
    }

    [Fact]
    public void EatingTheCowFeedsTheLionAndFinishesLevel1()
    {
        var level = Level();
        SetBar(level.health.hungerimg, 0.5f);
        SetBar(level.health.HealthBtn, 0.5f);
        // The cow starts at 0 health, so eating begins without a fight.
        SetBar(level.cow.Healthimg, 0);
        Engine.Enter(level.lion, level.cow.gameObject);
        level.health.MeatPress();
        // The meat bar fills 0.01 a frame, 0.5 at 50; by 102 the cow is eaten, the bar is back at
        // 0, hunger is 0.5 + 0.3 and health 0.5 + 0.2.
        Engine.Frames(50);
        Assert.Equal(0.5f, Bar(level.health.meatless), 4);
        Engine.Frames(52);
        Assert.Equal(0, Bar(level.health.meatless));
        Assert.Equal(0.8f, Bar(level.health.hungerimg), 4);
        Assert.Equal(0.7f, Bar(level.health.HealthBtn), 4);
        Assert.True(level.health.healthanim.isPlaying && level.health.hungeranim.isPlaying);
        Assert.False(level.cow.gameObject.activeSelf);
        Assert.True(level.cow.GetComponent<bl_MiniMapItem>().hidden);
        Assert.Equal(1, PlayerPrefs.GetInt("TasksUnlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("opl"));
        // Touching the living gorrila for a frame counts no L3 kill.
        Engine.Enter(level.lion, level.gorrila.gameObject);
        Engine.Frame();
        Engine.Exit(level.lion, level.gorrila.gameObject);
        Assert.Equal(0, level.health.L3CounterKill);
    }

    [Fact]
    public void DrinkingFillsTheSliderThenTheWaterBar()
    {
        var level = Level();
        SetBar(level.health.waterhealth, 0.1f);
        Engine.Enter(level.lion, level.water);
        Assert.True(level.health.waterimg.activeSelf);
        level.health.waterpress();
        // The slider fills 0.01 a frame; by 102 frames the water bar reads 0.9 from 0.1, the
        // slider is back at 0 and the drink image is hidden.
        Engine.Frames(50);
        Assert.Equal(0.5f, Bar(level.health.waterslide), 4);
        Engine.Frames(52);
        Assert.Equal(0.9f, Bar(level.health.waterhealth), 4);
        Assert.Equal(0, Bar(level.health.waterslide));
        Assert.False(level.health.waterimg.activeSelf);
        // Leaving the water partway through a drink resets the slider to 0.
        level.health.waterpress();
        Engine.Frames(10);
        Engine.Exit(level.lion, level.water);
        Assert.Equal(0, Bar(level.health.waterslide));
    }

    [Fact]
    public void HungerFallsAndWarningsShowAtSixTenths()
    {
        var level = Level();
        // Counting the frame Level() ran, hunger stays full for 499 frames and drops to 0.91 on
        // the 500th, at Time.time 499/32 ≈ 15.6 s.
        Engine.Frames(498);
        Assert.Equal(1, Bar(level.health.hungerimg));
        Engine.Frame();
        Assert.Equal(0.91f, Bar(level.health.hungerimg), 4);
        // Water at 0.61 shows no warning while health at 0.6 does; hunger at 0.91 shows none.
        SetBar(level.health.waterhealth, 0.61f);
        SetBar(level.health.HealthBtn, 0.6f);
        Engine.Frame();
        Assert.False(level.health.watwerhel.activeSelf);
        Assert.True(level.health.healthhel.activeSelf);
        Assert.False(level.health.hungerhel.activeSelf);
    }

    [Fact]
    public void SavedQuestPlacesTheLionOnceAndShowsItsTask()
    {
        // For each saved quest q a fresh scene places the lion at PosL(q+1), shows tasks(q+1) and
        // its obj, and hides tasks q; moving the lion and running a frame checks that the
        // placement is not repeated.
        for (int quest = 0; quest <= 9; quest++)
        {
            PlayerPrefs.SetInt("TasksUnlock", quest);
            var player = Level().health;
            Assert.Equal(Field<GameObject>(player, "PosL" + (quest + 1)).transform.position, player.transform.position);
            Assert.True(Field<GameObject>(player, "tasks" + (quest + 1)).activeSelf);
            Assert.True(Field<GameObject>(player, "tasks" + (quest + 1) + "obj").activeSelf);
            if (quest > 0)
                Assert.False(Field<GameObject>(player, "tasks" + quest).activeSelf);
            player.transform.position = new Vector3(1, 2, 3);
            Engine.Frame();
            Assert.Equal(new Vector3(1, 2, 3), player.transform.position);
        }
        // The A key resets the saved quest to 0.
        Input.PressKey(KeyCode.A);
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("TasksUnlock"));
    }

    [Fact]
    public void ScoreAndEndPanelsAppearAfterTheirDelay()
    {
        var level = Level("Level4");
        // In Level4, isfinish saves opl 4 at once; the score text reads 30 by 28 frames and the
        // complete panel comes on the 29th frame, not before.
        level.states.ScoreInc();
        level.states.isfinish();
        Assert.Equal(4, PlayerPrefs.GetInt("opl"));
        Engine.Frames(28);
        Assert.Equal("30", level.states.TotalScoretxt.text);
        Assert.False(level.states.complete.activeSelf);
        Engine.Frame();
        Assert.True(level.states.complete.activeSelf);
        // Both panels are checked two frames after ispause(true); ispause(false) hides both at
        // once.
        level.states.ispause(true);
        Engine.Frames(2);
        Assert.True(level.states.pause.activeSelf && level.states.bgimage.activeSelf);
        level.states.ispause(false);
        Assert.False(level.states.pause.activeSelf || level.states.bgimage.activeSelf);
        // isobjpanelfals hides the objective panel at once; its background shows by 31 frames and
        // is gone by 33.
        level.states.isobjpanelfals();
        Assert.False(level.states.objpanel.activeSelf);
        Engine.Frames(31);
        Assert.True(level.states.bgobjimg.activeSelf);
        Engine.Frames(2);
        Assert.False(level.states.bgobjimg.activeSelf);
    }

    [Fact]
    public void ButtonsPauseReloadAndOpenTheObjective()
    {
        var level = Level();
        level.buttons.Pause();
        Assert.True(level.states.pause.activeSelf);
        level.buttons.Resume();
        Assert.False(level.states.pause.activeSelf);
        // Restart sets the loading flag and requests Level1; the scene is not rebuilt here.
        level.buttons.Restart();
        Assert.True(Application.isLoadingLevel);
        Assert.Equal("Level1", Application.loadedLevelName);
        level.buttons.Menuscene();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        level.buttons.Next();
        Assert.True(level.states.objpanel.activeSelf);
        level.buttons.Nextobj();
        Assert.False(level.states.objpanel.activeSelf);
    }

    [Fact]
    public void ObjectiveIsRetypedWithTheClipRestartedOnlyWhenDone()
    {
        var level = Level();
        var text = level.typer.GetComponent<Text>();
        // One letter shows after the first frame and the whole line by 51 frames, with the clip
        // started six times; the stub AudioSource reports playing until the clip's length has
        // passed.
        Assert.Equal("H", text.text);
        Engine.Frames(50);
        Assert.Equal("Hunt the cow and eat it", text.text);
        Assert.Equal(6, level.typer.GetComponent<AudioSource>().timesPlayed);
    }

    [Fact]
    public void PinchingApartZoomsInWithinBounds()
    {
        var level = Level();
        // A spread of s px lowers the field of view by s / 2: 20 px takes 60 to 50, and 400 px
        // would go below zero, so it stops at 0.1.
        Pinch(20);
        Assert.Equal(50, level.cam.fieldOfView);
        Pinch(400);
        Assert.Equal(0.1f, level.cam.fieldOfView);
        // An orthographic camera changes orthographicSize instead: 2 px takes 5 to 4, and 400 px
        // stops at 0.1.
        level.cam.orthographic = true;
        Pinch(2);
        Assert.Equal(4, level.cam.orthographicSize);
        Pinch(400);
        Assert.Equal(0.1f, level.cam.orthographicSize);
    }

    static void Pinch(float spread)
    {
        // The previous positions are s/2 and 1000 - s/2 (position minus delta), so the gap grows
        // from 1000 - s to 1000.
        Input.AddTouch(new Vector2(0, 0), new Vector2(-spread / 2, 0));
        Input.AddTouch(new Vector2(1000, 0), new Vector2(spread / 2, 0));
        Engine.Frame();
    }

    [Fact]
    public void SavedWeatherSetsSoundSunAndRain()
    {
        // Env 1 turns on sound1 and leaves the sun animation off.
        PlayerPrefs.SetInt("Env", 1);
        var sunny = Level().health;
        Assert.True(sunny.sound1.activeSelf);
        Assert.False(sunny.direc.GetComponent<Animation>().enabled);
        PlayerPrefs.SetInt("Env", 2);
        var rainy = Scenes.LevelScene("Level1").health;
        // Disabled before the first frame, the sun animation is turned back on in that frame for
        // Env 2, along with rain and sound2.
        rainy.direc.GetComponent<Animation>().enabled = false;
        Engine.Frame();
        Assert.True(rainy.sound2.activeSelf && rainy.rain.activeSelf);
        Assert.True(rainy.direc.GetComponent<Animation>().enabled);
    }
}
