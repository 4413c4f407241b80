// The start: builds the game's scene in code, as the Unity scene would, and plays it from typed lines.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
    public GameObject Ship, PausePanel, Panel, Background;
    public Text Score, MaxScore;
    public Image[] Hearts;
    public Animator Anim;
    public SpriteRenderer Nave;
    public AudioSource Music;
    public Renderer CaveBG;
    public Pause Pause;
    public EventRestart Restart;

    public Game()
    {
        // Player's lists are static, so without this a second Game would also run the objects of
        // the first.
        Player.Reset();
        var ui = new GameObject();
        Add<scoreShow>(ui, "scoremarker", Score = Add<Text>(ui));
        Hearts = new[] { Add<Image>(ui), Add<Image>(ui), Add<Image>(ui) };
        // Three lanes; projectiles spawn below the ship and fly up past it to the Destroyer.
        var centro = At(0, 5).transform;
        Ship = At(0, 5);
        Add<Collider2D>(Ship);
        Add<Space>(Ship, "anim", Anim = Add<Animator>(Ship), "heart1", Hearts[0], "heart2", Hearts[1], "heart3", Hearts[2]);
        Add<Moves>(Ship, "Centro", centro, "Esquerda", At(-2, 5).transform, "Direita", At(2, 5).transform, "Char", Ship, "nave", Nave = Add<SpriteRenderer>(Ship));
        var prefab = new GameObject { tag = "Tiro" };
        Add<ProjectileINFO>(prefab);
        Add<Collider2D>(prefab);
        // The template stays inactive, so it never updates or collides itself. Each Instantiate
        // gives a new, active object.
        prefab.SetActive(false);
        Add<GeneratorProjectile>(ui, "Central", At(0, 0).transform, "Esquerda", At(-2, 0).transform, "Direita", At(2, 0).transform, "powerObj", prefab);
        var destroyer = At(0, 9);
        // Ten wide, the Destroyer's box spans all three lanes at x -2, 0 and 2.
        Add<Collider2D>(destroyer, "size", new Vector2(10, 1));
        Add<Destroyer>(destroyer);
        Panel = new GameObject();
        Add<gameOverPanel>(Panel, "PainelOBJ", Panel, "MaxScore", MaxScore = Add<Text>(ui));
        Restart = Add<EventRestart>(ui, "centro", centro, "nave", Ship);
        Pause = Add<Pause>(ui, "PausePanel", PausePanel = new GameObject(), "BG", Music = Add<AudioSource>(ui));
        Add<Quit>(ui);
        Add<MoveBG>(Background = new GameObject());
        var cave = new GameObject();
        CaveBG = Add<Renderer>(cave);
        Add<NewMoveBG>(cave, "speed", 0.5f);
        // A zero-second frame runs every Awake and Start, so the first status line already shows
        // the starting state.
        Player.Step(0);
    }

    private static GameObject At(float x, float y)
    {
        var o = new GameObject();
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    // A component on its object, with its fields set by name, as the scene file does.
    private static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        var component = o.AddComponent<T>();
        // Fields go in name and value pairs. All are set before the first Step, so Awake already
        // sees them.
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        }
        return component;
    }

    // A number plays that many seconds at 60 frames a second; anything else is one frame, in which
    // the button it names is pressed or the key it names is let go.
    public void Play(string line)
    {
        if (float.TryParse(line, out var seconds))
        {
            // For example, 0.25 gives 15 frames, and zero or a negative number gives none.
            for (int i = 0; i < Math.Round(seconds * 60); i++)
            {
                Player.Step(1f / 60);
            }
            return;
        }
        if (line == "pause")
        {
            Pause.BTNPause();
        }
        if (line == "restart")
        {
            Restart.OnRestart();
        }
        // Numbers never get here, so Enum.TryParse cannot read one as a key value. "pause" and
        // "restart" still take a frame, with no key.
        Player.Step(0, Enum.TryParse(line, out KeyCode key) ? new[] { key } : new KeyCode[0]);
    }

    public string Status() =>
        $"lane={Moves.number} score={Score.text} scoreShown={Score.enabled} hearts={Hearts.Count(h => h.fillAmount > 0)} hit={Anim.GetBool("Hit")} shipDrawn={Nave.enabled} " +
        $"pausePanel={PausePanel.activeInHierarchy} music={Music.isPlaying} gameOver={Panel.activeInHierarchy} finalScore={MaxScore.text} " +
        $"bg={Background.transform.position.y:0.00} offset={CaveBG.material.mainTextureOffset.x:0.00}{(Application.hasQuit ? " quit" : "")}";

    public static void Main()
    {
        var game = new Game();
        Console.WriteLine(game.Status());
        for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
        {
            game.Play(line.Trim());
            Console.WriteLine(game.Status());
        }
    }
}
