/*
 * Tracks and displays a persistent rank and its experience. The rank is kept in PlayerPrefs as the
 * int "Patente" and experience as the float "Experiencia", and both are read straight from
 * PlayerPrefs every frame, so any write to those keys shows up on the next frame. Start hides all
 * fourteen badge objects and then shows the one for the saved rank. Each Update draws the
 * experience text and bar, promotes the rank once the threshold is reached, and then runs a
 * per-rank chain that sets the threshold, the animator's Patente integer and the visible badge.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controlador_patentes : MonoBehaviour {

    /// <summary>
    /// Label that shows current experience over the threshold, for example 300/450.
    /// </summary>
    public Text XP;
    /// <summary>
    /// Bar whose fill is experience divided by the threshold. Image clamps fillAmount to 0..1, so
    /// any surplus at rank 13 still shows as a full bar.
    /// </summary>
    public Image BarraXP;
    /// <summary>
    /// Experience needed to leave the current rank. The code sets it only for ranks 1 to 13. At
    /// rank 0 it keeps whatever value it already held, such as the one set in the Inspector.
    /// </summary>
    public float XpForLevel;

    /// <summary>
    /// Badge objects. Pt belongs to rank 0 and PtN to rank N, up to Pt13. Each rank's branch shows
    /// its own badge and hides only the one just below it.
    /// </summary>
    public GameObject Pt;
    public GameObject Pt1;
    public GameObject Pt2;
    public GameObject Pt3;
    public GameObject Pt4;
    public GameObject Pt5;
    public GameObject Pt6;
    public GameObject Pt7;
    public GameObject Pt8;
    public GameObject Pt9;
    public GameObject Pt10;
    public GameObject Pt11;
    public GameObject Pt12;
    public GameObject Pt13;
    /// <summary>
    /// Receives the rank in its Patente integer parameter. Ranks 0 and 1 both set it to 1.
    /// </summary>
    public Animator Patentes;
    void Start () {
        // Every badge is hidden first because the branches below hide only the previous badge. For
        // a saved rank of 5, this leaves Pt5 as the only badge shown.
        Pt.SetActive (false);
        Pt1.SetActive (false);
        Pt2.SetActive (false);
        Pt3.SetActive (false);
        Pt4.SetActive (false);
        Pt5.SetActive (false);
        Pt6.SetActive (false);
        Pt7.SetActive (false);
        Pt8.SetActive (false);
        Pt9.SetActive (false);
        Pt10.SetActive (false);
        Pt11.SetActive (false);
        Pt12.SetActive (false);
        Pt13.SetActive (false);

        // A save without the key starts at rank 0.
        if (!PlayerPrefs.HasKey ("Patente")) {
            PlayerPrefs.SetInt ("Patente", 0);
        }

        // Any rank below 1 uses the Pt badge and animator value 1.
        if (PlayerPrefs.GetInt ("Patente") < 1) {
            Patentes.SetInteger ("Patente", 1);
            Pt.SetActive (true);
        }
        // Each branch sets its rank's threshold, copies the rank into the animator and swaps the
        // previous badge for its own. From 675 to 38923, each threshold is about 1.5 times the one
        // before (450 × 1.5 = 675, 675 × 1.5 ≈ 1012); rank 13 jumps to 80000.
        if (PlayerPrefs.GetInt ("Patente") == 1) {
            XpForLevel = 450f;
            Patentes.SetInteger ("Patente", 1);
            Pt.SetActive (false);
            Pt1.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 2) {
            XpForLevel = 675;
            Patentes.SetInteger ("Patente", 2);
            Pt1.SetActive (false);
            Pt2.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 3) {
            XpForLevel = 1012;
            Patentes.SetInteger ("Patente", 3);
            Pt2.SetActive (false);
            Pt3.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 4) {
            XpForLevel = 1518;
            Patentes.SetInteger ("Patente", 4);
            Pt3.SetActive (false);
            Pt4.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 5) {
            XpForLevel = 2278;
            Patentes.SetInteger ("Patente", 5);
            Pt4.SetActive (false);
            Pt5.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 6) {
            XpForLevel = 3417;
            Patentes.SetInteger ("Patente", 6);
            Pt5.SetActive (false);
            Pt6.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 7) {
            XpForLevel = 5125;
            Patentes.SetInteger ("Patente", 7);
            Pt6.SetActive (false);
            Pt7.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 8) {
            XpForLevel = 7688;
            Patentes.SetInteger ("Patente", 8);
            Pt7.SetActive (false);
            Pt8.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 9) {
            XpForLevel = 11533;
            Patentes.SetInteger ("Patente", 9);
            Pt8.SetActive (false);
            Pt9.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 10) {
            XpForLevel = 17299;
            Patentes.SetInteger ("Patente", 10);
            Pt9.SetActive (false);
            Pt10.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 11) {
            XpForLevel = 25949;
            Patentes.SetInteger ("Patente", 11);
            Pt10.SetActive (false);
            Pt11.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 12) {
            XpForLevel = 38923;
            Patentes.SetInteger ("Patente", 12);
            Pt11.SetActive (false);
            Pt12.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 13) {
            XpForLevel = 80000;
            Patentes.SetInteger ("Patente", 13);
            Pt12.SetActive (false);
            Pt13.SetActive (true);
        }
    }
  

    void Update () {
        // Text and bar are drawn before the promotion check. On the frame a rank is gained they
        // still show the old threshold, such as 500/450, and they catch up on the next frame.
        // Missing experience reads as 0, which shows as 0/450 at rank 1.
        XP.text = "" + PlayerPrefs.GetFloat ("Experiencia") + "/" + XpForLevel;
        BarraXP.fillAmount = PlayerPrefs.GetFloat ("Experiencia") / XpForLevel;
        // A rank-up subtracts the threshold and keeps the remainder. At rank 1 with 500
        // experience, 50 stays and the rank becomes 2. Only one rank is gained per frame, and a
        // larger surplus rolls over on later frames.
        // Rank 13 is the top: there the experience only adds up.
        if (PlayerPrefs.GetFloat ("Experiencia") >= XpForLevel && PlayerPrefs.GetInt ("Patente") < 13) {
            PlayerPrefs.SetFloat ("Experiencia", PlayerPrefs.GetFloat ("Experiencia") - XpForLevel);
            PlayerPrefs.SetInt ("Patente", PlayerPrefs.GetInt ("Patente") +1);

        }
        // This is the same chain as in Start, run every frame, so a promotion made just above gets
        // its badge, threshold and animator value in the same frame. Hiding only the previous
        // badge is enough here because promotion moves one rank at a time: going from 3 to 4 hides
        // Pt3 and shows Pt4.
        if (PlayerPrefs.GetInt ("Patente") < 1) {
            Patentes.SetInteger ("Patente", 1);
            Pt.SetActive (true);
        }


        if (PlayerPrefs.GetInt ("Patente") == 1) {
            XpForLevel = 450f;
            Patentes.SetInteger ("Patente", 1);
            Pt.SetActive (false);
            Pt1.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 2) {
            XpForLevel = 675;
            Patentes.SetInteger ("Patente", 2);
            Pt1.SetActive (false);
            Pt2.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 3) {
            XpForLevel = 1012;
            Patentes.SetInteger ("Patente", 3);
            Pt2.SetActive (false);
            Pt3.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 4) {
            XpForLevel = 1518;
            Patentes.SetInteger ("Patente", 4);
            Pt3.SetActive (false);
            Pt4.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 5) {
            XpForLevel = 2278;
            Patentes.SetInteger ("Patente", 5);
            Pt4.SetActive (false);
            Pt5.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 6) {
            XpForLevel = 3417;
            Patentes.SetInteger ("Patente", 6);
            Pt5.SetActive (false);
            Pt6.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 7) {
            XpForLevel = 5125;
            Patentes.SetInteger ("Patente", 7);
            Pt6.SetActive (false);
            Pt7.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 8) {
            XpForLevel = 7688;
            Patentes.SetInteger ("Patente", 8);
            Pt7.SetActive (false);
            Pt8.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 9) {
            XpForLevel = 11533;
            Patentes.SetInteger ("Patente", 9);
            Pt8.SetActive (false);
            Pt9.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 10) {
            XpForLevel = 17299;
            Patentes.SetInteger ("Patente", 10);
            Pt9.SetActive (false);
            Pt10.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 11) {
            XpForLevel = 25949;
            Patentes.SetInteger ("Patente", 11);
            Pt10.SetActive (false);
            Pt11.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 12) {
            XpForLevel = 38923;
            Patentes.SetInteger ("Patente", 12);
            Pt11.SetActive (false);
            Pt12.SetActive (true);
        }
        if (PlayerPrefs.GetInt ("Patente") == 13) {
            XpForLevel = 80000;
            Patentes.SetInteger ("Patente", 13);
            Pt12.SetActive (false);
            Pt13.SetActive (true);
        }

    }
    public void OK (){
    }



}
