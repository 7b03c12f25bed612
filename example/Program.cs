// Plays the part that Unity plays for the game's scripts: builds each scene's objects with the
// fields the Inspector would set, runs frames, fires the physics' triggers, presses the player's
// buttons and prints what the screen would show after each step.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Sets the name Show prints in brackets and clears the engine's objects and coroutines, so only
// scripts built after it get frames.
SceneManager.LoadScene("Intro");
// Saved before the first frame; IntroTests expects modo 1 or 2 to turn both captions into "...".
PlayerPrefs.SetInt("modo", 1);
var intro = Build<ger_intro>();
intro.tomada2.SetActive(false);
Hide(intro.text1, intro.text2, intro.text3);
var clock = 0f;
// The clock steps 0, 0.5, 7.15, 7.25, 11.2 and 11.3 s fall either side of the switches IntroTests
// checks near 0.4, 7.19, 7.2 and 11.24 s.
foreach (var seconds in new[] { 0f, 0.5f, 6.65f, 0.1f, 3.95f, 0.1f })
{
    Run(seconds);
    clock += seconds;
    Show("intro at " + clock + " s", On(intro.tomada1, intro.tomada2, intro.text1, intro.text2, intro.text3), "captions " + intro.p1.text + " " + intro.p2.text);
}

SceneManager.LoadScene("Menu");
PlayerPrefs.SetInt("Money", 30);
PlayerPrefs.SetFloat("Experiencia", 320);
var money = Build<Menu>();
var ranks = Build<Controlador_patentes>();
ranks.XpForLevel = 300;
// Public fields named Pt followed by anything, each given its own GameObject by Build; On prints
// the active ones.
var badges = typeof(Controlador_patentes).GetFields().Where(f => f.Name.StartsWith("Pt")).Select(f => (GameObject)f.GetValue(ranks)).ToArray();
var ad = Build<admobdemo>();
var buttons = Build<LevelManage>();
// AdTests expects the interstitial to be loaded in the first frame and shown in the second, so ad
// shown prints False, then True.
for (var i = 0; i < 2; i++)
{
    Run(0.02f);
    Show("menu", money.Money.text, "XP " + ranks.XP.text, "bar " + ranks.BarraXP.fillAmount, On(badges), "ad shown " + ad.Mostrou);
}
buttons.Play();

var player = Touching("Player");
money = Build<Menu>();
var coin = Build<Moedas>();
coin.Coin = 25;
coin.transform.position = new Vector3(3, 1, 0);
var gate = Build<Grade>();
// Money is 30 + 25 = 55 after the coin: enough for this gate at 40, leaving 15, but not for gate2
// at 500, which keeps Arma2 at 0 and its button on.
gate.preco = 40;
gate.B1.transform.position = new Vector3(0, 5, 0);
var gate2 = Build<Gradearma2>();
gate2.preco = 500;
var boss = Build<DetectDrummy>();
Hide(boss.Drummy2, boss.BOSS);
Run(0.02f);
coin.gameObject.SendMessage("OnTriggerEnter", player);
Run(0.02f);
// Instantiate names the copy with (Clone), and Find returns only active objects.
Show("coin", money.Money.text, "coin " + On(coin.gameObject), "sound at x " + GameObject.Find("CoinAudio(Clone)").transform.position.x);
gate.gameObject.SendMessage("OnTriggerEnter", player);
Show("gate 1", On(gate.Botao));
gate.Comprar1();
Run(0.02f);
Show("gate 1 bought", money.Money.text, On(gate.Botao), "door at y " + gate.door1.transform.position.y);
gate2.gameObject.SendMessage("OnTriggerEnter", player);
gate2.Comprar1();
Show("gate 2", money.Money.text, On(gate2.Botao), "Arma2 " + PlayerPrefs.GetInt("Arma2"));
boss.gameObject.SendMessage("OnTriggerEnter", Touching("Grade"));
Show("boss", On(boss.Drummy, boss.Drummy2, boss.BOSS));
// Restores timeScale to 1 and loads teste, so the keys read at the end start with teste_.
boss.FimDaFase();

var mission = Build<Resgate>();
mission.maximo = 2;
mission.ResgateTempo = true;
mission.TresEstrelas = 15;
mission.DuasEstrelas = 10;
mission.UmaEstrela = 5;
mission.DinheiroFase = 50;
// Build adds no SpriteRenderer to GameObject fields, and RescueTests expects a rescue to set the
// icon's alpha.
Hide(mission.Refem1, mission.Refem2, mission.Refem3, mission.Refem4, mission.Refem5);
foreach (var icon in new[] { mission.Refem1, mission.Refem2, mission.Refem3, mission.Refem4, mission.Refem5 })
    icon.AddComponent<SpriteRenderer>();
Run(0f);
Show("mission", mission.Civil.text, On(mission.Refem1, mission.Refem2, mission.Refem3, mission.Refem4, mission.Refem5, mission.TextoResgatou));
Run(3f);
for (var i = 0; i < 2; i++)
{
    // A new civilian on each pass, since a rescued one goes inactive; RescueTests expects the
    // second pass, reaching maximo 2, to bring the panel, the stars and timeScale 0.
    mission.gameObject.SendMessage("OnTriggerEnter", Touching("Resgatado"));
    Show("rescue", "time " + mission.Tempo.text, mission.Civil.text, "reward " + mission.Money.text, "Money " + PlayerPrefs.GetInt("Money"),
        On(mission.Panel, mission.Estrela_1, mission.Estrela_2, mission.Estrela_3), "timeScale " + Time.timeScale);
}
Show("saved", "teste star_3 " + PlayerPrefs.GetInt("teste_star_3"), "completed " + PlayerPrefs.GetInt("teste_completed"));

// The Inspector's part: each GameObject, Text, Image, TextMesh and Animator field gets an object of its own.
static T Build<T>() where T : MonoBehaviour, new()
{
    var script = new GameObject(typeof(T).Name).AddComponent<T>();
    var add = typeof(GameObject).GetMethod("AddComponent");
    foreach (var field in typeof(T).GetFields().Where(f => typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)))
    {
        var go = new GameObject(field.Name);
        // A GameObject field gets the object itself and any other type a component on it, so On
        // prints field names.
        field.SetValue(script, field.FieldType == typeof(GameObject) ? go : add.MakeGenericMethod(field.FieldType).Invoke(go, null));
    }
    return script;
}

static Collider Touching(string tag)
{
    return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
}

static void Run(float seconds)
{
    // Run(0.5f) makes 10 frames of 0.05 s; Run(0.02f) rounds 0.4 to 0 and makes one frame of 0.02
    // s; Run(0f) makes one frame of 0 s.
    var frames = Math.Max(1, (int)Math.Round(seconds / 0.05f));
    for (var i = 0; i < frames; i++)
        Engine.Frame(seconds / frames);
}

static void Hide(params GameObject[] objects)
{
    foreach (var go in objects) go.SetActive(false);
}

static string On(params GameObject[] objects)
{
    return "on: " + string.Join(" ", objects.Where(go => go.activeSelf).Select(go => go.name));
}

static void Show(string step, params string[] screen)
{
    Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] " + step + ": " + string.Join(" | ", screen));
}
