/*
 * Tests the drop scripts. Each script is added beside a Dragable2 item, and dropping the item on a
 * target with the matching tag starts that script's run of tweens, effects and next steps.
 * Droppable builds the item and its target, and Drop drags the item onto the target and marks that
 * moment. The asserts then check the state at set times after the mark. Tests with a check flag
 * run twice, once ending in a next-step object and once in a panel swap through CurtainSwap. The
 * rubbish bin tests start with a tap on the bin instead.
 */
using UnityEngine;
using Xunit;

public class DropTests : Scene
{
    readonly GameObject hand, next, sparkle, panel1, panel2;
    GameObject item, target;
    Dragable2 drag;

    public DropTests()
    {
        hand = Make("hand", active: false);
        next = Make("next", active: false);
        sparkle = Make("Sparkle");
        panel1 = Make("panel1");
        panel2 = Make("panel2", active: false);
    }

    /// <summary>A Dragable2 item at (-3, 0) with the drop script, and its hidden target at (3, 0).</summary>
    T Droppable<T>(string tag) where T : MonoBehaviour
    {
        item = Item("item", -3, 0);
        drag = item.AddComponent<Dragable2>();
        drag.banTayNext = hand;
        // The drop script matches on the target's tag. The target's sprite starts hidden so tests
        // can see when a script reveals it.
        target = Item("target", 3, 0, tag);
        target.GetComponent<SpriteRenderer>().enabled = false;
        // Moves the target's second child above it, so scripts that aim at that child, such as
        // LongDen, land on (3, 1) rather than (3, 0).
        target.transform.GetChild(1).position = new Vector3(3, 1);
        return item.AddComponent<T>();
    }

    /// <summary>Drags the item until it touches the target, marks that moment and lets go.</summary>
    void Drop()
    {
        Host.Frame();
        Host.Press(-300, 0);
        // Pointer coordinates are absolute at 100 per world unit, so the item moves from (-3, 0)
        // to (2.4, 0), where it touches the target at (3, 0).
        Host.Move(240, 0);
        Mark();
        Host.Release();
        // Right after release, check2 is cleared and the hand is hidden, so the item is not sent
        // back home.
        Assert.False(drag.check2 || hand.activeSelf);
    }

    Vector3 position => item.transform.position;

    [Theory, InlineData(false), InlineData(true)]
    public void BanhGlidesOntoThePlateThenShowsTheNextStepOrSwapsPanels(bool check)
    {
        Banh banh = Droppable<Banh>("Dia");
        (banh.check, banh.objectActive, banh.actionNext, banh.effect) = (check, Make("filled", active: false), next, sparkle);
        (banh.panel1, banh.panel2, banh.banh) = (panel1, panel2, Make("banh", active: false));
        Drop();
        // The filled plate appears only between 0.9 and 1.1, with the item on the target and its
        // own sprite hidden.
        At(0.9f);
        Assert.False(banh.objectActive.activeSelf);
        At(1.1f);
        Assert.Equal(new Vector3(3, 0), position);
        Assert.False(item.GetComponent<SpriteRenderer>().enabled);
        Assert.True(banh.objectActive.activeSelf && Sparkled);
        if (check)
        {
            // check chooses the ending: true swaps panel1 for panel2 and shows banh, while false
            // shows the next step by 1.6.
            CurtainSwap(2, 3, panel1, panel2, banh.banh);
        }
        else
        {
            At(1.6f);
            Assert.True(next.activeSelf);
        }
    }

    [Theory, InlineData(false), InlineData(true)]
    public void DongXuShrinksIntoTheMachineThenShowsTheNextStepOrSwapsPanels(bool check)
    {
        DongXu coin = Droppable<DongXu>("May");
        (coin.check, coin.effect, coin.actionNext, coin.panel1, coin.panel2, coin.keo) = (check, sparkle, next, panel1, panel2, Make("keo", active: false));
        Drop();
        At(0.5f);
        // The shrink is linear, so the item is about half size at 0.5 and zero by 1.1.
        Assert.InRange(item.transform.localScale.x, 0.4f, 0.6f);
        At(1.1f);
        Assert.Equal(new Vector3(0, 0), item.transform.localScale);
        Assert.True(Sparkled);
        if (check)
        {
            CurtainSwap(2, 3, panel1, panel2, next, coin.keo);
        }
        else
        {
            At(1.9f);
            Assert.False(next.activeSelf);
            // Without check, the next step appears between 1.9 and 2.1.
            At(2.1f);
            Assert.True(next.activeSelf);
        }
    }

    [Fact]
    public void DongDauShowsItsPlaceSlidesAwayAndSwapsGroups()
    {
        DongDau stamp = Droppable<DongDau>("DongDau");
        (stamp.effect, stamp.group1, stamp.group2) = (sparkle, panel1, panel2);
        Drop();
        At(1.1f);
        Assert.True(target.GetComponent<SpriteRenderer>().enabled && Sparkled);
        At(1.9f);
        // After its place shows at 1.1, the stamp sits on it at 1.9. After the swap it sits at
        // (-6, -6).
        Assert.Equal(new Vector3(3, 0), position);
        CurtainSwap(3, 4, panel1, panel2);
        Assert.Equal(new Vector3(-6, -6), position);
    }

    [Fact]
    public void HinhSnapsToTheFirstChildOfItsFrameAndSwapsGroups()
    {
        Animator animator = Droppable<Hinh>("Hinh").gameObject.AddComponent<Animator>();
        Hinh shape = item.GetComponent<Hinh>();
        (shape.effect, shape.group1, shape.group2) = (sparkle, panel1, panel2);
        target.transform.GetChild(0).position = new Vector3(3, -1);
        Drop();
        // Hinh switches off the item's Animator as soon as the item is dropped.
        Assert.False(animator.enabled);
        At(1.1f);
        Assert.Equal(new Vector3(3, -1), position);
        // The effect is cloned at the target's own position, while the item goes to the target's
        // first child at (3, -1).
        Assert.Equal(new Vector3(3, 0), GameObject.Find("Sparkle(Clone)").transform.position);
        CurtainSwap(2, 3, panel1, panel2);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void LongDenHangsOnTheSecondChildThenShowsTheNextStepOrClosesThePanel(bool check)
    {
        LongDen lantern = Droppable<LongDen>("LongDen");
        (lantern.check, lantern.effect, lantern.actionNext, lantern.panel1) = (check, sparkle, next, panel1);
        Drop();
        At(0.55f);
        // LongDen hangs the item on the target's second child, which Droppable moved to (3, 1),
        // within about half a second.
        Assert.Equal(new Vector3(3, 1), position);
        Assert.True(Sparkled);
        if (check)
        {
            CurtainSwap(1, 2, panel1, next);
        }
        else
        {
            At(1.05f);
            // Without check, panel1 stays active alongside the next step.
            Assert.True(next.activeSelf && panel1.activeSelf);
        }
    }

    [Fact]
    public void MoiSettlesOnTheLipsAndSwapsGroups()
    {
        Moi lips = Droppable<Moi>("Moi");
        (lips.effect, lips.group1, lips.group2, lips.actionNext) = (sparkle, panel1, panel2, next);
        Drop();
        At(1.1f);
        Assert.Equal(new Vector3(3, 0), position);
        Assert.True(Sparkled);
        CurtainSwap(2, 3, panel1, panel2, next);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void QuaDauFillsTheBasketThenShowsTheNextStepOrSwapsPanels(bool check)
    {
        QuaDau berry = Droppable<QuaDau>("GioDau");
        (berry.check, berry.effect, berry.actionNext, berry.panel1, berry.panel2, berry.diaDau) = (check, sparkle, next, panel1, panel2, Make("dia", active: false));
        Drop();
        At(1.1f);
        Assert.False(item.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Sparkled);
        // The next step shows at 1.1 only without check. With check, the panels swap and diaDau is
        // shown instead.
        Assert.Equal(!check, next.activeSelf);
        if (check)
        {
            CurtainSwap(2, 3, panel1, panel2, berry.diaDau);
        }
    }

    [Fact]
    public void QuaDau1IsEatenWhileTheCharacterChews()
    {
        QuaDau1 berry = Droppable<QuaDau1>("Mom");
        Animator mom = Make("nv").AddComponent<Animator>();
        (berry.nv, berry.actionNext, berry.effect, berry.audioClip) = (mom.gameObject, next, sparkle, Clip("chew", 3));
        Drop();
        At(1.1f);
        // The character gets the "An" trigger at 1.1 while the chew clip plays, then "BinhThuong"
        // by 2.1, when the sound has stopped.
        Assert.Equal(new[] { "An" }, mom.triggers);
        Assert.True(audio.effectSource.isPlaying);
        At(1.5f);
        Assert.InRange(item.transform.localScale.x, 0.4f, 0.6f);
        At(2.1f);
        Assert.Equal(new[] { "An", "BinhThuong" }, mom.triggers);
        // The item turns twice, to 720 on z, while it shrinks, reaching about half size at 1.5.
        Assert.Equal(new Vector3(0, 0, 720), item.transform.eulerAngles);
        Assert.False(audio.effectSource.isPlaying);
        At(2.6f);
        Assert.True(Sparkled);
        // The next step waits until between 3.4 and 3.6, after the sparkle at 2.6.
        At(3.4f);
        Assert.False(next.activeSelf);
        At(3.6f);
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void TemSticksOnItsPlaceThenShowsTheNextStep()
    {
        Tem stamp = Droppable<Tem>("Tem");
        (stamp.actionNext, stamp.effect) = (next, sparkle);
        Drop();
        At(0.9f);
        // Neither the next step nor the sparkle shows before about one second.
        Assert.False(next.activeSelf || Sparkled);
        At(1.1f);
        Assert.Equal(new Vector3(3, 0), position);
        Assert.True(next.activeSelf && Sparkled);
    }

    [Fact]
    public void GhepChuRevealsTheLetterAtOnceThenThePhotoButton()
    {
        GhepChu letter = Droppable<GhepChu>("Chu");
        (letter.actionNext, letter.effect, letter.btnTakePhoto) = (next, sparkle, Make("photo", active: false));
        Drop();
        // GhepChu acts at once on drop: it hides the item, shows the letter on the target and
        // sparkles. The next step and the photo button follow by 0.55.
        Assert.False(item.GetComponent<SpriteRenderer>().enabled);
        Assert.True(target.GetComponent<SpriteRenderer>().enabled && Sparkled);
        At(0.55f);
        Assert.True(next.activeSelf && letter.btnTakePhoto.activeSelf);
    }

    [Fact]
    public void ThiaTakesSugarFromTheBowlThenPoursItIntoTheMachine()
    {
        Thia spoon = Droppable<Thia>("MayLamKem");
        // The bowl at (0, 2) carries the "BatDuong" tag, and sugar is the item's second child.
        GameObject bowl = Item("bowl", 0, 2, "BatDuong"), sugar = item.transform.GetChild(1).gameObject, ownHand = Make("spoonHand", active: false);
        (spoon.banTayNext, spoon.duong, spoon.effect, spoon.batDuong, spoon.actionNext) = (ownHand, Make("duong", active: false), sparkle, bowl, next);
        Host.Frame();
        Host.Press(-300, 0);
        // Moving to (0, 2) touches the bowl while the item is still held. check2 stays set, the
        // sugar shows, and Thia swaps Dragable2's hand hint for its own.
        Host.Move(0, 200);
        Assert.True(drag.check2 && sugar.activeSelf && ownHand.activeSelf);
        Assert.False(hand.activeSelf);
        Assert.Same(ownHand, drag.banTayNext);

        Host.Move(300, 0);
        Mark();
        Host.Release();
        Assert.False(drag.check2 || ownHand.activeSelf);
        At(1.3f);
        // After the drop the spoon moves to (-0.8, 1.02) and tilts. It pours by 1.55 (sugar
        // hidden, duong shown) and is level again at 2.05. By 3.05 both spoon and bowl are at x 6.
        Assert.Equal(new Vector3(-0.8f, 1.02f), position);
        Assert.InRange(item.transform.eulerAngles.z, 5, 20);
        At(1.55f);
        Assert.False(sugar.activeSelf);
        Assert.True(spoon.duong.activeSelf && Sparkled);
        At(2.05f);
        Assert.Equal(0, item.transform.eulerAngles.z);
        At(3.05f);
        Assert.Equal(6, position.x);
        Assert.Equal(6, bowl.transform.position.x);
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void EachStarShowsOnItsPlaceAndTheTwelfthFadesTheHeartAndMovesOn()
    {
        GameObject heart = Make("heart"), fullHeart = Make("fullHeart", active: false), shine = Make("Shine");
        heart.AddComponent<SpriteRenderer>();
        for (int i = 0; i < 12; i++)
        {
            GameObject star = Item("star", i - 5.5f, -3);
            // Each place lies 6 units straight above its star, so pressing at y -300 and moving to
            // 300 drops star i on place i.
            Item("place", i - 5.5f, 3, "Sao").GetComponent<SpriteRenderer>().enabled = false;
            star.AddComponent<Dragable2>().banTayNext = hand;
            Sao sao = star.AddComponent<Sao>();
            (sao.effect, sao.effect1, sao.hinhTraiTim, sao.hinhtraiTim1, sao.panel1, sao.panel2) = (sparkle, shine, heart, fullHeart, panel1, panel2);
        }
        Host.Frame();
        for (int i = 0; i < 12; i++)
        {
            Host.Press((i - 5.5f) * 100, -300);
            Host.Move((i - 5.5f) * 100, 300);
            Mark();
            Host.Release();
            Assert.True(GameObject.Find("place").GetComponent<SpriteRenderer>().enabled);
            At(1.1f);
            // Only the twelfth drop shows the full heart.
            Assert.Equal(i == 11, fullHeart.activeSelf);
        }
        At(1.6f);
        // The heart then fades, with alpha between 0.3 and 0.5 at 1.6 and zero at 2.1, and the
        // shine effect is cloned.
        Assert.InRange(heart.GetComponent<SpriteRenderer>().color.a, 0.3f, 0.5f);
        At(2.1f);
        Assert.Equal(0, heart.GetComponent<SpriteRenderer>().color.a);
        Assert.NotNull(GameObject.Find("Shine(Clone)"));
        CurtainSwap(5, 6, panel1, panel2);
    }

    GameObject Bin(ThungRac bin)
    {
        // A radius of 1 around (2, 0) makes the bin the drop target for rubbish released at (1.5,
        // 0).
        bin.gameObject.AddComponent<CircleCollider2D>().radius = 1;
        Make("tapHint", 2, 0, bin.gameObject);
        GameObject lid = Make("lid", 2, 0, bin.gameObject);
        (bin.actionNext, bin.effect) = (next, sparkle);
        // Three hints, one for each piece of rubbish, shown in turn.
        bin.banTayChiRac = new[] { Make("hint0", active: false), Make("hint1", active: false), Make("hint2", active: false) };
        Host.Frame();
        TapAt(2, 0);
        Mark();
        // The tap hides the bin's own marker.
        Assert.False(Marker(bin.gameObject));
        return lid;
    }

    [Fact]
    public void BinOpensShowsAHintForEachPieceOfRubbishThenLeaves()
    {
        ThungRac bin = Make("bin", 2, 0).AddComponent<ThungRac>();
        GameObject lid = Bin(bin);
        At(1.1f);
        // The tap swings the lid to -90 by 1.1, and the first hint shows by 1.6.
        Assert.Equal(-90, lid.transform.eulerAngles.z);
        Assert.False(bin.banTayChiRac[0].activeSelf);
        At(1.6f);
        Assert.True(bin.banTayChiRac[0].activeSelf);
        for (int i = 0; i < 3; i++)
        {
            GameObject rubbish = Item("rubbish", -4, 2 * i - 2, "Rac");
            rubbish.AddComponent<Dragable2>().banTayNext = hand;
            Host.Frame();
            Host.Press(-400, (2 * i - 2) * 100);
            // Moves the rubbish to (1.5, 0), inside the bin's collider.
            Host.Move(150, 0);
            Mark();
            Host.Release();
            Assert.False(rubbish.GetComponent<Dragable2>().check2);
            At(1.1f);
            // Each piece ends at (1.99, -0.82), scaled to between 0.5 and 0.7, and the next hint
            // shows by 1.6.
            Assert.Equal(new Vector3(1.99f, -0.82f), rubbish.transform.position);
            Assert.InRange(rubbish.transform.localScale.x, 0.5f, 0.7f);
            At(1.6f);
            Assert.True(i == 2 || bin.banTayChiRac[i + 1].activeSelf);
        }
        // After the third piece the curtain is on. The bin leaves to x 6 by 2.1, and the curtain
        // clears as the next step shows between 3.4 and 3.6.
        Assert.True(curtain.enabled);
        At(2.1f);
        Assert.Equal(6, bin.transform.position.x);
        At(3.4f);
        Assert.False(next.activeSelf);
        At(3.6f);
        Assert.False(curtain.enabled);
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void ASecondTapClosesTheBinAndShowsTheNextStep()
    {
        ThungRac bin = Make("bin", 2, 0).AddComponent<ThungRac>();
        GameObject lid = Bin(bin);
        At(2);
        // A second tap two seconds after the first closes the lid back to 0 and sends the bin away
        // without any rubbish. The next step then shows between 2.1 and 2.6.
        TapAt(2, 0);
        Mark();
        At(1.1f);
        Assert.Equal(0, lid.transform.eulerAngles.z);
        At(2.1f);
        Assert.Equal(6, bin.transform.position.x);
        Assert.False(next.activeSelf);
        At(2.6f);
        Assert.True(next.activeSelf);
    }
}
