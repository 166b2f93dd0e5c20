/*
 * Paints into a copy of this sprite's texture as the mouse or a pen transform moves, then checks
 * how far the drawing has got. Start builds eraseTex from the sprite's texture, or from a
 * near-transparent white texture the size of coverTex when there is no sprite, and shows eraseTex
 * in place of the sprite. Each Update maps the position to texel coordinates. In ADDTEXT mode it
 * stamps muc there; in the other modes it paints a capsule along the segment from the last
 * position to the current one, in the way the mode sets. Afterwards it samples the texture, first
 * until it matches coverTex closely enough and then until it is almost transparent, and starts
 * effects once at the end of each phase.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DrawnFinal : MonoBehaviour
{
    /// <summary>
    /// Selects how Update writes pixels. ADDTEXT stamps muc and TEXT reveals coverTex. DEL paints
    /// faint black. YELLOWBOUND and INVISIONBOUND recolour with shaded edges. CO, BIGCO and SEVEL
    /// paint myColor: BIGCO uses three times the radius, and in SEVEL mode changeBrushColor gives a
    /// new random colour every 0.05 s.
    /// </summary>
    public enum MODE
    {
        TEXT,
        ADDTEXT,
        CO,
        BIGCO,
        DEL,
        SEVEL,
        YELLOWBOUND,
        INVISIONBOUND
    }
    public MODE mode;
    /// <summary>
    /// muc is the stamp that ADDTEXT copies onto eraseTex, centred on the pointer.
    /// </summary>
    [Header("4 add(add text)")]
    public Texture2D muc;

    /// <summary>
    /// In TEXT mode it supplies the pixels that get revealed, checkFill compares eraseTex against
    /// it, and it sets the size of the blank texture when the sprite is empty.
    /// </summary>
    [Header("4 drawn(-_-)")]
    public Texture2D coverTex;

    /// <summary>
    /// Update does nothing unless this array is null or at least one of its objects is active
    /// itself.
    /// </summary>
    [Header("just active if things active:")]
    public GameObject[] thing2Checks;
    /// <summary>
    /// Brush radius in texels. R / 2 is also subtracted when positions are mapped to texels.
    /// </summary>
    public int R = 30;
    public Color myColor;
    public Transform pen;
    public Transform pen1;
    private Vector3 adjust;
    private SpriteRenderer render;
    /// <summary>
    /// While true, the next painted frame sets from equal to to, so a new stroke starts with a dot
    /// and no line is drawn back to the last stroke's end.
    /// </summary>
    private bool inReset = true;
    private Texture2D eraseTex;
    private Texture2D currentTex;

    bool isClear;
    bool isFill;
    Vector3 from;
    Vector3 to;
    public GameObject winEffect;
    public GameObject myPen;

    public GameObject actionNext;
    public GameObject actionNext1;
    public GameObject currentObject;
    public GameObject currentObject1;
    public GameObject currentObject2;

    public GameObject objectVisible;

    public GameObject effect;
    public GameObject effect1;

    public AudioClip audioClip;

    /// <summary>
    /// Texels per world unit in the painting modes; ADDTEXT always uses 100.
    /// </summary>
    public int fixCicle;

    /// <summary>
    /// checkEnd moves Update from the fill phase to the clear phase, and clearEnded makes the
    /// clear-phase actions run only once.
    /// </summary>
    bool clearEnded;
    bool checkEnd;
    // Use this for initialization
    void Start()
    {
        isFill = false;
        checkEnd = false;
        clearEnded = false;
        myColor.a = 1;
        render = GetComponent<SpriteRenderer>();
        if (render.sprite == null && coverTex != null)
        {
            // Each texel is white with alpha 0.002, which is below checkClear's 0.02 threshold, so
            // a blank texture already counts as clear.
            currentTex = new Texture2D(coverTex.width, coverTex.height);
            for (int i = 0;i < coverTex.width; i++)
            {
                for (int j = 0; j < coverTex.height; j++)
                {
                    currentTex.SetPixel(i, j, new Color(1,1,1,0.002f));

                }
            }
            currentTex.Apply();
        }
        else
        {
            // The sprite's texture is only read from here; its pixels are copied into a separate
            // eraseTex, so painting changes eraseTex and not this texture.
            currentTex = render.sprite.texture;
            currentTex.Apply();
        }
        if (eraseTex == null)
        {
            eraseTex = new Texture2D(currentTex.width, currentTex.height);
        }
        eraseTex.SetPixels(currentTex.GetPixels());
        eraseTex.Apply();
        // The pivot is centred, which is why position mapping adds half the texture width and
        // height to the offset from transform.position.
        render.sprite = Sprite.Create(eraseTex, new Rect(0, 0, currentTex.width, currentTex.height), new Vector2(0.5f, 0.5f));
        // Starts after 0.05 s and repeats every 0.05 s; it changes the colour only in SEVEL mode.
        InvokeRepeating("changeBrushColor", 0.05f, 0.05f);
        Debug.Log("Color:" + eraseTex.GetPixel(0,0));
    }

    public void setAdjust(Vector3 v)
    {
        adjust = v;
    }

    public void setCoverText(Texture2D cover)
    {
        isFill = false;
        coverTex = cover;
    }
    /// <summary>
    /// Ignores bo and sets the stroke start from the pointer at 10 texels per unit. For example,
    /// with the pointer 1.5 units right of centre, width 200 and R 30, i = 15 + 100 - 15 = 100.
    /// </summary>
    public void setCanClear(bool bo)
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos = (pos - transform.position);
        int i = (int)((pos.x) * 10) + eraseTex.width / 2 - R / 2;
        int j = (int)((pos.y) * 10) + eraseTex.height / 2 - R / 2;
        from.x = i;
        from.y = j;
    }

    /// <summary>
    /// Works like setCanClear but at 100 texels per unit, so the same 1.5 units gives 150 + 100 -
    /// 15 = 235.
    /// </summary>
    public void setCanFill(bool bo)
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos = (pos - transform.position);
        int i = (int)((pos.x) * 100) + eraseTex.width / 2 - R / 2;
        int j = (int)((pos.y) * 100) + eraseTex.height / 2 - R / 2;
        from.x = i;
        from.y = j;
    }

    public void setFrom(Vector3 v)
    {
        from = v;
    }

    bool checkActive()
    {
        if (thing2Checks == null)
        {
            return true;
        }
        foreach (GameObject go in thing2Checks)
        {
            if (go.activeSelf)
            {
                return true;
            }
        }
        return false;
    }
    // Update is called once per frame
    void Update()
    {
        if (!checkActive())
        {
            return;
        }
        // Without a pen, painting needs the left button held, and releasing it marks a new stroke.
        // With a pen, painting follows the pen every frame.
        if (pen == null) { 
            if (!Input.GetMouseButton(0))
            {
                if(!inReset)
                    inReset = true;
                return;
            }
        }
        if (mode == MODE.ADDTEXT)
        {
            // This local R shadows the field, and (int)1 / 2 is 0, so the stamp gets no offset.
            float R = 1f;
            Vector3 pos;
            if(pen == null)
            {
                pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            } else
            {
                pos = pen.transform.position;
            }
            pos = (pos - transform.position);
            int i = (int)((pos.x) * 100) + eraseTex.width / 2 - (int)R / 2;
            int j = (int)((pos.y) * 100) + eraseTex.height / 2 - (int)R / 2;
            // Keeps the centre on the texture and limits the stamp to the space left before each
            // edge, so a stamp at or past an edge is clipped or empty.
            i = Mathf.Clamp(i, 0, eraseTex.width);
            j = Mathf.Clamp(j, 0, eraseTex.height);
            // Example: width 512, i = 500 and muc 64 wide gives min(12, 1000) = 12, so a 12-texel
            // strip from 494 to 506 is stamped. At i = 10 it gives min(502, 20) = 20, which starts
            // at texel 0.
            int nx = Mathf.Clamp(muc.width, 0, Mathf.Min(eraseTex.width - i, 2 * i));
            int ny = Mathf.Clamp(muc.height, 0, Mathf.Min(eraseTex.height - j, 2 * j));
            Debug.Log(nx + "," + ny);
            // The stamp is read from muc's bottom-left corner, so a clipped stamp keeps its
            // lower-left part.
            Color[] co = muc.GetPixels(0,0, nx, ny, 0);
            Color[] tempP = eraseTex.GetPixels(i - nx/2, j- ny / 2, nx, ny, 0);
            // Only fully transparent stamp texels keep what is underneath. Every other texel
            // replaces the texture outright, without blending.
            for (int k=0; k < co.Length; k++)
            {
                if(co[k].a == 0)
                {
                    co[k] = tempP[k];
                }
            }
            eraseTex.SetPixels(i - nx / 2, j - ny / 2, nx, ny, co, 0);
            eraseTex.Apply();
        } else
        {
            Vector3 pos;
            if (pen == null)
            {
                pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            else
            {
                pos = pen.transform.position;
            }
            pos = (pos - transform.position);
            // Example: fixCicle 100, pos.x 0.5, width 512 and R 30 give 50 + 256 - 15 = 291.
            int i = (int)((pos.x) * fixCicle) + eraseTex.width / 2 - R / 2;
            int j = (int)((pos.y) * fixCicle) + eraseTex.height / 2 - R / 2;
            to.x = i;
            to.y = j;
            if (inReset)
            {
                from.x = to.x;
                from.y = to.y;
                inReset = false;
            }
            // The big brush reaches three times as far, so its rectangle is padded as far.
            float radius = mode == MODE.BIGCO ? R * 3 : R;
            // Bounding box of the segment widened by the radius and clamped to the texture. For
            // example, from (100,100) to (120,100) with R 30 gives x 70 to 150 and y 70 to 130, an
            // 80 by 60 block.
            int minY = (int)Mathf.Clamp(Mathf.Min(from.y, to.y) - radius, 0, eraseTex.height);
            int minX = (int)Mathf.Clamp(Mathf.Min(from.x, to.x) - radius, 0, eraseTex.width);
            float maxY = Mathf.Clamp(Mathf.Max(from.y, to.y) + radius, 0, eraseTex.height);
            float maxX = Mathf.Clamp(Mathf.Max(from.x, to.x) + radius, 0, eraseTex.width);
            int diffHorizontal = (int)(maxX - minX);
            int diffVertical = (int)(maxY - minY);
            // Using R + 1 lets texels whose centres lie up to R + 1 from the segment through;
            // BIGCO uses 3R + 1.
            float radiusSqr = (R + 1) * (R + 1);
            if(mode == MODE.BIGCO)
            {
                radiusSqr = (R * 3 + 1) * (R * 3 + 1);
            }

            Color[] colors = eraseTex.GetPixels(minX, minY, diffHorizontal, diffVertical, 0);
            // Same array, not a copy: outside TEXT mode, coverColors and colors are one buffer.
            Color[] coverColors = colors;
            if (mode == MODE.TEXT)
            {
                // Reads the same rectangle from coverTex, so the two blocks line up texel for
                // texel. This needs coverTex to be at least as large as eraseTex.
                coverColors = coverTex.GetPixels(minX, minY, diffHorizontal, diffVertical, 0);
            }
            // In TEXT mode this near-transparent black is written wherever the cover is fully
            // transparent.
            Color color = new Color(0, 0, 0, 0.002f);
            Vector2 startPoint = new Vector2(minX, minY);
            for(int y = 0; y < diffVertical; y++)
            {
                for(int x = 0; x < diffHorizontal; x++)
                {
                    // Distance is measured from the texel centre to the nearest point on the
                    // segment, so the painted area is a capsule joining the two positions.
                    Vector2 p = new Vector2(x, y) + startPoint;
                    Vector2 pp = p + new Vector2(0.5f, 0.5f);

                    // Check distance is within 2d circle radius
                    var segment = pp - NearestPointStrict(new Vector2(from.x, from.y), new Vector2(to.x, to.y), pp);
                    // Use sqrMagnitude as it's faster than magnitude (no sqrt)
                    var distanceSqr = segment.sqrMagnitude;
                    if (distanceSqr > radiusSqr)
                    { 
                        continue;
                    }
                    switch (mode)
                    {
                        case MODE.TEXT:
                            if (audioClip != null)
                            {
                                AudioManager.audioManager.PlaySingle(audioClip, true);
                            }
                            // Opaque cover texels are copied exactly, so checkFill's exact
                            // comparison sees them as equal.
                            if (coverColors[y * diffHorizontal + x].a != 0)
                            {
                                colors[y * diffHorizontal + x] = coverColors[y * diffHorizontal + x];
                            } else
                            {
                                colors[y * diffHorizontal + x] = color;
                            }
                            break;
                        case MODE.DEL:
                            // Every texel inside the brush becomes black with alpha 0.02. That is
                            // not above checkClear's 0.02 threshold, so erased areas count as
                            // clear.
                            color = new Color(0, 0, 0, 0.02f);
                            distanceSqr = GaussFalloff(Mathf.Sqrt(distanceSqr), R);
                            if (distanceSqr > 0)
                            {
                            }
                            else
                            {
                                color = colors[y * diffHorizontal + x];
                            }
                            colors[y * diffHorizontal + x] = color;
                            break;
                        // Texels where ColorDes.Compare returns false and the falloff is under
                        // 0.05, that is beyond about 0.76 R from the segment, turn yellow; the
                        // other texels get myColor. Only texels with alpha above 0.1 change, so
                        // the transparent background stays as it is.
                        case MODE.YELLOWBOUND:
                            this.myColor.a = 1;
                            color = this.myColor;
                            color.a = 1;
                            distanceSqr = GaussFalloff(Mathf.Sqrt(distanceSqr), R);
                            if (distanceSqr > 0)
                            {
                                if (!ColorDes.Compare(colors[y * diffHorizontal + x], this.myColor))
                                {
                                    if(distanceSqr < 0.05)
                                    {
                                        color = Color.yellow;
                                    }
                                }
                            }
                            else
                            {
                                color = colors[y * diffHorizontal + x];
                            }
                            if(colors[y * diffHorizontal + x].a > 0.1f)
                            {
                                colors[y * diffHorizontal + x] = color;
                            }
                            break;
                        // Texels where Compare returns true go through ColorDes.ColorFaceUp. For
                        // the other texels, beyond about 0.24 R (falloff under 0.8) the colour is
                        // lightened by 0.1 with alpha 0.8, and beyond about 0.52 R (under 0.3) it
                        // is lightened by 0.2 with alpha 0.5, which overrides the first step.
                        case MODE.INVISIONBOUND:
                            this.myColor.a = 1;
                            color = this.myColor;
                            color.a = 1;
                            distanceSqr = GaussFalloff(Mathf.Sqrt(distanceSqr), R);
                            if (distanceSqr > 0)
                            {
                                if (ColorDes.Compare(colors[y * diffHorizontal + x], this.myColor))
                                {
                                    color = ColorDes.ColorFaceUp(color);
                                }
                                else
                                {
                                    if(distanceSqr < 0.8f)
                                    {
                                        color.r = this.myColor.r + 0.1f;
                                        color.g = this.myColor.g + 0.1f;
                                        color.b = this.myColor.b + 0.1f;
                                        color.a = 0.8f;
                                    }
                                    if (distanceSqr < 0.3f)
                                    {
                                        color.r = this.myColor.r + 0.2f;
                                        color.g = this.myColor.g + 0.2f;
                                        color.b = this.myColor.b + 0.2f;
                                        color.a = 0.5f;
                                    }
                                }
                            }
                            else
                            {
                                color = colors[y * diffHorizontal + x];
                            }
                            if (colors[y * diffHorizontal + x].a > 0.1f)
                            {
                                colors[y * diffHorizontal + x] = color;
                            }
                            break;
                        // Paints opaque myColor, but only onto texels with alpha above 0.1, so
                        // only what is already drawn gets coloured.
                        default:
                            color = this.myColor;
                            color.a = 1;
                            distanceSqr = GaussFalloff(Mathf.Sqrt(distanceSqr), R);
                            if (distanceSqr > 0)
                            {
                            }
                            else
                            {
                                color = colors[y * diffHorizontal + x];
                            }
                            if (colors[y * diffHorizontal + x].a > 0.1f)
                            {
                                colors[y * diffHorizontal + x] = color;
                            }
                            break;
                    }
                }
            }

            eraseTex.SetPixels(minX, minY, diffHorizontal, diffVertical, colors, 0);
            eraseTex.Apply();
            // The next frame's segment starts where this one ended, which keeps a fast stroke
            // continuous.
            from = to;
        }

        // checkFill runs on every frame that gets past the gates until it succeeds. After that,
        // the completion branch runs once and the clear phase begins.
        if (!checkEnd)
        {
            if (!isFill)
            {
                checkFill();
            }
            else
            {
                checkEnd = true;
                if(currentObject != null)
                {
                    Destroy(currentObject);
                }
                if(effect != null)
                {
                    GameObject effectClone = Instantiate(effect, new Vector3(0, 0), Quaternion.identity);
                    Destroy(effectClone, 5);
                }
                if (actionNext != null)
                {
                    actionNext.SetActive(true);
                }
                // From here on the pen follows pen1 and paints every frame without the mouse.
                // objectVisible must be assigned, and Wait switches to DEL after 0.5 s.
                if (pen1 != null)
                {
                    pen = pen1;
                    objectVisible.SetActive(false);
                    Invoke("Wait", 0.5f);
                }
            }
        } else
        {
            if (!isClear)
            {
                checkClear();
            }
            else
            {
                if (!clearEnded)
                {
                    clearEnded = true;
                    // actionNext1, currentObject1 and effect1 are used without null checks, so
                    // they must be assigned before the texture can clear.
                    actionNext1.SetActive(true);
                    if (currentObject2 != null)
                    {
                        Destroy(currentObject2);
                    }
                    currentObject1.SetActive(false);
                    GameObject effectClone = Instantiate(effect1, transform.position, Quaternion.identity);
                    Destroy(effectClone, 5);
                }
            }
        }
    }
    public void Wait()
    {
        mode = MODE.DEL;
    }

    void changeBrushColor()
    {
        if(mode == MODE.SEVEL)
        {
            myColor = new Color(UnityEngine.Random.Range(0, 1f), UnityEngine.Random.Range(0, 1f), UnityEngine.Random.Range(0, 1f), 1);
        }
    }

    /// <summary>
    /// Uses the same near-transparent white as Start's blank texture.
    /// </summary>
    public void clearEraseTex()
    {
        Color empty = new Color(1, 1, 1, 0.002f);
        for (int i = 0; i < eraseTex.height; i++)
        {
            for (int j = 0; j < eraseTex.width; j++)
            {
                eraseTex.SetPixel(j, i, empty);
            }
        }
        eraseTex.Apply();
    }
    /// <summary>
    /// Samples a grid with steps of one tenth of each dimension; for example, 512 wide gives step
    /// 51 and columns 0 to 510. The texture needs to be at least 10 texels on each side so the
    /// steps are positive. Any sample with alpha above 0.02 fails the check; on success the texture
    /// is reset.
    /// </summary>
    public bool checkClear()
    {
        int stepX = eraseTex.width / 10;
        int stepY = eraseTex.height / 10;
        isClear = true;
        for (int i = 0; i < eraseTex.width; i += stepX)
        {
            for (int j = 0; j < eraseTex.height; j += stepY)
            {
                if (eraseTex.GetPixel(i, j).a > 0.02f)
                {
                    isClear = false;
                    return false;
                }
            }
        }
        clearEraseTex();
        return true;
    }
    /// <summary>
    /// Only samples where coverTex is opaque count. Texels are compared exactly, and on success
    /// coverTex is copied in full, the win effect is spawned, myPen is hidden and a new stroke is
    /// marked.
    /// </summary>
    public bool checkFill()
    {
        int stepX = eraseTex.width / 10;
        int stepY = eraseTex.height / 10;
        isFill = true;
        int differing = 0, opaque = 0;
        for (int i = 0; i < eraseTex.width; i += stepX)
        {
            for (int j = 0; j < eraseTex.height; j += stepY)
            {
                if (coverTex.GetPixel(i, j).a > 0.02f)
                {
                        opaque++;
                    if (eraseTex.GetPixel(i, j) != coverTex.GetPixel(i, j))
                    {
                        differing++;
                    }
                }
            }
        }

        // Example: with 40 opaque samples, 4 differing gives 0.1, which passes, and 5 gives 0.125,
        // which fails.
        float share = (float)differing / opaque;
        if (share > 0.1f)
        {
            isFill = false;
            return false;
        }
        eraseTex.SetPixels(coverTex.GetPixels());
        eraseTex.Apply();
        isFill = true;
        if(isFill)
        {
            if (winEffect != null)
            {
                Instantiate(winEffect, Vector3.zero, Quaternion.identity);
            }
            if(myPen != null)
            {
                myPen.transform.position = Vector3.zero;
                myPen.SetActive(false);
            }
            inReset = true;
        }
        return true;
    }

    static Vector2 Normalize(Vector2 p)
    {
        var magnitude = p.magnitude;
        return p / magnitude;
    }
    /// <summary>
    /// At distance 0 this returns 360^-0.01, about 0.943; at distance R it returns 360^-1.01, about
    /// 0.0026.
    /// </summary>
    static float GaussFalloff(float distance, float inRadius)
    {
        return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));
    }
    /// <summary>
    /// Projects the point onto the unit direction and clamps the result to the segment's length.
    /// For example, with a segment from (0,0) to (10,0) and the point (15,3), the projection 15 is
    /// clamped to 10, which gives (10,0).
    /// </summary>
    static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point)
    {
        var lineDirection = lineEnd - lineStart;
        // A still pen gives a segment of one point, which is its own nearest point.
        if (lineDirection.sqrMagnitude == 0)
        {
            return lineStart;
        }
        var lineDirectionNormalized = Normalize(lineDirection);
        var closestPoint = Vector2.Dot(point - lineStart, lineDirectionNormalized) / Vector2.Dot(lineDirectionNormalized, lineDirectionNormalized);
        return lineStart + (Mathf.Clamp(closestPoint, 0.0f, lineDirection.magnitude) * lineDirectionNormalized);
    }

    public void Reset()
    {
        inReset = true;
    }

    /// <summary>
    /// Copies inputText into eraseTex from (0,0) over inputText's size. Before Start has made
    /// eraseTex, it sets the sprite instead, and Start then uses that sprite as its source.
    /// </summary>
    public void changeAllText(Texture2D inputText)
    {
        if(eraseTex != null)
        {
            for(int i = 0; i < inputText.width; i++)
            {
                for (int j = 0; j < inputText.height; j++)
                {
                    eraseTex.SetPixel(i, j, inputText.GetPixel(i,j));
                }
            }
            eraseTex.Apply();
        } else
        {
            SetText(Sprite.Create(inputText, new Rect(0, 0, inputText.width, inputText.height), new Vector2(0.5f, 0.5f)));
        }
    }

    public void SetText(Sprite inputSprite)
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = inputSprite;
    }
}
