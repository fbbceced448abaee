using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, played through the example's scenes and commands.</summary>
public class JobTests
{
    /// <summary>
    /// Finds a direct child of the active object tagged Player by name and reports whether it is
    /// active. With no player or no such child, the lookup throws instead of returning false, so
    /// use it only during a bout.
    /// </summary>
    private static bool Hud(string name)
    {
        return GameObject.FindWithTag("Player").transform.Find(name).gameObject.activeInHierarchy;
    }

    [Fact]
    public void LogoLoadsTheAssetsSceneAfterItsTime()
    {
        using (Game game = new Game())
        {
            // The logo changes scene between 0.9 and 1.1 seconds of game time, which is why ToMenu
            // waits 1.1 before pressing Continue.
            game.Do("wait 0.9");
            Assert.Equal("0.Loading", game.Level);
            game.Do("wait 0.2");
            Assert.Equal("0.LoadingAssests", game.Level);
            // The GameManager in the assets scene must be the same instance that the static
            // accessor hands out.
            Assert.Same(Game.Find("GameManager").GetComponent<GameManager>(), GameManager.getPtr());
        }
    }

    [Fact]
    public void MainMenuGoesToEachModeAndEscapeQuits()
    {
        using (Game game = new Game())
        {
            game.Do(Game.ToMenu + ";press QuickGame");
            Assert.Equal("2.QuickGame", game.Level);
            // getModeGame is true for a quick game and false for the championship.
            Assert.True(GameManager.getPtr().getModeGame());
            game.Do("escape;press Championship");
            Assert.Equal("3.Championship", game.Level);
            Assert.False(GameManager.getPtr().getModeGame());
            game.Do("escape;press Options");
            Assert.Equal("4.Options", game.Level);
            game.Do("escape");
            Assert.Equal("1.MainMenu", game.Level);
            // Escape on the main menu quits, and the Game then skips its own quit on dispose.
            game.Do("escape");
            Assert.True(Host.quit);
        }
    }

    [Fact]
    public void QuickPickerStepsThroughEnemyScenarioAndSkin()
    {
        using (Game game = new Game())
        {
            game.Do(Game.ToMenu + ";press QuickGame;show");
            Assert.Equal("Select Enemy    ( 1 de 7 )\n[FF0000]Iron Mike[-]", Game.Text("Title"));
            // Left from the first of seven wraps to the seventh. Continue on that choice leaves
            // the title unchanged while Candado shows, so a locked choice cannot be confirmed.
            game.Do("press Left;press Continue");
            Assert.Equal("Select Enemy    ( 7 de 7 )\n[FF0000]The Champ[-]", Game.Text("Title"));
            Assert.NotNull(Game.Find("Candado"));
            // Right wraps from seven back to one, which is open, so Continue moves on to the
            // scenario picker.
            game.Do("press Right;press Continue");
            Assert.Null(Game.Find("Candado"));
            Assert.Equal("Select Scenario  ( 1 de 7 )\n", Game.Text("Title"));
            Assert.Equal("Skybox_01", RenderSettings.skybox.name);
            // Stepping through scenarios swaps the skybox at once, before any Continue.
            game.Do("press Right");
            Assert.Equal("Skybox_02", RenderSettings.skybox.name);
            // Back and then Continue return to the scenario picker at the index last shown, 2,
            // which is locked. After two seconds the camera is expected near x = 3, to two decimal
            // places.
            game.Do("press Back;press Continue;press Continue;wait 2");
            Assert.Equal("Select Scenario  ( 2 de 7 )\n", Game.Text("Title"));
            Assert.NotNull(Game.Find("Candado"));
            Assert.Equal(3f, UnityEngine.Camera.main.transform.position.x, 2);
            game.Do("press Left;press Continue;press Back");
            Assert.Equal("Select Scenario  ( 1 de 7 )\n", Game.Text("Title"));
            game.Do("press Continue");
            Assert.Equal("Select Skin    ( 1 de 7 )\n", Game.Text("Title"));
            game.Do("press Right;press Back;press Continue;wait 2");
            Assert.Equal(3f, UnityEngine.Camera.main.transform.position.x, 2);
            game.Do("press Left;press Continue");
            Assert.Equal("5.Battle", game.Level);
            // The fighters come from the first enemy, skin and scenario, and the quick-game ring
            // carries a CubeMap child.
            Assert.Equal("Enemy_Boss1 Iron Mike", LevelManager.getPTR().getEnemy().name);
            Assert.Equal("Skin_01", LevelManager.getPTR().getPlayer().name);
            Assert.Equal("Ring_01", LevelManager.getPTR().getRing().name);
            Assert.NotNull(LevelManager.getPTR().getRing().transform.Find("CubeMap"));
        }
    }

    [Fact]
    public void ChampionshipPickerCarriesTheBossAndItsRing()
    {
        using (Game game = new Game())
        {
            string printed = game.Do(Game.ToMenu + ";press Championship;show");
            // Assert.Single with a value demands exactly one printed line equal to the
            // interstitial line, so going from the menu to the championship shows one advert.
            Assert.Single(printed.Split('\n'), "AdManager: interstitial");
            Assert.Equal("Select Boss    ( 1 de 7 )\n[FF0000]Iron Mike[-]", Game.Text("Title"));
            game.Do("press Right;press Continue");
            Assert.StartsWith("Select Boss    ( 2 de 7 )", Game.Text("Title"));
            // Moving to boss 2 already shows its skybox, Skybox_02, and the lock.
            Assert.Equal("Skybox_02", RenderSettings.skybox.name);
            Assert.NotNull(Game.Find("Candado"));
            game.Do("press Left;press Continue");
            Assert.Equal("Skybox_01", RenderSettings.skybox.name);
            Assert.Equal("Select Skin    ( 1 de 7 )\n", Game.Text("Title"));
            // Right to skin 2, Back, then two Continues: the boss is confirmed again and the skin
            // picker reopens at skin 2, which is locked.
            game.Do("press Right;press Back;press Continue;press Continue;wait 2");
            Assert.Equal("Select Skin    ( 2 de 7 )\n", Game.Text("Title"));
            Assert.NotNull(Game.Find("Candado"));
            Assert.Equal(3f, UnityEngine.Camera.main.transform.position.x, 2);
            game.Do("press Left;press Continue");
            Assert.Equal("5.Battle", game.Level);
            Assert.Equal("Enemy_Boss1 Iron Mike", LevelManager.getPTR().getEnemy().name);
            Assert.Equal("Skin_01", LevelManager.getPTR().getPlayer().name);
            GameObject ring = LevelManager.getPTR().getRing();
            // Unlike the quick game's Ring_01, the championship ring is named Ring and takes the
            // boss's skybox through RingSkybox.
            Assert.Equal("Ring", ring.name);
            Assert.Equal("Skybox_01", ring.GetComponent<RingSkybox>()._material.name);
            Assert.NotNull(ring.transform.Find("CubeMap"));
        }
    }

    [Fact]
    public void OptionsSetTheControlModeThatTheBattleShows()
    {
        using (Game game = new Game())
        {
            game.Do(Game.ToMenu + ";press Options;show");
            Assert.NotNull(Game.Find("StandardBackground1"));
            Assert.Null(Game.Find("ProBackground1"));
            game.Do("press Pro");
            Assert.NotNull(Game.Find("ProBackground1"));
            Assert.Null(Game.Find("StandardBackground1"));
            // Pressing Pro makes getControlMode false. The save test shows mode=1 in prefs also
            // gives false, while a reset writes mode=0 and gives true.
            Assert.False(GameManager.getPtr().getControlMode());
            game.Do("press Back;press QuickGame;press Continue;press Continue;press Continue;show");
            // The chosen mode carries into the battle: the player's HUDPro child is active and
            // HUDStandard is not.
            Assert.True(Hud("HUDPro"));
            Assert.False(Hud("HUDStandard"));
        }
    }

    [Fact]
    public void SaveDataLoadsAndTheResetButtonClearsIt()
    {
        // Saved prefs are key=value lines. unlocksRings feeds getUnlocksEnemies, so 3 here reads
        // back as 3.
        using (Game game = new Game("unlocksRings=3\nunlocksSkins=3\nmode=1"))
        {
            game.Do("wait 0.1");
            Assert.Equal(3, GameManager.getPtr().getUnlocksEnemies());
            Assert.Equal(3, GameManager.getPtr().getUnlocksSkins());
            Assert.False(GameManager.getPtr().getControlMode());
            Assert.Contains("AdManager: interstitial", game.Do(Game.ToMenu + ";press ResetSaveData"));
            Assert.Equal(1, GameManager.getPtr().getUnlocksEnemies());
            Assert.True(GameManager.getPtr().getControlMode());
            // The reset rewrites the prefs file with each key at its starting value. The lines are
            // sorted because their order in the file is not checked.
            Assert.Equal(new[] { "mode=0", "unlocksRings=1", "unlocksSkins=1" }, File.ReadAllLines(game.prefs).OrderBy(l => l));
        }
    }

    [Fact]
    public void BoutIsWonByKnockoutThroughTheHud()
    {
        using (Game game = new Game())
        {
            game.Do(Game.QuickBout);
            GameObject player = GameObject.FindWithTag("Player");
            // A fresh bout uses the standard HUD and a 60-second clock.
            Assert.True(Hud("HUDStandard"));
            Assert.False(Hud("HUDPro"));
            Assert.Equal("60", Game.Text("Time"));
            // The camera sits 2 above and 4 behind the player, checked to three decimals.
            Vector3 offset = UnityEngine.Camera.main.transform.position - player.transform.position;
            Assert.Equal(2f, offset.y, 3);
            Assert.Equal(-4f, offset.z, 3);
            // Each Punch round sends a jab and a guard, then waits one second. Three rounds bring
            // the enemy's life slider to between 0.8 and 0.95 and the clock to 56.
            game.Punch(3);
            Assert.InRange(Game.Find("LifeEnemy").GetComponent<UISlider>().value, 0.8f, 0.95f);
            Assert.Equal("56", Game.Text("Time"));
            // Punch stops as soon as the level is no longer 5.Battle, so 40 is only an upper bound
            // for the knockout.
            game.Punch(40);
            Assert.Equal("6.Results", game.Level);
            Assert.Equal("PlayerKO", LevelManager.winner);
            Assert.False(LevelManager.getPTR().getEnemy().activeInHierarchy);
            // A quick-game win unlocks nothing: the count stays 1, the message points to
            // championship mode and NextBattle stays hidden.
            Assert.Equal(1, GameManager.getPtr().getUnlocksEnemies());
            game.Do("show");
            Assert.Equal("to unlock bosses, fight in \nchampionship mode", Game.Text("Message"));
            Assert.Null(Game.Find("NextBattle"));
        }
    }

    [Fact]
    public void PauseFreezesTheBoutUntilContinueRetryOrExit()
    {
        using (Game game = new Game())
        {
            game.Do(Game.QuickBout);
            game.Punch(2);
            // Pausing shows an interstitial, sets timeScale to 0, opens the PopUp and hides the
            // HUD.
            Assert.Contains("AdManager: interstitial", game.Do("press Pause"));
            Assert.Equal(0f, Time.timeScale);
            Assert.NotNull(Game.Find("PopUp"));
            Assert.False(Hud("HUDStandard"));
            string time = Game.Text("Time");
            // With time stopped, two seconds of waiting leave the clock label unchanged.
            game.Do("wait 2");
            Assert.Equal(time, Game.Text("Time"));
            game.Do("press Continue");
            Assert.Equal(1f, Time.timeScale);
            Assert.Null(Game.Find("PopUp"));
            Assert.True(Hud("HUDStandard"));
            // Escape opens the same pause popup, with its advert.
            Assert.Contains("AdManager: interstitial", game.Do("escape"));
            Assert.NotNull(Game.Find("PopUp"));
            // Retry restarts the bout with a full clock and the enemy's life slider back at 1.
            game.Do("press Retry;show");
            Assert.Equal("60", Game.Text("Time"));
            Assert.Equal(1f, Game.Find("LifeEnemy").GetComponent<UISlider>().value);
            // Exit from the pause popup returns to the menu and removes both fighters and the ring
            // from the scene.
            game.Do("press Pause;press Exit");
            Assert.Equal("1.MainMenu", game.Level);
            Assert.Null(GameObject.FindWithTag("Player"));
            Assert.Null(GameObject.FindWithTag("Enemy"));
            Assert.DoesNotContain(Host.sceneObjects, o => o.name == "Ring_01");
        }
    }

    [Fact]
    public void ResultsLeadToARetryTheNextBattleOrTheMenu()
    {
        using (Game game = new Game())
        {
            game.Do(Game.ChampionshipBout);
            game.Punch(40);
            game.Do("show");
            Assert.Equal("WIN", Game.Text("Result"));
            Assert.Equal("you have unlocked a new boss battle", Game.Text("Message"));
            // The first championship win unlocks the next boss and is saved at once as
            // unlocksRings=2.
            Assert.Contains("unlocksRings=2", File.ReadAllLines(game.prefs));
            game.Do("press Retry;show");
            // Retry keeps the same boss, and winning it again gives a different message.
            Assert.Equal("Enemy_Boss1 Iron Mike", GameObject.FindWithTag("Enemy").name);
            game.Punch(40);
            game.Do("show");
            Assert.Equal("congratulations, you win again", Game.Text("Message"));
            // NextBattle moves on to boss 2 with its own ring and keeps the chosen skin.
            game.Do("press NextBattle;show");
            Assert.Equal("5.Battle", game.Level);
            Assert.Equal("Enemy_Boss2 Kid Dynamo", LevelManager.getPTR().getEnemy().name);
            Assert.Equal("Ring_02", LevelManager.getPTR().getRing().name);
            Assert.Equal("Skin_01", LevelManager.getPTR().getPlayer().name);
            // Waiting past the 60-second clock without punching loses the bout, shown as LOOSE,
            // and hides NextBattle.
            game.Do("wait 61;show");
            Assert.Equal("LOOSE", Game.Text("Result"));
            Assert.Null(Game.Find("NextBattle"));
            game.Do("press Back");
            Assert.Equal("1.MainMenu", game.Level);
            Assert.Null(GameObject.FindWithTag("Player"));
            Assert.Null(GameObject.FindWithTag("Enemy"));
        }
    }

    [Fact]
    public void MusicAndAdvertsFollowTheScenes()
    {
        using (Game game = new Game())
        {
            // Reaching the menu plays the GameManager's music.
            Assert.Contains("AudioSource GameManager: Play", game.Do(Game.ToMenu));
            // send calls the named method on the Menu object's scripts.
            string printed = game.Do("send Menu ShowInterstitial;send Menu ShowVideo");
            Assert.Contains("AdManager: interstitial", printed);
            Assert.Contains("AdManager: video False", printed);
            printed = game.Do("press Options;show");
            // The options screen neither starts nor stops music, and two interstitials are printed
            // on the way there.
            Assert.DoesNotContain("AudioSource", printed);
            Assert.Equal(2, printed.Split('\n').Count(l => l == "AdManager: interstitial"));
            printed = game.Do("press Back;press QuickGame;press Continue;press Continue;press Continue");
            // Starting a bout stops the music as its last printed step.
            Assert.EndsWith("AudioSource GameManager: Stop\n", printed);
            printed = game.Do("wait 61");
            // When the bout ends after 61 seconds, a video advert is requested and then the music
            // plays again, in that order.
            Assert.Contains("AdManager: video False\nAudioSource GameManager: Play", printed);
        }
    }

    [Fact]
    public void GameServicesSignInAndReport()
    {
        using (Game game = new Game())
        {
            // Sign-in starts on its own between 9.9 and 10.1 seconds of game time.
            Assert.DoesNotContain("GooglePlayConnection", game.Do("wait 9.9"));
            Assert.Contains("GooglePlayConnection: connect", game.Do("wait 0.2"));
        }
        using (Game game = new Game())
        {
            game.Do(Game.ToMenu);
            // A score submitted before sign-in prints nothing.
            Assert.Equal("", game.Capture(() => GlobalServices.CastSubmitScore("best", 10)));
            // The first Achievements request only connects; the UI shows on the next request, once
            // connected.
            string printed = game.Do("send Menu Achievements");
            Assert.Contains("GooglePlayConnection: connect", printed);
            Assert.DoesNotContain("ShowAchievementsUI", printed);
            printed = game.Do("send Menu Achievements;send Menu Leaderboards");
            Assert.Contains("GooglePlayManager: ShowAchievementsUI", printed);
            Assert.Contains("GooglePlayManager: ShowLeaderBoardsUI", printed);
            printed = game.Capture(() =>
            {
                GlobalServices.CastReportAchievement("first_ko");
                GlobalServices.CastReportIncrementalAchievement("ten_kos", 1);
                GlobalServices.CastSubmitScore("best", 10);
            });
            // Once connected, each report prints exactly one line, in call order.
            Assert.Equal("GooglePlayManager: UnlockAchievementById first_ko\nGooglePlayManager: IncrementAchievementById ten_kos 1\nGooglePlayManager: SubmitScoreById best 10\n", printed);
            Assert.Contains("GooglePlayConnection: disconnect", game.Do("quit"));
        }
    }

    [Fact]
    public void SheetsGiveTheVersionTheStatsAndTheTexture()
    {
        // The Sheet answers each request by path: the version, stats and texture sheets by the ID
        // in the path, the image by /boxer.png, and anything else with null.
        using (Sheet sheet = new Sheet(path =>
            path.Contains("VERSION_SHEET_ID") ? "version\n1.0\n" :
            path.Contains("STATS_SHEET_ID") ? "name\tKid Dynamo\r\nATK\t12\r\nMGC\t3\r\nDEF\t8\r\n" :
            path.Contains("TEXTURE_SHEET_ID") ? "texture\thttp://images.example/boxer.png\n" :
            path == "/boxer.png" ? "PNG" : null))
        using (Game game = new Game(sheets: sheet.address))
        {
            game.Do(Game.ToMenu);
            // Downloads take real time, so WaitFor sleeps between frames, up to 100 rounds of 50
            // ms, until the texture and the last stat are filled.
            game.WaitFor(() => Game.Find("NetTexture").GetComponent<GUITexture>().texture != null && Game.Find("DEF").GetComponent<GUIText>().text != null);
            // A version sheet reading 1.0 is reported as up to date.
            Assert.Equal("Your game is up to date!", Game.Find("Version").GetComponent<GUIText>().text);
            Assert.Equal("Kid Dynamo", Game.Find("Name").GetComponent<GUIText>().text);
            // Stats rows are tab-separated with CRLF endings, and each is shown as NAME: value.
            Assert.Equal("ATK: 12", Game.Find("ATK").GetComponent<GUIText>().text);
            Assert.Equal("MGC: 3", Game.Find("MGC").GetComponent<GUIText>().text);
            Assert.Equal("DEF: 8", Game.Find("DEF").GetComponent<GUIText>().text);
            // The texture holds exactly the bytes served for /boxer.png.
            Assert.Equal("PNG", Encoding.UTF8.GetString(((Texture2D)Game.Find("NetTexture").GetComponent<GUITexture>().texture).bytes));
        }
    }

    [Fact]
    public void PreviewSpinsAroundWorldUp()
    {
        using (Game game = new Game())
        {
            // Two seconds on the menu should turn the Preview about 30 degrees around the vertical
            // axis with no tilt, so x and z together stay within 0.01 of zero.
            game.Do(Game.ToMenu + ";wait 2");
            Vector3 angles = Game.Find("Preview").transform.rotation.eulerAngles;
            Assert.InRange(angles.y, 29.9f, 30.1f);
            Assert.InRange(angles.x + angles.z, -0.01f, 0.01f);
        }
    }
}
