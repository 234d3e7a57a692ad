/*
 * Drives levels through a test engine that steps frames and fires trigger entries, then checks
 * panels, bars, counters and PlayerPrefs keys. Each test loads a level with Level(), changes its
 * state by setting bars, fields or entries, advances Engine frames and asserts the result.
 * PlayerPrefs keeps its values across levels loaded within one test, and the checks on "opl" rely
 * on that.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void EndPanelsIgnoreCallsWhilePendingAndProgressNeverFalls()
    {
        var level = Level("Level3");
        // Failing is called before finishing, so after 29 frames only the failed panel is up: the
        // finish call made while the failure was pending is ignored, and "opl" stays 0.
        level.states.isfailed();
        level.states.isfinish();
        Assert.Equal(0, PlayerPrefs.GetInt("opl"));
        Engine.Frames(29);
        Assert.True(level.states.failed.activeSelf);
        Assert.False(level.states.complete.activeSelf);
        // Once "opl" is 5, finishing Level3 and then Level10 both leave it at 5.
        PlayerPrefs.SetInt("opl", 5);
        level.states.isfinish();
        Assert.Equal(5, PlayerPrefs.GetInt("opl"));
        Level("Level10").states.isfinish();
        Assert.Equal(5, PlayerPrefs.GetInt("opl"));
    }

    [Theory]
    [InlineData("waterhealth", "WaterReason")]
    [InlineData("hungerimg", "Hungerreason")]
    [InlineData("HealthBtn", "healthReason")]
    public void EachEmptyBarShowsItsReasonThenTheFailedPanel(string bar, string reason)
    {
        var level = Level();
        // An empty bar shows its reason on the next frame, but the failed panel waits: after 1 +
        // 27 = 28 frames it is still hidden, and it appears on frame 29.
        SetBar(Field<GameObject>(level.health, bar), 0);
        Engine.Frame();
        Assert.True(Field<GameObject>(level.health, reason).activeSelf);
        Engine.Frames(27);
        Assert.False(level.states.failed.activeSelf);
        Engine.Frame();
        Assert.True(level.states.failed.activeSelf);
    }

    [Fact]
    public void AdTurnShowsVideoOnlyWhenReadyThenChartboostThenStartsOver()
    {
        var buttons = Level().buttons;
        // Six presses in all: the first Restart shows no video because none is ready, and after
        // ready is set, video is expected twice and Chartboost three times, with
        // ButtonsRaycasting.Counter ending at 0.
        buttons.Restart();
        Assert.Equal(0, Advertisement.shown);
        buttons.Restart();
        Advertisement.ready = true;
        buttons.Menuscene();
        buttons.Menuscene();
        buttons.Next();
        buttons.Next();
        Assert.Equal(2, Advertisement.shown);
        Assert.Equal(3, Chartboost.interstitialsShown);
        Assert.Equal(0, ButtonsRaycasting.Counter);
    }

    [Fact]
    public void OnlyADeadBodyIsEatenAndAnUneatenOneGoesAfter700Frames()
    {
        var level = Level();
        // The cow is still alive, so with meatless at 1 it stays active, meatless stays 1 and the
        // blood image shows instead.
        Engine.Enter(level.lion, level.cow.gameObject);
        SetBar(level.health.meatless, 1);
        Engine.Frame();
        Assert.True(level.cow.gameObject.activeSelf);
        Assert.Equal(1, Bar(level.health.meatless));
        Assert.True(level.health.bloodimg.activeSelf);

        // The gorilla's health is 0, so it counts as dead. Left uneaten, it is still active after
        // 699 frames, is gone on frame 700, and adds one to L3CounterKill.
        SetBar(level.gorrila.Healthimg, 0);
        SetBar(level.health.meatless, 0);
        Engine.Frame();
        Engine.Enter(level.lion, level.gorrila.gameObject);
        Engine.Frames(699);
        Assert.True(level.gorrila.gameObject.activeSelf);
        Engine.Frame();
        Assert.False(level.gorrila.gameObject.activeSelf);
        Assert.Equal(1, level.health.L3CounterKill);
    }

    [Fact]
    public void KillCountsOpenTheClansAndFinishTheLevel()
    {
        foreach (var (counter, needed) in new[] { ("L3CounterKill", 2), ("L4CounterKill", 3), ("L5CounterKill", 4),
                     ("L6CounterKill", 5), ("L7CounterKill", 6), ("L8CounterKill", 6) })
        {
            // DeleteAll resets "opl" for each round. At needed - 1 kills, both lion colliders stay
            // off and "opl" stays 0. At needed kills, L3 opens Lion, L4 opens Lion2, and the later
            // counters set "opl" to 1.
            PlayerPrefs.DeleteAll();
            var player = Level().health;
            var field = player.GetType().GetField(counter);
            field.SetValue(player, needed - 1);
            Engine.Frame();
            Assert.False(player.Lion.GetComponent<BoxCollider>().enabled || player.Lion2.GetComponent<BoxCollider>().enabled);
            Assert.Equal(0, PlayerPrefs.GetInt("opl"));
            field.SetValue(player, needed);
            Engine.Frame();
            Assert.True(counter == "L3CounterKill" ? player.Lion.GetComponent<BoxCollider>().enabled
                : counter == "L4CounterKill" ? player.Lion2.GetComponent<BoxCollider>().enabled : PlayerPrefs.GetInt("opl") == 1);
        }
    }

    [Fact]
    public void QuestPlacesSetTheNextTaskAndFinish()
    {
        var level = Level();
        // Entering the map hides it and shows MAp and mapimg. TasksUnlock is still 0 after 63
        // frames and becomes 2, with "opl" at 1, two frames later.
        Engine.Enter(level.lion, level.map);
        Assert.True(level.health.MAp.activeSelf && level.health.mapimg.activeSelf);
        Assert.False(level.map.activeSelf);
        Engine.Frames(63);
        Assert.Equal(0, PlayerPrefs.GetInt("TasksUnlock"));
        Engine.Frames(2);
        Assert.Equal(2, PlayerPrefs.GetInt("TasksUnlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("opl"));

        foreach (var (clan, task) in new[] { ("LionClane", 3), ("LionClane4", 4) })
        {
            // A bare object named after the clan is enough here. Entering it sets TasksUnlock to 3
            // or 4 and hides its minimap item.
            var place = new GameObject(clan);
            place.AddComponent<Collider>();
            place.AddComponent<bl_MiniMapItem>();
            Engine.Enter(level.lion, place);
            Assert.Equal(task, PlayerPrefs.GetInt("TasksUnlock"));
            Assert.True(place.GetComponent<bl_MiniMapItem>().hidden);
        }
    }
}
