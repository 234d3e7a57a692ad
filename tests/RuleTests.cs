using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void EndPanelsIgnoreCallsWhilePendingAndProgressNeverFalls()
    {
        var l = Level("Level3");
        l.states.isfailed();
        l.states.isfinish();
        Assert.Equal(0, PlayerPrefs.GetInt("opl"));
        Engine.Frames(29);
        Assert.True(l.states.failed.activeSelf);
        Assert.False(l.states.complete.activeSelf);
        PlayerPrefs.SetInt("opl", 5);
        l.states.isfinish();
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
        var l = Level();
        SetBar(Field<GameObject>(l.health, bar), 0);
        Engine.Frame();
        Assert.True(Field<GameObject>(l.health, reason).activeSelf);
        Engine.Frames(27);
        Assert.False(l.states.failed.activeSelf);
        Engine.Frame();
        Assert.True(l.states.failed.activeSelf);
    }

    [Fact]
    public void AdTurnShowsVideoOnlyWhenReadyThenChartboostThenStartsOver()
    {
        var buttons = Level().buttons;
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
        var l = Level();
        Engine.Enter(l.lion, l.cow.gameObject);
        SetBar(l.health.meatless, 1);
        Engine.Frame();
        Assert.True(l.cow.gameObject.activeSelf);
        Assert.Equal(1, Bar(l.health.meatless));
        Assert.True(l.health.bloodimg.activeSelf);

        SetBar(l.gorrila.Healthimg, 0);
        SetBar(l.health.meatless, 0);
        Engine.Frame();
        Engine.Enter(l.lion, l.gorrila.gameObject);
        Engine.Frames(699);
        Assert.True(l.gorrila.gameObject.activeSelf);
        Engine.Frame();
        Assert.False(l.gorrila.gameObject.activeSelf);
        Assert.Equal(1, l.health.L3CounterKill);
    }

    [Fact]
    public void KillCountsOpenTheClansAndFinishTheLevel()
    {
        foreach (var (counter, needed) in new[] { ("L3CounterKill", 2), ("L4CounterKill", 3), ("L5CounterKill", 4),
                     ("L6CounterKill", 5), ("L7CounterKill", 6), ("L8CounterKill", 6) })
        {
            PlayerPrefs.DeleteAll();
            var h = Level().health;
            var field = h.GetType().GetField(counter);
            field.SetValue(h, needed - 1);
            Engine.Frame();
            Assert.False(h.Lion.GetComponent<BoxCollider>().enabled || h.Lion2.GetComponent<BoxCollider>().enabled);
            Assert.Equal(0, PlayerPrefs.GetInt("opl"));
            field.SetValue(h, needed);
            Engine.Frame();
            Assert.True(counter == "L3CounterKill" ? h.Lion.GetComponent<BoxCollider>().enabled
                : counter == "L4CounterKill" ? h.Lion2.GetComponent<BoxCollider>().enabled : PlayerPrefs.GetInt("opl") == 1);
        }
    }

    [Fact]
    public void QuestPlacesSetTheNextTaskAndFinish()
    {
        var l = Level();
        Engine.Enter(l.lion, l.map);
        Assert.True(l.health.MAp.activeSelf && l.health.mapimg.activeSelf);
        Assert.False(l.map.activeSelf);
        Engine.Frames(63);
        Assert.Equal(0, PlayerPrefs.GetInt("TasksUnlock"));
        Engine.Frames(2);
        Assert.Equal(2, PlayerPrefs.GetInt("TasksUnlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("opl"));

        foreach (var (clan, task) in new[] { ("LionClane", 3), ("LionClane4", 4) })
        {
            var place = new GameObject(clan);
            place.AddComponent<Collider>();
            place.AddComponent<bl_MiniMapItem>();
            Engine.Enter(l.lion, place);
            Assert.Equal(task, PlayerPrefs.GetInt("TasksUnlock"));
            Assert.True(place.GetComponent<bl_MiniMapItem>().hidden);
        }
    }
}
