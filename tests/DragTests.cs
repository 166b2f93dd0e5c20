/*
 * Tests the drag scripts on an item at (-3, 0) with an inactive hand hint. Each variant follows
 * the pointer while pressed and shows the hand, and on release glides back home unless the script
 * takes it elsewhere. Pointer coordinates are absolute at 100 per world unit, so Press(-300, 0)
 * lands on the item and Move(100, 150) puts it at (1, 1.5).
 */
using UnityEngine;
using Xunit;

public class DragTests : Scene
{
    readonly GameObject hand, item;

    public DragTests()
    {
        hand = Make("hand", active: false);
        item = Item("item", -3, 0);
    }

    Vector3 position => item.transform.position;

    void PressAndMove()
    {
        Host.Press(-300, 0);
        Host.Move(100, 150);
    }

    [Fact]
    public void HeldItemFollowsThePointerAndSpringsBackWhenReleasedAway()
    {
        item.AddComponent<Dragable2>().banTayNext = hand;
        CircleCollider2D collider = item.GetComponent<CircleCollider2D>();
        Host.Frame();
        PressAndMove();
        Assert.Equal(new Vector3(1, 1.5f), position);
        Assert.False(Marker(item));
        Assert.True(hand.activeSelf && collider.enabled);
        // Sorting order 99 keeps the held item drawn above the rest, and it goes back to 0 once
        // the item is home.
        Assert.Equal(99, item.GetComponent<SpriteRenderer>().sortingOrder);

        Host.Release();
        Mark();
        Assert.False(hand.activeSelf);
        // Mid-return, x lies between -2 and 0 on the way back from 1 to -3, and the collider stays
        // off until the item is home.
        At(0.25f);
        Assert.InRange(position.x, -2, 0);
        Assert.False(collider.enabled);
        At(0.55f);
        Assert.Equal(new Vector3(-3, 0), position);
        Assert.True(Marker(item) && collider.enabled);
        Assert.Equal(0, item.GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void DragableFollowsInUpdateAndGoesHomeForGoodWhenCheck2IsCleared()
    {
        Animator animator = item.AddComponent<Animator>();
        Dragable drag = item.AddComponent<Dragable>();
        drag.banTayNext = hand;
        Host.Frame();
        PressAndMove();
        Assert.Equal(new Vector3(1, 1.5f), position);
        Assert.True(hand.activeSelf);
        // Dragable turns the item's Animator off while it is held and back on once it is home.
        Assert.False(animator.enabled);
        Host.Release();
        Mark();
        At(0.55f);
        Assert.Equal(new Vector3(-3, 0), position);
        Assert.True(Marker(item) && animator.enabled);

        PressAndMove();
        // Clearing check2 while the item is held disables Dragable and hides the hand at once, and
        // the item still returns home.
        drag.check2 = false;
        Host.Frame();
        Mark();
        Assert.False(drag.enabled || hand.activeSelf);
        At(0.5f);
        Assert.Equal(new Vector3(-3, 0), position);
    }

    [Fact]
    public void Dragable1DragsACopyThatReturnsToTheOriginal()
    {
        GameObject copy = Make("copy", -3, 0, active: false), shadow = Make("shadow");
        copy.AddComponent<CircleCollider2D>();
        Dragable1 drag = item.AddComponent<Dragable1>();
        drag.banTayNext = hand;
        drag.gameObjectMove = copy;
        drag.bongItem = shadow;
        Host.Frame();
        PressAndMove();
        // Dragable1 moves the copy, not the item. The item keeps its place and hides its sprite,
        // shadow and marker until the copy is back.
        Assert.Equal(new Vector3(1, 1.5f), copy.transform.position);
        Assert.Equal(new Vector3(-3, 0), position);
        Assert.True(copy.activeSelf && hand.activeSelf);
        Assert.False(item.GetComponent<SpriteRenderer>().enabled || shadow.activeSelf || Marker(item));

        Host.Release();
        Mark();
        At(0.55f);
        Assert.Equal(new Vector3(-3, 0), copy.transform.position);
        Assert.False(copy.activeSelf || hand.activeSelf);
        Assert.True(item.GetComponent<SpriteRenderer>().enabled && shadow.activeSelf && Marker(item));

        PressAndMove();
        // MoveBack while the item is held sends the copy home the same way a release does, then
        // hides it.
        drag.MoveBack();
        Mark();
        Assert.False(hand.activeSelf);
        At(0.25f);
        Assert.InRange(copy.transform.position.x, -2, 0);
        At(0.55f);
        Assert.False(copy.activeSelf);
    }

    [Fact]
    public void Dragable3SwapsItsHintsWhileHeldAndMoveStartSnapsHome()
    {
        GameObject current = Make("current");
        Dragable3 drag = item.AddComponent<Dragable3>();
        drag.banTayNext = hand;
        drag.currentBanTay = current;
        Host.Frame();
        PressAndMove();
        Assert.Equal(new Vector3(1, 1.5f), position);
        Assert.True(hand.activeSelf && Marker(item));
        // Dragable3 hides currentBanTay while the item is held and shows it again only once the
        // item is home.
        Assert.False(current.activeSelf);

        Host.Release();
        Mark();
        At(0.45f);
        Assert.False(current.activeSelf || hand.activeSelf);
        At(0.55f);
        Assert.Equal(new Vector3(-3, 0), position);
        Assert.True(current.activeSelf);

        PressAndMove();
        Host.Release();
        Host.Run(0.2f);
        // Presses the item again mid-return, at its current position, so the hint stays hidden
        // while it is held. Once released, it still ends at (-3, 0).
        Host.Press(position.x * 100, position.y * 100);
        Host.Run(0.4f);
        Assert.False(current.activeSelf);
        Host.Release();
        Host.Run(0.6f);
        Assert.Equal(new Vector3(-3, 0), position);

        PressAndMove();
        // MoveStart puts the item home at once, with no wait.
        drag.MoveStart();
        Assert.Equal(new Vector3(-3, 0), position);
    }

    [Fact]
    public void ColliderAndChildAnimatorRunOnlyWhileTheMarkerShows()
    {
        // CheckCicle and CheckItemMove keep the collider and the second child's Animator enabled
        // only while the first child is active.
        item.AddComponent<CheckCicle>();
        item.AddComponent<CheckItemMove>();
        CircleCollider2D collider = item.GetComponent<CircleCollider2D>();
        Animator animator = item.transform.GetChild(1).GetComponent<Animator>();
        animator.enabled = false;
        Host.Frame();
        Assert.True(collider.enabled && animator.enabled);
        item.transform.GetChild(0).gameObject.SetActive(false);
        Host.Frame();
        Assert.False(collider.enabled || animator.enabled);
    }
}
