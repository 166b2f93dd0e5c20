/*
 * Drives the painting board through its brush modes on a 60 by 60 picture at the origin. Strokes
 * and taps are given in screen pixels from the board's centre, and pixels are read back from
 * whatever sprite the renderer holds afterwards. Board sets the picture, colour and cover and then
 * runs one frame before any input. Stroke fits a whole stroke into the single frame between press
 * and release. A stroke from pointer offset (-10, 0) to (0, 0) crosses picture columns 20 to 30 on
 * row 30.
 */
using UnityEngine;
using Xunit;

public class PaintingTests : Scene
{
    static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f), Red = new Color(1, 0, 0), Clear = new Color(0, 0, 0, 0);

    /// <summary>A size by size texture, opaque where x is below opaqueBelow and clear elsewhere.</summary>
    static Texture2D Picture(int size, int opaqueBelow, Color color)
    {
        // Columns, not rows, decide the colour. Picture(60, 30, Grey) is grey in columns 0 to 29
        // and fully clear in columns 30 to 59, which is why tests read the clear half at x = 32.
        var picture = new Texture2D(size, size);
        for (int x = 0; x < size; x++)
        {
            for (int y = 0; y < size; y++)
            {
                picture.SetPixel(x, y, x < opaqueBelow ? color : Clear);
            }
        }
        return picture;
    }

    /// <summary>
    /// A painting board at the origin: on a 60x60 picture grey left of x = 30 with a blue cover that
    /// no stroke completes, or blank over the cover given.
    /// </summary>
    static DrawnFinal Board(DrawnFinal.MODE mode, Texture2D cover = null)
    {
        GameObject board = Make("board");
        Texture2D picture = Picture(60, 30, Grey);
        // When a cover is passed, the renderer starts with no sprite, so the later Pixel reads
        // depend on the board setting one itself.
        board.AddComponent<SpriteRenderer>().sprite = cover == null ? Sprite.Create(picture, default, default) : null;
        DrawnFinal drawn = board.AddComponent<DrawnFinal>();
        (drawn.mode, drawn.R, drawn.fixCicle, drawn.myColor, drawn.coverTex, drawn.thing2Checks) = (mode, 10, 100, Red, cover ?? Picture(60, 30, new Color(0, 0, 1)), null);
        Host.Frame();
        return drawn;
    }

    static Color Pixel(DrawnFinal board, int x, int y) => board.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(x, y);

    /// <summary>Paints with the pointer from one point to another, in pixels from the board's centre.</summary>
    static void Stroke(float fromX, float fromY, float toX, float toY)
    {
        Host.Press(fromX, fromY);
        Host.Move(toX, toY);
        Host.Frame();
        Host.Release();
    }

    [Fact]
    public void UncoveringThePictureWinsThenThePenErasesIt()
    {
        DrawnFinal board = Board(DrawnFinal.MODE.TEXT, cover: Picture(40, 40, Red));
        GameObject eraser = Make("eraser");
        (board.pen1, board.objectVisible, board.winEffect, board.effect, board.effect1) = (eraser.transform, Make("crayon"), Make("Win"), Make("Sparkle"), Make("Shine"));
        (board.currentObject, board.currentObject1, board.actionNext, board.actionNext1) = (Make("hint"), Make("hint1"), Make("next", active: false), Make("next1", active: false));
        // The three sweeps run along picture rows 15, 30 and 45. After the first, a pixel ten rows
        // below it is already red while row 30 still reads alpha 0.002, and the win only follows
        // the third sweep.
        Stroke(-25, -15, 25, -15);
        Assert.Equal(Red, Pixel(board, 20, 5));
        Assert.Equal(0.002f, Pixel(board, 20, 30).a);
        Stroke(-25, 0, 25, 0);
        Assert.False(board.actionNext.activeSelf);
        Stroke(-25, 15, 25, 15);
        Assert.True(board.actionNext.activeSelf && board.currentObject == null && GameObject.Find("Win(Clone)") != null && Sparkled);
        Assert.False(board.objectVisible.activeSelf);
        Host.Run(0.6f);
        Assert.Equal(DrawnFinal.MODE.DEL, board.mode);

        // The eraser is moved by its transform rather than the pointer. Dividing by 100 turns the
        // pixel offsets -25 to 25 into world units, and it walks the same three rows as the
        // strokes, one frame per position.
        foreach (float y in new[] { -0.15f, 0, 0.15f })
        {
            Assert.False(board.actionNext1.activeSelf);
            for (int x = -25; x <= 25; x += 5)
            {
                eraser.transform.position = new Vector3(x / 100f, y);
                Host.Frame();
            }
        }
        Host.Frame();
        Assert.True(board.actionNext1.activeSelf && GameObject.Find("Shine(Clone)") != null);
        Assert.False(board.currentObject1.activeSelf);
        Assert.Equal(new Color(1, 1, 1, 0.002f), Pixel(board, 0, 0));
    }

    [Fact]
    public void StampKeepsTheBoardUnderItsClearPixels()
    {
        DrawnFinal board = Board(DrawnFinal.MODE.ADDTEXT);
        board.muc = Picture(10, 10, Red);
        for (int x = 0; x < 5; x++)
        {
            board.muc.SetPixel(x, 0, Clear);
        }
        // A tap at the centre puts stamp row 0 on picture row 25, so the stamp spans columns and
        // rows 25 to 34. (26, 25) falls under a clear stamp pixel and keeps the grey beneath,
        // while (32, 25) and (26, 26) turn red.
        Host.Tap(0, 0);
        Assert.Equal(Grey, Pixel(board, 26, 25));
        Assert.Equal(Red, Pixel(board, 32, 25));
        Assert.Equal(Red, Pixel(board, 26, 26));
        // A tap 28 pixels left lays the stamp over the picture's left edge, where (0, 30) turns
        // red. The tap at (50, -50) lands off the picture and must not fail.
        Host.Tap(-28, 0);
        Host.Tap(50, -50);
        Assert.Equal(Red, Pixel(board, 0, 30));
    }

    [Theory, InlineData(DrawnFinal.MODE.CO), InlineData(DrawnFinal.MODE.BIGCO), InlineData(DrawnFinal.MODE.DEL)]
    public void BrushPaintsOnlyThePictureAndTheBigBrushReachesFurther(DrawnFinal.MODE mode)
    {
        DrawnFinal board = Board(mode);
        Stroke(-10, 0, 0, 0);
        // At (20, 25), on the stroke, DEL leaves black at alpha 0.02 and the other modes leave
        // red. (20, 1), 29 rows from the line, turns red only under BIGCO. (32, 25), in the clear
        // half, stays at alpha 0 except under DEL.
        Assert.Equal(mode == DrawnFinal.MODE.DEL ? new Color(0, 0, 0, 0.02f) : Red, Pixel(board, 20, 25));
        Assert.Equal(mode == DrawnFinal.MODE.BIGCO ? Red : Grey, Pixel(board, 20, 1));
        Assert.Equal(mode == DrawnFinal.MODE.DEL ? 0.02f : 0, Pixel(board, 32, 25).a);
    }

    [Fact]
    public void RainbowBrushPicksANewColourEveryTwentiethOfASecond()
    {
        DrawnFinal board = Board(DrawnFinal.MODE.SEVEL);
        Color first = board.myColor;
        Host.Run(0.06f);
        Assert.NotEqual(first, board.myColor);
        Stroke(-10, 0, 0, 0);
        Assert.NotEqual(Grey, Pixel(board, 20, 25));
    }

    [Fact]
    public void BoundBrushesTintTheEdgeOfTheStroke()
    {
        DrawnFinal board = Board(DrawnFinal.MODE.YELLOWBOUND);
        Stroke(-10, 0, 0, 0);
        Assert.Equal(Red, Pixel(board, 20, 30));
        Assert.Equal(Color.yellow, Pixel(board, 20, 34));

        board.mode = DrawnFinal.MODE.INVISIONBOUND;
        Stroke(-10, -20, 0, -20);
        Assert.Equal(Red, Pixel(board, 20, 5));
        Assert.Equal(new Color(1.1f, 0.1f, 0.1f, 0.8f), Pixel(board, 13, 8));
        Assert.Equal(new Color(1.2f, 0.2f, 0.2f, 0.5f), Pixel(board, 20, 10));
    }

    [Fact]
    public void PaintingWaitsForItsGateAndAReleaseEndsTheStroke()
    {
        DrawnFinal board = Board(DrawnFinal.MODE.CO);
        GameObject gate = Make("gate", active: false);
        board.thing2Checks = new[] { gate };
        Stroke(-10, 0, 0, 0);
        Assert.Equal(Grey, Pixel(board, 20, 25));
        gate.SetActive(true);
        Stroke(-10, 20, 0, 20);
        Assert.Equal(Red, Pixel(board, 20, 45));
        // This zero-length stroke paints a dot at (10, 10). (15, 25) lies near the line from the
        // previous stroke's end at (30, 50) to that dot and stays grey, so the new press does not
        // join the old stroke.
        Stroke(-20, -20, -20, -20);
        Assert.Equal(Grey, Pixel(board, 15, 25));
        Assert.Equal(Red, Pixel(board, 5, 5));
    }

    [Fact]
    public void BoardCallsAndColourTestsDoWhatTheySay()
    {
        DrawnFinal board = Board(DrawnFinal.MODE.TEXT, cover: Picture(40, 40, Red));
        board.setCoverText(Picture(40, 40, Grey));
        Stroke(-10, 0, 0, 0);
        Assert.Equal(Grey, Pixel(board, 20, 20));
        // changeAllText with a 10 by 10 texture changes (5, 5) but leaves (20, 20) as it was;
        // clearEraseTex then turns that pixel white at alpha 0.002.
        board.changeAllText(Picture(10, 10, Red));
        Assert.Equal(Red, Pixel(board, 5, 5));
        Assert.Equal(Grey, Pixel(board, 20, 20));
        board.clearEraseTex();
        Assert.Equal(new Color(1, 1, 1, 0.002f), Pixel(board, 20, 20));
        Sprite sprite = Sprite.Create(null, default, default);
        board.SetText(sprite);
        Assert.Same(sprite, board.GetComponent<SpriteRenderer>().sprite);

        Assert.True(ColorDes.Compare(Red, new Color(0.95f, 0.05f, 0)));
        Assert.False(ColorDes.Compare(Red, Grey));
        Assert.False(ColorDes.CompareValue(Red, Red, 0));
        Assert.True(ColorDes.CompareValue(Red, Grey, 0.9f));
        Assert.Equal(0.75f, ColorDes.ColorFaceUp(new Color(0, 0, 0, 0.25f)).a);
        Assert.Equal(1, ColorDes.ColorFaceUp(Red).a);
    }
}
