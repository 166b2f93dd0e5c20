/*
 * Holds the game's sound clips and a global volume flag. The first instance is kept in a static
 * for other scripts to use, and any later copy destroys its own GameObject.
 */
using UnityEngine;

public class MainStatic : MonoBehaviour {
    /// <summary>
    /// Static, so its value is shared by every scene and survives scene loads.
    /// </summary>
    public static bool CHECK_VOLUM = true;
    public static MainStatic mainStatic;
    public AudioClip NHAC_NEN;
    public AudioClip BUTTON;
    public AudioClip HOME_LET_GO;
    public AudioClip HOAN_THANH_ACTION;
    public AudioClip NV_CUOI;
    public AudioClip FINISHLV;
    public AudioClip DAMNUOC;
    public AudioClip TIENG_MEO_KEU;
    public AudioClip[] LAM_DUNG_HANH_DONG;

    public AudioClip LAU_MAT;
    public AudioClip LV2_OHNO;
    public AudioClip LV3_NVMOMNOI1;
    public AudioClip LV3_NVMOMNOI2;
    public AudioClip LV3_NVCHINHNOI1;
    public AudioClip LV3_MONAPMATGIAT;
    public AudioClip LV3_NUOCXA;
    public AudioClip LV3_VOINUOC;
    public AudioClip START_MAYGIAT;
    public AudioClip LV3_MAYGIAT_RUN;
    public AudioClip LV4_DONGHO;
    public AudioClip LV4_SAMSET;
    public AudioClip LV5_BINHXIT;
    public AudioClip LV5_ENDGAME;

    void Start()
    {
        // This is done in Start, so another script's Awake may see mainStatic still null.
        if (mainStatic == null)
        {
            mainStatic = this;
        }
        else if (mainStatic != this)
            Destroy(gameObject);
        DontDestroyOnLoad(gameObject); //Sets this to not be destroyed when reloading scene
    }
}
