using System;
using System.IO.IsolatedStorage;
using System.Reflection;
using JTAppBase;
using JTCore;
using Microsoft.Devices.Sensors;
using Microsoft.Xna.Framework;
using Xunit;

/// <summary>Jobs 1 to 8: each game run through its real MyAppCore and scenes.</summary>
public class GameJobTests
{
    [Theory]
    [InlineData("001")]
    [InlineData("004")]
    [InlineData("005")]
    public void Start_opens_on_the_title_screen(string id)
    {
        Games.run(() =>
        {
            AppCoreBase core = Games.game(id);
            Games.frame(core);
            Assert.True(core.isTitleScene());
            // These four labels, in this order, are the title menu when no level item is added;
            // LibraryJobTests shows a level name put in second place.
            Assert.Equal(new[] { "Start Game", "How to Play", "More Games!", "Tools" }, Games.labels((PlatformSceneBase)core.currentScene));
        });
    }

    [Theory]
    [InlineData("001")]
    [InlineData("004")]
    [InlineData("005")]
    public void Play_by_touch_ends_on_the_game_over_screen_with_the_score_made(string id)
    {
        Games.run(() =>
        {
            // Seeding the shared random source makes each run repeat, so the loop reaches game
            // over at the same tick every time and the score checks below hold.
            JTMath.random_ = new Random(7);
            AppCoreBase core = Games.game(id);
            // Layout 0 is portrait; Start Game sits at (160, 270) there and at (240, 220) in
            // landscape.
            bool portrait = core.canvasLayout == 0;
            Games.click(core, portrait ? 160 : 240, portrait ? 270 : 220);
            Assert.True(core.isGameScene());
            // dynamic lets the test call getScore, getLeft and jx on the play scene of each game,
            // since they are not on a shared base type.
            dynamic play = core.currentScene;
            // The cap of 100000 ticks keeps a game that never ends from hanging the test; the
            // assertion below then fails instead.
            for (int t = 0; t < 100000 && !(core.currentScene is GameOverSceneBase); t++)
            {
                // 001 and 005 tap now and then; 004 climbs, then stops under the rocks.
                Games.tick(core, id == "004" ? t < 1500 : t % 150 == 0, 100, 100);
            }
            var gameOver = Assert.IsAssignableFrom<GameOverSceneBase>(core.currentScene);
            int score = play.getScore();
            Assert.True(score > 0);
            // The play scene's score must reach the game-over scene unchanged.
            Assert.Equal(score, gameOver.getScore());
            Assert.True(core.isLatestScoreValid());
            if (id == "001") Assert.Equal(0, play.getLeft());
            // For 004 the score is jx times 0.67, truncated, so a jx of 1500 gives 1005.
            if (id == "004") Assert.Equal((int)(play.jx * 0.67), score);
        });
    }

    [Fact]
    public void Game_over_buttons_submit_restart_return_and_open_more_games()
    {
        Games.run(() =>
        {
            AppCoreBase core = Games.game("001");
            core.startGame();
            // Calling gameOver straight after startGame skips play and gives the game-over scene a
            // fixed score of 1234.
            core.appContext.gameOver(1234);
            Assert.Equal(1234, ((GameOverSceneBase)core.currentScene).getScore());
            // Submit at (160, 165) prints a postSc address whose sc is the score and whose lid is
            // the current level, 1.
            var q = Games.browsed(core, Games.output(() => Games.click(core, 160, 165)), "postSc");
            Assert.Equal("1234", q["sc"]);
            Assert.Equal("1", q["lid"]);
            // This point and (400, 160) both open the same page, target 3.
            Assert.Equal("3", Games.browsed(core, Games.output(() => Games.click(core, 160, 32)), "jump")["tgt"]);
            Assert.Equal("3", Games.browsed(core, Games.output(() => Games.click(core, 400, 160)), "jump")["tgt"]);
            // (160, 230) restarts play and (160, 290) returns to the title.
            Games.click(core, 160, 230);
            Assert.True(core.isGameScene());
            core.appContext.gameOver(5);
            Games.click(core, 160, 290);
            Assert.True(core.isTitleScene());
        });
    }

    [Fact]
    public void Title_web_buttons_hand_the_signed_address_to_the_browser()
    {
        Games.run(() =>
        {
            AppCoreBase core = Games.game("001");
            // The left web button gives target 1 and, unlike score posting, carries no lid; the
            // right one at (255, 285) gives target 2.
            var q = Games.browsed(core, Games.output(() => Games.click(core, 90, 285)), "jump");
            Assert.Equal("1", q["tgt"]);
            Assert.False(q.ContainsKey("lid"));
            Assert.Equal("2", Games.browsed(core, Games.output(() => Games.click(core, 255, 285)), "jump")["tgt"]);
        });
    }

    [Fact]
    public void Tools_rank_resubmit_toggle_sound_about_and_back()
    {
        Games.run(() =>
        {
            AppCoreBase core = Games.game("001");
            // With latestScoreLevelId 0 the tools menu leaves out Resubmit; the game over of 77
            // below brings it in.
            core.latestScoreLevelId = 0;
            Games.click(core, 400, 285);
            Assert.DoesNotContain("Resubmit Latest Score", Games.labels((PlatformSceneBase)core.currentScene));

            core.startGame();
            core.appContext.gameOver(77);
            core.startTools();
            Assert.Contains("Resubmit Latest Score", Games.labels((PlatformSceneBase)core.currentScene));
            // The rank button asks for target 4 with the current level as lid; Resubmit at (137,
            // 89) posts the latest score, 77.
            var q = Games.browsed(core, Games.output(() => Games.click(core, 137, 29)), "jump");
            Assert.Equal("4", q["tgt"]);
            Assert.Equal(core.currentLevelId.ToString(), q["lid"]);
            Assert.Equal("77", Games.browsed(core, Games.output(() => Games.click(core, 137, 89)), "postSc")["sc"]);

            Assert.True(core.soundEnabled);
            // The sound toggle stores its new value in the settings at once and relabels itself;
            // the second tap turns sound back on.
            Games.click(core, 362, 29);
            Assert.False(core.soundEnabled);
            Assert.Equal(false, IsolatedStorageSettings.ApplicationSettings[AppCoreBase.KEY_soundEnabled]);
            Assert.Contains("Sound: OFF", Games.labels((PlatformSceneBase)core.currentScene));
            Games.click(core, 362, 29);
            Assert.True(core.soundEnabled);

            string about = Games.output(() => Games.click(core, 362, 89));
            Assert.Contains(core.appDescName + "\nVersion " + core.appVersionString + "\n" + core.appCopyrightString
                + "\n\nSupport and privacy policy at:\nhttp", about);
            // (240, 159) is the item that goes back to the title.
            Games.click(core, 240, 159);
            Assert.True(core.isTitleScene());
        });
    }

    [Fact]
    public void Settings_come_back_after_a_reload_and_a_tampered_score_is_dropped()
    {
        Games.run(() =>
        {
            AppCoreBase core = Games.game("004");
            core.startGame();
            core.appContext.gameOver(321);
            core.soundEnabled = false;
            // The values are saved first and then spoiled in memory, so only loadSettings can
            // bring them back.
            core.saveSettings();
            byte[] arid = core.arid_;
            core.soundEnabled = true;
            core.latestScoreValue = 0;
            core.currentLevelId = 9;
            core.arid_ = null;
            core.loadSettings();
            Assert.False(core.soundEnabled);
            Assert.Equal(321, core.latestScoreValue);
            // After loading, the level is 1 in place of 9, and arid_ comes back as it was saved.
            Assert.Equal(1, core.currentLevelId);
            Assert.Equal(arid, core.arid_);
            Assert.True(core.isLatestScoreValid());

            // Changing only the stored score makes loadSettings drop it: the score loads as 0 and
            // is no longer valid.
            IsolatedStorageSettings.ApplicationSettings[AppCoreBase.KEY_latestScoreValue] = 99999;
            core.loadSettings();
            Assert.Equal(0, core.latestScoreValue);
            Assert.False(core.isLatestScoreValid());
            // Sound is saved as on again so that later tests, such as the tools test that expects
            // it on, start from that state.
            core.soundEnabled = true;
            core.saveSettings();
        });
    }

    /// <summary>
    /// Each press is followed by one frame, since the Back state set through the virtual controller
    /// is read in the next Update.
    /// </summary>
    static void back(AppCoreBase core)
    {
        Games.back.setPressed(true);
        Games.frame(core);
    }

    [Fact]
    public void Back_button_pauses_resumes_returns_to_the_title_and_exits()
    {
        Games.run(() =>
        {
            AppCoreBase core = Games.game("005");
            core.startGame();
            dynamic play = core.currentScene;
            back(core);
            // Back during play opens the pause scene; Back again resumes the same play scene with
            // its scene count one higher.
            Assert.True(core.isPauseScene());
            int count = play.getSceneCount();
            back(core);
            Assert.Same(play, core.currentScene);
            Assert.Equal(count + 1, play.getSceneCount());
            Games.frame(core);
            Assert.True(core.isGameScene());

            core.startTools();
            // From tools Back goes to the title, and Back on the title asks MonoGame to exit.
            back(core);
            Assert.True(core.isTitleScene());
            back(core);
            object platform = Games.platform(core);
            // The exit request shows in the platform's private _isExiting field as 1; setting it
            // back to 0 keeps the game from ending.
            FieldInfo exiting = platform.GetType().GetField("_isExiting", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(1, exiting.GetValue(platform));
            exiting.SetValue(platform, 0);
        });
    }

    [Fact]
    public void Pause_resumes_the_same_game_or_returns_to_the_title()
    {
        Games.run(() =>
        {
            AppCoreBase core = Games.game("004");
            core.startGame();
            dynamic play = core.currentScene;
            // One tick with a touch moves the player, so jx holds a value that pausing and
            // resuming must leave unchanged.
            Games.tick(core, true);
            float jx = play.jx;
            core.startPauseScene();
            // (240, 150) resumes the game and (240, 220) returns to the title.
            Games.click(core, 240, 150);
            Assert.Same(play, core.currentScene);
            Assert.Equal(jx, (float)play.jx);
            core.startPauseScene();
            Games.click(core, 240, 220);
            Assert.True(core.isTitleScene());
        });
    }

    [Fact]
    public void Tilt_is_low_pass_filtered_from_the_axis_of_the_layout()
    {
        Games.run(() =>
        {
            MethodInfo reading = typeof(JTAccelerometerHelper).GetMethod("onReadingChanged", BindingFlags.NonPublic | BindingFlags.Instance);
            // k is the share of the gap to the reading closed on each tick: 1 - 0.1^0.05 ≈ 0.1087,
            // so H is about 0.0544 after one tick and 0.5 × (1 - 0.8913²) ≈ 0.1028 after two.
            float k = 1 - (float)Math.Pow(0.1, 0.05);
            // Game 005 takes H from X and game 001 from the negated Y, so both readings aim at
            // 0.5.
            foreach (var (id, x, y) in new[] { ("005", 0.5, 0.0), ("001", 0.0, -0.5) })
            {
                var tilt = new JTAccelerometerHelper(Games.game(id).appContext);
                tilt.setParam(50f, JTAccelerometerHelper.ACCELEROMETER_TYPE_H_VALUE, -1f);
                reading.Invoke(tilt, new object[] { null, new AccelerometerReadingEventArgs { X = x, Y = y } });
                tilt.tick();
                Assert.Equal(0.5f * k, tilt.getAccelerationH(), 5);
                tilt.tick();
                Assert.Equal(0.5f * (1 - (1 - k) * (1 - k)), tilt.getAccelerationH(), 5);
                // With TYPE_NONE a tick leaves H where it was.
                tilt.setParam(50f, JTAccelerometerHelper.ACCELEROMETER_TYPE_NONE, -1f);
                tilt.tick();
                Assert.Equal(0.5f * (1 - (1 - k) * (1 - k)), tilt.getAccelerationH(), 5);
            }
        });
    }
}
