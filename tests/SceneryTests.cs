/*
 * Checks the scenery scripts by attaching them to bare objects, advancing time, and reading
 * position, scale, rotation, texture offset and animator speed at set moments after Mark. The
 * asserted numbers therefore pin down each script's timing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : Scene
{
    [Fact]
    public void BackgroundsScrollAndTheEyeLooksTowardThePointer()
    {
        GameObject background = Make("background", -7.9f, 0), texture = Make("texture"), eye = Make("eye", 1, 1);
        background.AddComponent<ScrollBackground>().speed = 1;
        texture.AddComponent<SpriteRenderer>();
        texture.AddComponent<ScrollBg>().speed = 0.5f;
        eye.AddComponent<MoveMat>();
        // The pointer at (500, 100) pixels is (5, 1) in world units. After the move, the eye at
        // (1, 1) has shifted 0.02 along x toward it, and the background has moved 0.02 left.
        Host.Move(500, 100);
        Assert.Equal(-7.92f, background.transform.position.x, 3);
        Assert.Equal(new Vector3(1.02f, 1), eye.transform.position);
        Host.Run(0.2f);
        // Within 0.2 more seconds the background has wrapped from about -7.92 round to about 7.8
        // on the right.
        Assert.InRange(background.transform.position.x, 7.75f, 7.85f);
        Assert.Equal(Time.time * 0.5f, texture.GetComponent<Renderer>().material.mainTextureOffset.x);
    }

    [Fact]
    public void EntrancesDropGrowSpinWaitAndPulse()
    {
        GameObject drop = Make("drop", 2, 0), pop = Make("pop"), choose = Make("choose");
        drop.AddComponent<ScrollItem>().targetMove = -1;
        pop.transform.localScale = new Vector3(0, 0);
        pop.AddComponent<PopUpScale>();
        Animator animator = choose.AddComponent<Animator>();
        ScaleChoose scale = choose.AddComponent<ScaleChoose>();
        (scale.delay, scale.speed) = (1.5f, 2);
        GameObject[] pulsing = { Make("a"), Make("b") };
        Make("pulse").AddComponent<ItemScale>().listItemScale = pulsing;
        Host.Frame();
        Mark();
        // The drop starts at y 10 and lands at -1 by one second, so at 0.5 seconds it is at 4.5,
        // halfway through the 11-unit fall.
        Assert.Equal(new Vector3(2, 10), drop.transform.position);
        Assert.Equal(0, animator.speed);
        At(0.5f);
        Assert.Equal(4.5f, drop.transform.position.y, 2);
        Assert.Equal(new Vector3(1, 1), pop.transform.localScale);
        Assert.Equal(1440, pop.transform.eulerAngles.z);
        // By 0.5 seconds the pop is full size after 1440 degrees, four whole turns. The pulse
        // shrinks one item to 0.8 at a time: the first at 0.5 and 5.5 seconds, the second at 3
        // seconds.
        Assert.Equal(new Vector3(0.8f, 0.8f), pulsing[0].transform.localScale);
        Assert.Equal(1, pulsing[1].transform.localScale.x);
        At(1);
        Assert.Equal(new Vector3(2, -1), drop.transform.position);
        At(1.4f);
        // The animator is held at speed 0 until the 1.5-second delay passes, then takes speed 2.
        Assert.Equal(0, animator.speed);
        At(1.6f);
        Assert.Equal(2, animator.speed);
        At(3);
        Assert.Equal(1, pulsing[0].transform.localScale.x);
        Assert.Equal(0.8f, pulsing[1].transform.localScale.x);
        At(5.5f);
        Assert.Equal(0.8f, pulsing[0].transform.localScale.x);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void ItemsSlideInOneAfterAnotherThenTheHintShows(bool moveType)
    {
        GameObject[] items = Enumerable.Range(0, 4).Select(i => Make("item", 0, i)).ToArray();
        ManagerMoveItem manager = Make("manager").AddComponent<ManagerMoveItem>();
        (manager.listItemMoveLeft, manager.moveType, manager.startX, manager.endX, manager.posY) = (items, moveType, -5, 5, 2);
        (manager.banTayNext, manager.btnChupAnh, manager.canvas, manager.audioClip) = (Make("hand", active: false), Make("photo", active: false), Make("canvas", active: false), Clip("whoosh", 0.1f));
        Host.Frame();
        Mark();
        // Item 3 stays put until start + 3 × gap, when the sound plays, and the hand shows one gap
        // later. With moveType false those times are 2.2 and 2.6 seconds.
        float start = moveType ? 0 : 1, gap = moveType ? 0.5f : 0.4f;
        At(start + gap * 3 - 0.05f);
        Assert.Equal(new Vector3(0, 3), items[3].transform.position);
        At(start + gap * 3 + 0.05f);
        Assert.True(audio.effectSource.isPlaying);
        Assert.False(manager.banTayNext.activeSelf);
        At(start + gap * 4 + 0.1f);
        Assert.True(manager.banTayNext.activeSelf);
        Assert.Equal(!moveType, manager.btnChupAnh.activeSelf && manager.canvas.activeSelf);
        At(start + gap * 3 + 0.8f);
        // With moveType true, the first two items end at startX and the last two at endX with y
        // unchanged. With false, x stays 0 and each y rises by posY.
        Assert.Equal(moveType ? new[] { -5f, -5, 5, 5 } : new[] { 0f, 0, 0, 0 }, items.Select(i => i.transform.position.x));
        Assert.Equal(moveType ? new[] { 0f, 1, 2, 3 } : new[] { 2f, 3, 4, 5 }, items.Select(i => i.transform.position.y));
    }
}
