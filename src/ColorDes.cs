/*
 * Static color helpers: one raises alpha by 0.5, and two treat colors as equal when their RGB
 * difference is short, ignoring alpha.
 */
using UnityEngine;

public class ColorDes : MonoBehaviour
{
    public Color a, b;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static Color ColorFaceUp(Color input)
    {
        if(input.a<1)
        {
            // For example, alpha 0.2 becomes 0.7, and alpha 1 or more is returned unchanged.
            input.a += 0.5f;
        }
        return input;
    }

    public static bool Compare(Color x, Color y)
    {
        Color diff = x - y;
        // A difference of (0.05, 0.05, 0.05) has length about 0.087, which is under 0.1, so the
        // colors match.
        if (new Vector3(diff.r, diff.g, diff.b).magnitude < 0.1f)
        {
            return true;
        }
        return false;
    }

    public static bool CompareValue(Color x, Color y, float f)
    {
        Color diff = x - y;
        if (new Vector3(diff.r, diff.g, diff.b).magnitude < f)
        {
            return true;
        }
        return false;
    }
}
