/*
 * Each test builds a fresh Game, feeds it typed lines as a player would, and checks fields of its
 * Status line or the projectile held in ProjectileINFO.Tiro. Dispose sets the scripts' statics
 * back after each test, since Player.Reset only clears the scene. NextProjectile plays frames
 * until Tiro changes, Lane turns a projectile's x into a lane number, and Steer presses arrows
 * until Moves.number reaches a lane. Hit and Pass combine these to meet or dodge the next
 * projectile, and GameOver unpauses, then takes three hits around one pass.
 */
using System;
using UnityEngine;
using Xunit;

// A test for each thing the game does, played through the example's scene. The scripts' statics outlive a scene,
// as in Unity, so each test puts them back.
public class GameTests : IDisposable
{
    private readonly Game game = new Game();

    public void Dispose()
    {
        Moves.OpenLeft = Moves.OpenRight = true;
        EventRestart.reset = false;
        EventRestart.numberforeset = 1;
        ProjectileINFO.Tiro = null;
    }

    // Plays the typed lines, then checks that the status line holds each part.
    private void Play(string lines, string parts = "")
    {
        Array.ForEach(lines.Split(' ', StringSplitOptions.RemoveEmptyEntries), game.Play);
        foreach (var part in parts.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Padding both sides with spaces makes a part match only a whole field, so score=1
            // cannot match inside score=10, nor score=0 inside finalScore=0.
            Assert.Contains($" {part} ", $" {game.Status()} ");
        }
    }

    /// <summary>
    /// An x of -2, 0 or 2 gives lane 1, 2 or 3.
    /// </summary>
    private static int Lane(GameObject projectile) => (int)Math.Round(projectile.transform.position.x / 2) + 2;

    private GameObject NextProjectile()
    {
        var last = ProjectileINFO.Tiro;
        // At most 70 frames, a little over the one second between spawns that the spawning test
        // expects.
        for (int i = 0; i < 70 && ProjectileINFO.Tiro == last; i++)
        {
            Player.Step(1f / 60);
        }
        Assert.NotEqual(last, ProjectileINFO.Tiro);
        return ProjectileINFO.Tiro;
    }

    private void Steer(int lane)
    {
        while (Moves.number != lane)
        {
            Play(Moves.number < lane ? "RightArrow" : "LeftArrow");
        }
    }

    private void Hit()
    {
        Steer(Lane(NextProjectile()));
        Play("0.5");
    }

    private void Pass()
    {
        // Any lane but the projectile's: lane 2 sends the ship to lane 1, and any other lane sends
        // it to lane 2.
        Steer(Lane(NextProjectile()) == 2 ? 1 : 2);
        Play("0.8");
    }

    private void GameOver()
    {
        Play("P");
        Hit();
        Pass();
        Hit();
        Hit();
    }

    [Fact]
    public void StartsPausedAndPOrTheButtonTogglesIt()
    {
        Play("", "pausePanel=True music=False");
        Play("P", "pausePanel=False music=True");
        Play("0.2 P", "pausePanel=True music=False");
        Play("pause", "pausePanel=False music=True");
        Play("0.2 pause", "pausePanel=True music=False");
    }

    [Fact]
    public void NothingMovesSpawnsOrScoresWhilePaused()
    {
        // P 0.5 P pauses again before the first spawn, so five more seconds bring no projectile.
        Play("P 0.5 P 5");
        Assert.Null(ProjectileINFO.Tiro);
        Play("P 0.6 P");
        var before = (ProjectileINFO.Tiro.transform.position, game.Status());
        Play("3");
        Assert.Equal(before, (ProjectileINFO.Tiro.transform.position, game.Status()));
    }

    [Fact]
    public void ArrowsChangeLanesAndASecondPressAtAnEdgeDoesNothing()
    {
        Play("RightArrow RightArrow", "lane=3");
        Assert.Equal(2, game.Ship.transform.position.x);
        Play("LeftArrow LeftArrow LeftArrow", "lane=1");
        Assert.Equal(-2, game.Ship.transform.position.x);
        Play("RightArrow", "lane=2");
        Assert.Equal(0, game.Ship.transform.position.x);
    }

    [Fact]
    public void AProjectileSpawnsEverySecondInALaneAndFliesUp()
    {
        Play("P");
        var projectile = NextProjectile();
        Assert.Equal(1, Time.time, 0.05);
        Assert.True(projectile.CompareTag("Tiro"));
        Assert.Equal(Lane(projectile) * 2 - 4, projectile.transform.position.x, 0.001);
        var start = projectile.transform.position;
        Play("0.25");
        Assert.Equal(start.x, projectile.transform.position.x);
        // 3 units in 0.25 s is 12 units a second, the speed behind the heights expected in the
        // later tests.
        Assert.Equal(start.y + 3, projectile.transform.position.y, 0.001);
        NextProjectile();
        Assert.Equal(2, Time.time, 0.05);
    }

    [Fact]
    public void AHitEmptiesAHeartPlaysHitForASecondAndTheThirdEndsTheGame()
    {
        Play("P");
        // The projectile that hits is taken, not a newer one flying in another lane, which goes on to score.
        var older = NextProjectile();
        Steer(Lane(older));
        Play("0.1");
        // The copy starts at y 0 in a lane the ship is not in: x 2 when the older projectile is in
        // lane 2, otherwise x 0.
        var newer = GameObject.Instantiate(older, new Vector3(Lane(older) == 2 ? 2 : 0, 0, 0), older.transform.rotation);
        Play("0.4", "hearts=2 hit=True score=0");
        Assert.Equal(4.8, newer.transform.position.y, 0.1);
        Pass();
        // Score 20 counts the copy from above, which went on past the ship, and the projectile
        // just passed.
        Play("", "hit=False score=20");
        Hit();
        Play("", "hearts=1 gameOver=False");
        Hit();
        Play("", "hearts=0 gameOver=True");
    }

    [Fact]
    public void APassingProjectileScoresTen()
    {
        Play("P");
        Pass();
        Play("", "score=10 scoreShown=True hearts=3");
        // Of two in one lane, the Destroyer takes the one that reaches it.
        var older = NextProjectile();
        Steer(Lane(older) == 2 ? 1 : 2);
        Play("0.4");
        var newer = GameObject.Instantiate(older, new Vector3(older.transform.position.x, 0, 0), older.transform.rotation);
        Play("0.35", "score=20");
        Assert.Equal(8.1, older.transform.position.y, 0.1);
        Assert.Equal(4.2, newer.transform.position.y, 0.1);
    }

    [Fact]
    public void GameOverShowsTheFinalScoreHidesTheShipAndStopsSpawning()
    {
        GameOver();
        Play("0.1", "gameOver=True finalScore=10 scoreShown=False shipDrawn=False");
        var last = ProjectileINFO.Tiro;
        Play("3", "score=10");
        Assert.Same(last, ProjectileINFO.Tiro);
    }

    [Fact]
    public void RestartStartsAfreshInTheCentreLane()
    {
        GameOver();
        Steer(3);
        // Right after a restart the score and ship are still hidden; the next line checks that
        // both come back within 0.1 s more.
        Play("restart 0.05", "score=0 hearts=3 gameOver=False lane=2 scoreShown=False shipDrawn=False");
        Assert.Equal(0, game.Ship.transform.position.x);
        Play("0.1", "scoreShown=True shipDrawn=True");
        Play("LeftArrow RightArrow RightArrow", "lane=3");
    }

    [Fact]
    public void EscapeQuits()
    {
        Play("P LeftArrow");
        Assert.False(Application.hasQuit);
        Play("Escape", "quit");
    }

    [Fact]
    public void BackgroundsScrollOnlyWhileRunning()
    {
        // Five paused seconds leave both backgrounds still; once running, the cave offset moves
        // 0.5 a second.
        Play("5", "bg=0.00 offset=0.00");
        Play("P 1", "bg=-5.00 offset=-0.50");
        Play("2", "bg=-2.00 offset=-1.50");
    }
}
