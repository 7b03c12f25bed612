/*
 * Runs one rescue level: it counts rescued civilians, keeps a level clock, and ends the level in a
 * win, a death, a lost civilian or a timeout. Start resets the shared PlayerPrefs flags "Refem"
 * and "Morto", shows one icon per required civilian and unpauses time. Update reads those flags
 * each frame, moves the clock down or up depending on ResgateTempo, and checks for a timeout.
 * OnTriggerEnter counts each "Resgatado" object that enters this object's trigger. Once cont
 * reaches maximo, the reward is added to the saved "Money" total, stars are stored through
 * MadLevelManager and time is frozen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Resgate : MonoBehaviour
{
    public GameObject Panel,Estrela_1,Estrela_2,Estrela_3, Refem1, Refem2, Refem3, Refem4, Refem5, TextoResgatou;
    /// <summary>
    /// ResgateTempo true makes time count down toward a timeout; false makes it count up from its
    /// starting value. Resgatou is set on every end state and stops both the clock and the timeout
    /// check.
    /// </summary>
    public bool Resgatou, ResgateTempo;
    /// <summary>
    /// Star thresholds in seconds, compared against time: in count-down mode more remaining time
    /// earns more stars, and in count-up mode less elapsed time does.
    /// </summary>
    public float TresEstrelas, DuasEstrelas, UmaEstrela;
    public TextMesh Tempo;
    public Text TempoPanel, NomeTime, Money,Civil;
    /// <summary>
    /// Whole seconds of time, truncated toward zero (12.9 gives 12), shown on both clock texts and
    /// used as the reward multiplier.
    /// </summary>
    int TempoInteiro;
    public float time = 20f;
    /// <summary>
    /// maximo is the number of civilians the level needs and cont the number rescued so far.
    /// DinheiroFase is the reward per whole second and is replaced by the product when the level is
    /// won.
    /// </summary>
    public int maximo, cont, DinheiroFase;
    Color CorResgatado;

    // Start is called before the first frame update
    void Start()
    {
        // Clears flags that other objects set on a death or a lost civilian, so a value left from
        // an earlier run cannot end this level on its first frame.
        PlayerPrefs.SetInt("Refem", 0);
        PlayerPrefs.SetInt("Morto", 0);
        // Undoes the freeze that every end state applies, since Time.timeScale is global and
        // carries over between scene loads.
        Time.timeScale = 1f;
        Panel.gameObject.SetActive(false);
        Estrela_1.gameObject.SetActive(false);
        Estrela_2.gameObject.SetActive(false);
        Estrela_3.gameObject.SetActive(false);
        // Icons are enabled in order up to maximo. For example, maximo 3 turns on Refem1 to Refem3
        // and leaves Refem4 and Refem5 as they were.
        if (maximo >= 1)
        {
            Refem1.SetActive(true);
            // Color is a struct, so CorResgatado is a copy with its alpha changed, used later to
            // repaint rescued icons. It is only set when maximo is at least 1.
            CorResgatado = Refem1.GetComponent<SpriteRenderer>().color;
            CorResgatado.a = 100f;
            if (maximo >= 2)
            {
                Refem2.SetActive(true);
                if (maximo >= 3)
                {
                    Refem3.SetActive(true);
                    if (maximo >= 4)
                    {
                        Refem4.SetActive(true);
                        if (maximo >= 5)
                        {
                            Refem5.SetActive(true);
                        }
                    }
                }
            }

        }
        Civil.text = "Mission: Save " + maximo + " Civil";
        // Shows the banner text for eight seconds at level start.
        StartCoroutine(ResgatouTexto());
    }

    // Update is called once per frame
    void Update()
    {
        // These two checks do not look at Resgatou. Each one shows the panel with all stars hidden
        // and freezes the game after one second through Pausar.
        if (PlayerPrefs.GetInt("Morto") == 1)
        {
            Resgatou = true;
            NomeTime.text = "YOU ARE DEAD";
            Panel.SetActive(true);
            Estrela_1.gameObject.SetActive(false);
            Estrela_2.gameObject.SetActive(false);
            Estrela_3.gameObject.SetActive(false);
            StartCoroutine(Pausar());
        }

        if (PlayerPrefs.GetInt("Refem") == 1)
        {
            Resgatou = true;
            NomeTime.text = "CIVIL DEAD";
            Panel.SetActive(true);
            Estrela_1.gameObject.SetActive(false);
            Estrela_2.gameObject.SetActive(false);
            Estrela_3.gameObject.SetActive(false);
            StartCoroutine(Pausar());
        }
        //Relogio
        if (ResgateTempo && Resgatou == false)
        {

            // The clock shows whole seconds right away: time 20 becomes about 19.98 after one
            // frame and already displays 19, because the cast truncates.
            time -= Time.deltaTime;
           
            TempoInteiro = (int)time;

            Tempo.text = "" + TempoInteiro;
            TempoPanel.text = "" + TempoInteiro;
        }
        if (ResgateTempo == false && Resgatou == false)
        {

            time += Time.deltaTime;
            
            TempoInteiro = (int)time;

            Tempo.text = "" + TempoInteiro;
            TempoPanel.text = "" + TempoInteiro;
        }
        // A count-up clock that starts above zero only grows, so this timeout comes from
        // count-down mode. The check sits after the tick, so the frame that crosses zero ends the
        // level.
        if (time <= 0 && Resgatou == false)
        {
            NomeTime.text = "TIME OVER";
            TempoPanel.text = "";
            Resgatou = true;
            Panel.SetActive(true);
            Estrela_1.gameObject.SetActive(false);
            Estrela_2.gameObject.SetActive(false);
            Estrela_3.gameObject.SetActive(false);
            StartCoroutine(Pausar());
        }


    }

    /// <summary>
    /// Unity calls this when another collider enters this object's trigger; only objects tagged
    /// "Resgatado" are counted.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Resgatado")
        {
            // The chain below is cumulative. With cont 3 the first three blocks all run: they
            // repaint Refem1 to Refem3, leave Civil on "3 Civilians Rescued" and start the banner
            // coroutine three times.
            cont++;
            if (cont >= 1 )
            {
                Refem1.GetComponent<SpriteRenderer>().color = CorResgatado;
                Civil.text = "1 Civil Rescued";
                StartCoroutine(ResgatouTexto());
            }
            if (cont >= 2)
            {
                Refem2.GetComponent<SpriteRenderer>().color = CorResgatado;
                Civil.text = "2 Civilians Rescued";
                StartCoroutine(ResgatouTexto());
            }
            if (cont >= 3)
            {
                Refem3.GetComponent<SpriteRenderer>().color = CorResgatado;
                Civil.text = "3 Civilians Rescued";
                StartCoroutine(ResgatouTexto());
            }
            if (cont >= 4)
            {
                Refem4.GetComponent<SpriteRenderer>().color = CorResgatado;
                Civil.text = "4 Civilians Rescued";
                StartCoroutine(ResgatouTexto());
            }
            if (cont >= 5)
            {
                Refem5.GetComponent<SpriteRenderer>().color = CorResgatado;
                Civil.text = "5 Civilians Rescued";
                StartCoroutine(ResgatouTexto());
            }
            // Hiding the rescued object keeps it from entering the trigger again and being counted
            // twice.
            collision.gameObject.SetActive(false);
            Debug.Log("Resgatou");
            if (ResgateTempo && cont >= maximo)
            {
                // The reward is DinheiroFase times the whole seconds on the clock. For example, 10
                // times 12 gives 120, which is added to the saved Money total and shown on the
                // panel.
                DinheiroFase = DinheiroFase * TempoInteiro;
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + DinheiroFase);
                Money.text = "$ " + DinheiroFase;
                Resgatou = true;


                // With TresEstrelas 15, DuasEstrelas 10 and UmaEstrela 5, a count-down finish with
                // 12 seconds left lands in the two-star branch.
                if (time >= TresEstrelas)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3", true);
                    MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
                    Panel.SetActive(true);
                    Estrela_1.gameObject.SetActive(true);
                    Estrela_2.gameObject.SetActive(true);
                    Estrela_3.gameObject.SetActive(true);
                    // A win freezes the game at once, unlike the death and timeout paths, which
                    // wait for Pausar's one-second delay.
                    Time.timeScale = 0f;
                }
                else if (time >= DuasEstrelas && time < TresEstrelas)
                {

                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
                    MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
                    Panel.SetActive(true);
                    Estrela_1.gameObject.SetActive(true);
                    Estrela_2.gameObject.SetActive(true);
                    Estrela_3.gameObject.SetActive(false);
                    Time.timeScale = 0f;
                }

                else if ((time >= UmaEstrela && time<DuasEstrelas) || (time <UmaEstrela && time > 0))
                {

                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
                    MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
                    Panel.SetActive(true);
                    Estrela_1.gameObject.SetActive(true);
                    Estrela_2.gameObject.SetActive(false);
                    Estrela_3.gameObject.SetActive(false);
                    Time.timeScale = 0f;
                }

            }
            // Count-up mode pays out by the same formula, so here the reward grows with the
            // elapsed seconds.
            if (ResgateTempo == false && cont >= maximo)
            {
                DinheiroFase = DinheiroFase * TempoInteiro;
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + DinheiroFase);
                Money.text = "$ " + DinheiroFase;
                Resgatou = true;
                // A count-up finish takes less time for more stars, with TresEstrelas as the lowest
                // threshold. Any time past UmaEstrela still earns one star.
                if (time <= TresEstrelas)
                {
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_3", true);
                    MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
                    Panel.SetActive(true);
                    Estrela_1.gameObject.SetActive(true);
                    Estrela_2.gameObject.SetActive(true);
                    Estrela_3.gameObject.SetActive(true);
                    Time.timeScale = 0f;
                }
                else if (time > TresEstrelas && time <= DuasEstrelas)
                {

                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_2", true);
                    MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
                    Panel.SetActive(true);
                    Estrela_1.gameObject.SetActive(true);
                    Estrela_2.gameObject.SetActive(true);
                    Estrela_3.gameObject.SetActive(false);
                    Time.timeScale = 0f;
                }
                else if ((time > DuasEstrelas && time <= UmaEstrela) || time > UmaEstrela)
                {

                    MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName, "star_1", true);
                    MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
                    Panel.SetActive(true);
                    Estrela_1.gameObject.SetActive(true);
                    Estrela_2.gameObject.SetActive(false);
                    Estrela_3.gameObject.SetActive(false);
                    Time.timeScale = 0f;
                }
            }
        }
    }



   IEnumerator Pausar()
    {
        // WaitForSeconds runs on scaled time, so the end panel gets one game-time second before
        // everything stops.
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0f;
        // Clearing Morto and Refem stops the death and lost-civilian branches from running every
        // frame.
        PlayerPrefs.SetInt("Morto", 0);
        PlayerPrefs.SetInt("Refem", 0);
    }

    IEnumerator ResgatouTexto()
    {
        // Each call shows the banner and hides it eight seconds later, so when calls overlap the
        // earliest one hides it first. Once timeScale is 0 the wait no longer advances and the
        // banner stays up.
        TextoResgatou.SetActive(true);
        yield return new WaitForSeconds(8f);
        TextoResgatou.SetActive(false);
    }


}
