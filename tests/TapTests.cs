/*
 * Checks the tap-driven steps by tapping world positions and reading markers (child 0), sprites,
 * animators and the ManDen curtain at times after Mark. Steps that end a panel are checked with
 * CurtainSwap, which expects the curtain on at one time, panel1 giving way to panel2 at the swap
 * time, and the curtain off a second later. The constructor gives each test fresh next, sparkle
 * and panel objects, with next and panel2 hidden.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TapTests : Scene
{
    readonly GameObject next, sparkle, panel1, panel2;

    public TapTests()
    {
        next = Make("next", active: false);
        sparkle = Make("Sparkle");
        panel1 = Make("panel1");
        panel2 = Make("panel2", active: false);
    }

    static GameObject Hidden(string name) => Make(name, active: false);

    [Fact]
    public void TappedObjectShowsTheNextStepOnlyOnce()
    {
        GameObject thing = Item("thing", 1, 1), other = Make("other");
        OnClickObject click = thing.AddComponent<OnClickObject>();
        (click.actionNext, click.actionNext2) = (next, other);
        Host.Frame();
        TapAt(1, 1);
        Assert.True(next.activeSelf);
        // The tap also hides the marker and actionNext2, which started shown.
        Assert.False(Marker(thing) || other.activeSelf);
        next.SetActive(false);
        // A second tap after next is hidden again must not show it, because the object reacts
        // once.
        TapAt(1, 1);
        Assert.False(next.activeSelf);
    }

    [Fact]
    public void TappedCoverHidesSparklesAndShowsTheNextStepHalfASecondLater()
    {
        GameObject cover = Item("cover", 1, 1);
        OnClickBia bia = cover.AddComponent<OnClickBia>();
        (bia.effect, bia.actionNext) = (sparkle, next);
        Host.Frame();
        TapAt(1, 1);
        Mark();
        // The cover hides its sprite and marker and sparkles at once, but next waits until between
        // 0.45 and 0.55 seconds.
        Assert.False(cover.GetComponent<SpriteRenderer>().enabled || Marker(cover));
        Assert.True(Sparkled);
        At(0.45f);
        Assert.False(next.activeSelf);
        At(0.55f);
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void BalloonRisesShowsItsChildAndLightThenPopsOnATap()
    {
        GameObject balloon = Item("balloon", 1, 0), light = Hidden("light");
        balloon.transform.GetChild(0).gameObject.SetActive(false);
        TraiTi ti = balloon.AddComponent<TraiTi>(), early = Item("early", -1, 0).AddComponent<TraiTi>();
        (ti.effect, ti.anhsang, early.effect, early.anhsang) = (sparkle, light, sparkle, light);
        Host.Frame();
        // The early balloon is tapped straight away and its marker never appears. The untouched
        // balloon shows its marker at 3 seconds and the light at 15.
        TapAt(-1, 0);
        Mark();
        At(2.9f);
        Assert.False(Marker(balloon));
        At(3.1f);
        Assert.True(Marker(balloon));
        Assert.False(Marker(early.gameObject));
        At(14.9f);
        Assert.False(light.activeSelf);
        At(15.1f);
        Assert.True(light.activeSelf);
        // By 15 seconds the balloon has risen to between 15 / 34 × 6 ≈ 2.65 and 15.2 / 30 × 9 ≈
        // 4.56.
        Assert.InRange(balloon.transform.position.y, 15f / 34 * 6, 15.2f / 30 * 9);

        // Tapping the balloon where it now is pops it: its sprite, collider and marker go off, and
        // a sparkle appears.
        TapAt(1, balloon.transform.position.y);
        Assert.False(balloon.GetComponent<SpriteRenderer>().enabled || balloon.GetComponent<CircleCollider2D>().enabled || Marker(balloon));
        Assert.True(Sparkled);
    }

    [Fact]
    public void SwitchRunsTheMachineForFiveSecondsThenMovesToTheNextPanel()
    {
        GameObject machine = Item("switch", 1, 1);
        OnOff onOff = machine.AddComponent<OnOff>();
        Animator[] parts = new[] { "mayXoay", "duong", "siro" }.Select(name => Make(name).AddComponent<Animator>()).ToArray();
        foreach (Animator part in parts)
        {
            part.enabled = false;
        }
        (onOff.on, onOff.off, onOff.banhkem, onOff.effect, onOff.audioClip1) = (Sprite.Create(null, default, default), Sprite.Create(null, default, default), Hidden("cake"), sparkle, Clip("whirr"));
        (onOff.mayXoay, onOff.duong, onOff.siro, onOff.panel1, onOff.panel2) = (parts[0].gameObject, parts[1].gameObject, parts[2].gameObject, panel1, panel2);
        Host.Frame();
        TapAt(1, 1);
        Mark();
        At(0.6f);
        Assert.Same(onOff.on, machine.GetComponent<SpriteRenderer>().sprite);
        // Within 0.6 seconds the switch shows its on sprite, the cake and all three animators run,
        // and the effect source loops.
        Assert.True(onOff.banhkem.activeSelf && parts.All(p => p.enabled) && audio.effectSource.loop && audio.effectSource.isPlaying);
        Assert.False(Marker(machine));
        // At 5.6 seconds the switch is off and mayXoay has stopped while siro still runs. The
        // curtain follows at 6.5 seconds and the panels swap at 7.5.
        At(5.6f);
        Assert.Same(onOff.off, machine.GetComponent<SpriteRenderer>().sprite);
        Assert.False(parts[0].enabled);
        Assert.True(parts[2].enabled && Sparkled);
        CurtainSwap(6.5f, 7.5f, panel1, panel2);
    }

    [Fact]
    public void EachLampLightsOnceAndTheSeventhFadesTheDarkAndMovesOn()
    {
        GameObject dark = Make("dark");
        dark.AddComponent<SpriteRenderer>();
        GameObject[] lamps = Enumerable.Range(0, 7).Select(i => Item("lamp", i - 3, 2)).ToArray();
        foreach (GameObject lamp in lamps)
        {
            lamp.transform.GetChild(0).gameObject.SetActive(false);
            BongDen bong = lamp.AddComponent<BongDen>();
            (bong.manhHinhDen, bong.panel1, bong.panel2) = (dark, panel1, panel2);
        }
        Host.Frame();
        // Seven taps light only six distinct lamps and leave the dark fully opaque, so the
        // repeated tap on lamp 0 is not counted.
        TapAt(-3, 2);
        TapAt(-3, 2);
        for (int i = 1; i < 6; i++)
        {
            TapAt(i - 3, 2);
        }
        Host.Run(2);
        Assert.True(lamps.Take(6).All(Marker));
        Assert.Equal(1, dark.GetComponent<SpriteRenderer>().color.a);

        // The seventh lamp fades the dark to alpha 0 within 1.1 seconds and starts the curtain by
        // 2. CurtainSwap then expects that curtain off again before the 6.5-second one.
        TapAt(3, 2);
        Mark();
        At(1.1f);
        Assert.Equal(0, dark.GetComponent<SpriteRenderer>().color.a);
        At(2);
        Assert.True(curtain.enabled);
        CurtainSwap(6.5f, 7.5f, panel1, panel2);
    }

    [Fact]
    public void EachBirdFliesOffAndTheFourthFlightShowsTheHeartThenItsGroup()
    {
        GameObject heart = Hidden("heart"), group = Hidden("group");
        GameObject[] birds = Enumerable.Range(0, 4).Select(i => Item("may", i - 2, -2)).ToArray();
        foreach (GameObject bird in birds)
        {
            May may = bird.AddComponent<May>();
            (may.hinhTraiTim, may.groupTraiTim) = (heart, group);
        }
        Host.Frame();
        for (int i = 0; i < 3; i++)
        {
            TapAt(i - 2, -2);
        }
        // Re-tapping bird 1 makes four taps but only three birds, and the heart stays hidden, so
        // each bird flies only once.
        TapAt(-1, -2);
        Host.Run(2.1f);
        Assert.False(heart.activeSelf);
        // A flown bird keeps one of its two children and ends near the top, with y between 4 and
        // 5.
        Assert.Equal(1, birds[0].transform.childCount);
        Assert.InRange(birds[0].transform.position.x, -6, 5);
        Assert.InRange(birds[0].transform.position.y, 4, 5);

        TapAt(1, -2);
        Mark();
        At(1.9f);
        Assert.False(heart.activeSelf);
        // The fourth bird's flight shows the heart at 2 seconds and its group a second later.
        At(2.1f);
        Assert.True(heart.activeSelf);
        Assert.False(group.activeSelf);
        At(3.1f);
        Assert.True(group.activeSelf);
    }

    [Fact]
    public void NextPanelPlaysTheCurtainThenSwapsPanels()
    {
        NextPanel step = Hidden("step").AddComponent<NextPanel>();
        (step.panel1, step.panel2) = (panel1, panel2);
        // Activating the step starts the curtain in the same frame; the panels swap at 2 seconds
        // as the curtain stops.
        step.gameObject.SetActive(true);
        Host.Frame();
        Mark();
        Assert.True(curtain.enabled);
        At(1.9f);
        Assert.True(panel1.activeSelf);
        At(2.1f);
        Assert.True(panel2.activeSelf);
        Assert.False(panel1.activeSelf || curtain.enabled);
    }

    [Fact]
    public void Group3SwapsGroupsAfterItsTime()
    {
        Group3 step = Hidden("step").AddComponent<Group3>();
        (step.group2, step.group3, step.step1, step.time) = (panel1, panel2, next, 3);
        // With time 3, the curtain starts at 3 seconds and the groups swap at 4, which also shows
        // step1.
        step.gameObject.SetActive(true);
        Host.Frame();
        Mark();
        CurtainSwap(3, 4, panel1, panel2, next);
    }

    [Fact]
    public void PhotoFlashesShowsThePickedPhotoThenMovesOn()
    {
        OnClickChupAnh photo = Make("photo").AddComponent<OnClickChupAnh>();
        (photo.listObjectDisable, photo.listAnh, photo.listAnhPanel4) = (new[] { Make("a"), Make("b") }, new[] { Hidden("anh0"), Hidden("anh1") }, new[] { Hidden("p0"), Hidden("p1") });
        (photo.namnu, photo.anhSang, photo.panel1, photo.panel2, photo.effect, photo.buttonNext) = (Make("namnu"), Hidden("flash"), panel1, panel2, Hidden("effect"), next);
        Host.Frame();
        // Picking photo 1 starts the curtain and the flash at once. By 1.1 seconds the flash,
        // photo 0, namnu and the listed objects are hidden and photo 1 shows in both lists. The
        // effect follows by 2.1 seconds, and the curtain stops before restarting at 7.
        photo.OnclickChupAnh(1);
        Mark();
        Assert.True(curtain.enabled && photo.anhSang.activeSelf);
        At(1.1f);
        Assert.True(photo.listAnh[1].activeSelf && photo.listAnhPanel4[1].activeSelf);
        Assert.False(photo.anhSang.activeSelf || photo.listAnh[0].activeSelf || photo.namnu.activeSelf || photo.listObjectDisable.Any(o => o.activeSelf));
        At(2.1f);
        Assert.True(photo.effect.activeSelf);
        CurtainSwap(7, 8, panel1, panel2, next);
    }
}
