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
        Engine.Frame();
        return level;
    }

    protected static float Bar(GameObject bar) => bar.GetComponent<Image>().fillAmount;
    protected static void SetBar(GameObject bar, float value) { bar.GetComponent<Image>().fillAmount = value; }
    protected static T Field<T>(object script, string name) => (T)script.GetType().GetField(name).GetValue(script);
}

public class JobTests : GameTest
{
    [Fact]
    public void MainMenuResetsTimeAndOpensItsScenesAndPages()
    {
        var menu = Scenes.ManuScene();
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
        PlayerPrefs.SetInt("opl", 3);
        var select = Scenes.SceneSelection();
        Engine.Frame();
        Assert.Equal(new[] { false, false, false, false, true }, select.levels.Take(5).Select(g => g.activeSelf));
        select.level7();
        Assert.Equal("Level7", Application.loadedLevelName);
        Assert.True(select.transform.FindChild("loading").gameObject.activeSelf);
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Equal("ManuScene", Application.loadedLevelName);
    }

    [Fact]
    public void LionClipsAndJoystickSpeedFollowTheControls()
    {
        var l = Level();
        var speed = l.health.controler12.GetComponent<ETCJoystick>().axisY;
        l.moves.downn();
        Assert.True(l.moves.LionAnim.IsPlaying("walk"));
        Assert.Equal(2, speed.speed);
        l.moves.stop();
        Assert.True(l.moves.LionAnim.IsPlaying("idle"));
        l.moves.UP();
        Assert.True(l.moves.LionAnim.IsPlaying("walk"));
        l.moves.run();
        Assert.True(l.moves.LionAnim.IsPlaying("run"));
        Assert.Equal(15, speed.speed);
        l.moves.attack();
        Assert.True(l.moves.LionAnim.IsPlaying("clawsAttackCombo"));
        Assert.Equal(5, speed.speed);
        Assert.True(l.moves.aa);
        l.moves.downnDD();
        Assert.False(l.moves.aa);
        l.moves.stop();
        Input.ReleaseKey(KeyCode.K);
        Engine.Frame();
        Assert.True(l.moves.LionAnim.IsPlaying("clawsAttackCombo"));
        Assert.Equal(5, speed.speed);
        Assert.False(l.moves.aa);
    }

    [Fact]
    public void RunningSpendsStaminaAndEmptyBarEndsTheSprint()
    {
        var l = Level();
        var speed = l.health.controler12.GetComponent<ETCJoystick>().axisY;
        l.lion.SendMessage("run");
        Engine.Frames(10);
        Assert.Equal(0.92f, Bar(l.health.runimg), 4);
        Assert.Equal(0.99f, Bar(l.health.thrustimg), 4);
        Assert.Equal(30, speed.speed);
        l.health.runOut();
        Engine.Frames(5);
        Assert.Equal(0.96f, Bar(l.health.runimg), 4);
        Assert.Equal(15, speed.speed);
        l.health.run();
        Engine.Frames(130);
        Assert.Equal(0, Bar(l.health.runimg));
        Assert.Equal(15, speed.speed);
    }

    [Theory]
    [InlineData("cow", 0.0005f, 0.009f, "death")]
    [InlineData("croco", 0.005f, 0.005f, "death")]
    [InlineData("gorrila", 0.0005f, 0.005f, "Death Back")]
    [InlineData("gorri", 0.0005f, 0.009f, "Death Back")]
    public void EnemyHurtsTheLionAndDiesOnceUnderItsClaws(string enemyField, float lionDrain, float enemyDrain, string deathClip)
    {
        var l = Level();
        var enemy = Field<MonoBehaviour>(l, enemyField);
        var enemyBar = Field<GameObject>(enemy, "Healthimg");
        var memory = enemy.GetComponentInChildren<AIRig>().AI.WorkingMemory;
        memory.SetItem("isattack", true);
        Engine.Frame();
        Assert.Equal(1 - lionDrain, Bar(l.health.HealthBtn), 5);
        memory.SetItem("isattack", false);
        Engine.Enter(l.lion, enemy.gameObject);
        l.lion.SendMessage("attack");
        Engine.Frame();
        Assert.Equal(1 - enemyDrain, Bar(enemyBar), 5);
        Engine.Frames(230);
        Assert.Equal(0, Bar(enemyBar));
        Assert.Equal(30, GAMEStates.TotalScore);
        Assert.False(enemy.GetComponentInChildren<AIRig>().enabled);
        Assert.True(l.health.MeatImg.activeSelf);
        Assert.True(Field<Animation>(enemy, "anim").IsPlaying(deathClip));
        var health = Bar(l.health.HealthBtn);
        memory.SetItem("isattack", true);
        Engine.Frame();
        Assert.Equal(health, Bar(l.health.HealthBtn));
        Engine.Exit(l.lion, enemy.gameObject);
        Assert.False(l.health.MeatImg.activeSelf);
        enemy.gameObject.SendMessage("DieEnemy");
        Assert.Null(GameObject.FindGameObjectWithTag(enemy.gameObject.tag));
    }

    [Fact]
    public void EatingTheCowFeedsTheLionAndFinishesLevel1()
    {
        var l = Level();
        SetBar(l.health.hungerimg, 0.5f);
        SetBar(l.health.HealthBtn, 0.5f);
        SetBar(l.cow.Healthimg, 0);
        Engine.Enter(l.lion, l.cow.gameObject);
        l.health.MeatPress();
        Engine.Frames(50);
        Assert.Equal(0.5f, Bar(l.health.meatless), 4);
        Engine.Frames(52);
        Assert.Equal(0, Bar(l.health.meatless));
        Assert.Equal(0.8f, Bar(l.health.hungerimg), 4);
        Assert.Equal(0.7f, Bar(l.health.HealthBtn), 4);
        Assert.True(l.health.healthanim.isPlaying && l.health.hungeranim.isPlaying);
        Assert.False(l.cow.gameObject.activeSelf);
        Assert.True(l.cow.GetComponent<bl_MiniMapItem>().hidden);
        Assert.Equal(1, PlayerPrefs.GetInt("TasksUnlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("opl"));
        Engine.Enter(l.lion, l.gorrila.gameObject);
        Engine.Frame();
        Engine.Exit(l.lion, l.gorrila.gameObject);
        Assert.Equal(0, l.health.L3CounterKill);
    }

    [Fact]
    public void DrinkingFillsTheSliderThenTheWaterBar()
    {
        var l = Level();
        SetBar(l.health.waterhealth, 0.1f);
        Engine.Enter(l.lion, l.water);
        Assert.True(l.health.waterimg.activeSelf);
        l.health.waterpress();
        Engine.Frames(50);
        Assert.Equal(0.5f, Bar(l.health.waterslide), 4);
        Engine.Frames(52);
        Assert.Equal(0.9f, Bar(l.health.waterhealth), 4);
        Assert.Equal(0, Bar(l.health.waterslide));
        Assert.False(l.health.waterimg.activeSelf);
        l.health.waterpress();
        Engine.Frames(10);
        Engine.Exit(l.lion, l.water);
        Assert.Equal(0, Bar(l.health.waterslide));
    }

    [Fact]
    public void HungerFallsAndWarningsShowAtSixTenths()
    {
        var l = Level();
        Engine.Frames(498);
        Assert.Equal(1, Bar(l.health.hungerimg));
        Engine.Frame();
        Assert.Equal(0.91f, Bar(l.health.hungerimg), 4);
        SetBar(l.health.waterhealth, 0.61f);
        SetBar(l.health.HealthBtn, 0.6f);
        Engine.Frame();
        Assert.False(l.health.watwerhel.activeSelf);
        Assert.True(l.health.healthhel.activeSelf);
        Assert.False(l.health.hungerhel.activeSelf);
    }

    [Fact]
    public void SavedQuestPlacesTheLionOnceAndShowsItsTask()
    {
        for (int quest = 0; quest <= 9; quest++)
        {
            PlayerPrefs.SetInt("TasksUnlock", quest);
            var h = Level().health;
            Assert.Equal(Field<GameObject>(h, "PosL" + (quest + 1)).transform.position, h.transform.position);
            Assert.True(Field<GameObject>(h, "tasks" + (quest + 1)).activeSelf);
            Assert.True(Field<GameObject>(h, "tasks" + (quest + 1) + "obj").activeSelf);
            if (quest > 0)
                Assert.False(Field<GameObject>(h, "tasks" + quest).activeSelf);
            h.transform.position = new Vector3(1, 2, 3);
            Engine.Frame();
            Assert.Equal(new Vector3(1, 2, 3), h.transform.position);
        }
        Input.PressKey(KeyCode.A);
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("TasksUnlock"));
    }

    [Fact]
    public void ScoreAndEndPanelsAppearAfterTheirDelay()
    {
        var l = Level("Level4");
        l.states.ScoreInc();
        l.states.isfinish();
        Assert.Equal(4, PlayerPrefs.GetInt("opl"));
        Engine.Frames(28);
        Assert.Equal("30", l.states.TotalScoretxt.text);
        Assert.False(l.states.complete.activeSelf);
        Engine.Frame();
        Assert.True(l.states.complete.activeSelf);
        l.states.ispause(true);
        Engine.Frames(2);
        Assert.True(l.states.pause.activeSelf && l.states.bgimage.activeSelf);
        l.states.ispause(false);
        Assert.False(l.states.pause.activeSelf || l.states.bgimage.activeSelf);
        l.states.isobjpanelfals();
        Assert.False(l.states.objpanel.activeSelf);
        Engine.Frames(31);
        Assert.True(l.states.bgobjimg.activeSelf);
        Engine.Frames(2);
        Assert.False(l.states.bgobjimg.activeSelf);
    }

    [Fact]
    public void ButtonsPauseReloadAndOpenTheObjective()
    {
        var l = Level();
        l.buttons.Pause();
        Assert.True(l.states.pause.activeSelf);
        l.buttons.Resume();
        Assert.False(l.states.pause.activeSelf);
        l.buttons.Restart();
        Assert.True(Application.isLoadingLevel);
        Assert.Equal("Level1", Application.loadedLevelName);
        l.buttons.Menuscene();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        l.buttons.Next();
        Assert.True(l.states.objpanel.activeSelf);
        l.buttons.Nextobj();
        Assert.False(l.states.objpanel.activeSelf);
    }

    [Fact]
    public void ObjectiveIsRetypedWithTheClipRestartedOnlyWhenDone()
    {
        var l = Level();
        var text = l.typer.GetComponent<Text>();
        Assert.Equal("H", text.text);
        Engine.Frames(50);
        Assert.Equal("Hunt the cow and eat it", text.text);
        Assert.Equal(6, l.typer.GetComponent<AudioSource>().timesPlayed);
    }

    [Fact]
    public void PinchingApartZoomsInWithinBounds()
    {
        var l = Level();
        Pinch(20);
        Assert.Equal(50, l.cam.fieldOfView);
        Pinch(400);
        Assert.Equal(0.1f, l.cam.fieldOfView);
        l.cam.orthographic = true;
        Pinch(2);
        Assert.Equal(4, l.cam.orthographicSize);
        Pinch(400);
        Assert.Equal(0.1f, l.cam.orthographicSize);
    }

    static void Pinch(float spread)
    {
        Input.AddTouch(new Vector2(0, 0), new Vector2(-spread / 2, 0));
        Input.AddTouch(new Vector2(1000, 0), new Vector2(spread / 2, 0));
        Engine.Frame();
    }

    [Fact]
    public void SavedWeatherSetsSoundSunAndRain()
    {
        PlayerPrefs.SetInt("Env", 1);
        var sunny = Level().health;
        Assert.True(sunny.sound1.activeSelf);
        Assert.False(sunny.direc.GetComponent<Animation>().enabled);
        PlayerPrefs.SetInt("Env", 2);
        var rainy = Scenes.LevelScene("Level1").health;
        rainy.direc.GetComponent<Animation>().enabled = false;
        Engine.Frame();
        Assert.True(rainy.sound2.activeSelf && rainy.rain.activeSelf);
        Assert.True(rainy.direc.GetComponent<Animation>().enabled);
    }
}
