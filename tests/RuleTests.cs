/*
 * Tests drive the game through `Game`, which takes semicolon-separated command strings (`send`,
 * `press`, `wait`, `show`), then check the scene, `LevelManager` and `GameManager` state,
 * on-screen texts and the prefs file it writes. Some tests set `GameManager` flags through
 * `beforeStart`, before the game starts. Others seed starting prefs text or point the game at a
 * local `Sheet` server to control what its downloads return.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: bout endings, unlocks, results messages, save data and sheets.</summary>
public class RuleTests
{
    private static GameManager StartingManager()
    {
        // Looks up the `GameManager` by object name, so it works only once that object exists, as
        // inside a `beforeStart` callback.
        return Game.Find("GameManager").GetComponent<GameManager>();
    }

    [Fact]
    public void BoutEndsOnTimeOrByTheEnemysKnockout()
    {
        using (Game game = new Game())
        {
            // The player lands one jab and then only covers, so the enemy never damages him and he
            // leads on points when the clock runs out.
            game.Do(Game.QuickBout + ";send Player Attack jab;send Player Covered;wait 59");
            Assert.Equal("5.Battle", game.Level);
            Assert.Equal(1f, Game.Find("LifePlayer").GetComponent<UISlider>().value);
            // After `wait 59` the bout is still in `5.Battle`; two more units of waiting let the
            // time run out and decide it.
            game.Do("wait 2;show");
            Assert.Equal("Player", LevelManager.winner);
            Assert.Equal("WIN", Game.Text("Result"));
            Assert.Equal("to unlock new bosses, fight in \nchampionship mode", Game.Text("Message"));

            // The retry has no jab, so the player never scores and the enemy takes the timed bout.
            game.Do("press Retry;send Player Covered;wait 61;show");
            Assert.Equal("Enemy", LevelManager.winner);
            Assert.Equal("LOOSE", Game.Text("Result"));
            Assert.Equal("", Game.Text("Message"));

            // With no cover at all, the enemy wins by knockout before the clock ends and the game
            // moves on to `6.Results` sooner.
            game.Do("press Retry;wait 45");
            Assert.Equal("6.Results", game.Level);
            Assert.Equal("Enemy", LevelManager.winner);
        }
    }

    [Fact]
    public void PunchWithoutStaminaIsRefused()
    {
        using (Game game = new Game())
        {
            // Six uppercuts in a row; the range check expects stamina to stay just above zero, so
            // the punches that cannot be paid for are turned down.
            game.Do(Game.QuickBout + ";" + string.Join(";", Enumerable.Repeat("send Player Attack uppercutleft", 6)));
            Assert.InRange(Game.Find("StaminaPlayer").GetComponent<UISlider>().value, 0.02f, 0.04f);
        }
    }

    [Fact]
    public void ChampionshipWinOnPointsUnlocksNothing()
    {
        using (Game game = new Game())
        {
            game.Do(Game.ChampionshipBout + ";send Player Attack jab;send Player Covered;wait 61;show");
            Assert.Equal("win with k.o. to unlock a new boss", Game.Text("Message"));
            // The enemy unlock count stays at its starting value of 1 when the championship is won
            // on points.
            Assert.Equal(1, GameManager.getPtr().getUnlocksEnemies());
        }
    }

    [Fact]
    public void LastBossMakesTheWorldChampion()
    {
        // `_unlockAll` is set before start, so every boss can be picked; pressing Left from the
        // first one wraps round to the last.
        using (Game game = new Game(beforeStart: () => StartingManager()._unlockAll = true))
        {
            game.Do(Game.ToMenu + ";press Championship;press Left;press Continue;press Continue");
            Assert.Equal("Enemy_Boss7 The Champ", LevelManager.getPTR().getEnemy().name);
            game.Punch(40);
            game.Do("show");
            Assert.Equal("Congratulations", Game.Text("Message"));
            Assert.NotNull(Game.Find("WorldChampion"));
            Assert.Null(Game.Find("NextBattle"));
        }
    }

    [Fact]
    public void PickersFinishWithoutACubeMap()
    {
        using (Game game = new Game())
        {
            game.Do(Game.ToMenu + ";press QuickGame");
            // `CubeMap` is removed before the picker screens are used, to show that the pickers
            // still reach the bout without it.
            Object.Destroy(Game.Find("CubeMap"));
            game.Do("press Continue;press Continue;press Continue");
            Assert.Equal("5.Battle", game.Level);
            game.Do("press Pause;press Exit;press Championship");
            Object.Destroy(Game.Find("CubeMap"));
            game.Do("press Continue;press Continue");
            Assert.Equal("5.Battle", game.Level);
        }
    }

    [Fact]
    public void SaveDataIsRaisedOnAFirstRunDeletedOrUnlockedByTheFlags()
    {
        using (Game game = new Game())
        {
            game.Do("wait 0.1");
            // On a first run with no prefs file, the defaults are written out.
            Assert.Equal(new[] { "unlocksRings=1", "unlocksSkins=1", "mode=0" }, File.ReadAllLines(game.prefs));
        }
        // The starting prefs hold raised values, but `_deleteData` resets both the file and the
        // enemy unlocks to the defaults.
        using (Game game = new Game("unlocksRings=4\nunlocksSkins=4\nmode=1", beforeStart: () => StartingManager()._deleteData = true))
        {
            game.Do("wait 0.1");
            Assert.Equal(1, GameManager.getPtr().getUnlocksEnemies());
            Assert.Equal(new[] { "unlocksRings=1", "unlocksSkins=1", "mode=0" }, File.ReadAllLines(game.prefs));
        }
        using (Game game = new Game("unlocksRings=2\nunlocksSkins=2\nmode=0", beforeStart: () => StartingManager()._unlockAll = true))
        {
            game.Do("wait 0.1");
            // `_unlockAll` raises every count to 7 in memory, yet the saved `unlocksRings=2` is
            // left in the file.
            Assert.Equal(7, GameManager.getPtr().getUnlocksEnemies());
            Assert.Equal(7, GameManager.getPtr().getUnlocksRings());
            Assert.Equal(7, GameManager.getPtr().getUnlocksSkins());
            Assert.Contains("unlocksRings=2", File.ReadAllLines(game.prefs));
        }
    }

    [Fact]
    public void OldVersionAndFailedDownloads()
    {
        // Only the version path gets an answer, and it reports an older version; every other sheet
        // request gets a 404.
        using (Sheet sheet = new Sheet(path => path.Contains("VERSION_SHEET_ID") ? "version\n0.9" : null))
        using (Game game = new Game(sheets: sheet.address))
        {
            game.Do(Game.ToMenu);
            // Waits until all five requests have failed and the version text has been set.
            game.WaitFor(() => Regex.Matches(game.All, "GoSheets: .* failed").Count == 5 && Game.Find("Version").GetComponent<GUIText>().text != null);
            Assert.Equal("Please, update your game :(", Game.Find("Version").GetComponent<GUIText>().text);
            Assert.Equal(5, Regex.Matches(game.All, "GoSheets: .*STATS_SHEET_ID.* failed|GoSheets: .*TEXTURE_SHEET_ID.* failed").Count);
            // With the downloads failed, the name and the net texture stay unset.
            Assert.Null(Game.Find("Name").GetComponent<GUIText>().text);
            Assert.Null(Game.Find("NetTexture").GetComponent<GUITexture>().texture);
        }
    }
}
