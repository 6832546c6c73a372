/*
 * Exercises the level managers, settings-backed int maps, strings, lists and helpers of the shared
 * libraries through their public calls. ScoreLevels and ClearLevels are small managers that
 * levels() installs into a cached game core, after it wipes the two stored level maps so that each
 * test starts from the default locks. Menu taps and message boxes are checked as in GameJobTests,
 * through clicks and captured standard output. The value tests at the end need no game.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using JTAppBase;
using JTCore;
using Xunit;

/// <summary>Three levels unlocked by score, as a game would hand in its level manager.</summary>
class ScoreLevels : UnlockByScoresLevelManager
{
    public ScoreLevels(JTAppContext ctx) : base(ctx)
    {
        // Easy, id 1, is the default level; fixLevelIdByMenuItemList falls back to it for a locked
        // or unknown id.
        setDefaultLevelId(1);
    }

    protected override void setupLevelList(JTArrayList<JTLevelInfo> list)
    {
        foreach (string name in new[] { "Easy", "Hard", "Expert" })
        {
            // Ids follow the list size, so Easy, Hard and Expert get 1, 2 and 3.
            JTLevelInfo li = newLevelInfo(list.size() + 1);
            li.setName(new JTString(name));
            list.add(li);
        }
        // Only Easy has help; picking Hard or Expert while they are locked shows their lock
        // message instead.
        list.get(0).setHelpMessage(new JTString("Jump on the bars."));
    }

    public override void setupRules(JTArrayList<UnlockByScoreRule> rules)
    {
        // Each rule reads as source level, score, level unlocked: more than 100 in Easy opens
        // Hard, and Expert opens on more than 500 in Easy or 200 in Hard, as the lock messages
        // spell out.
        rules.add(new UnlockByScoreRule(1, 100, 2));
        rules.add(new UnlockByScoreRule(1, 500, 3));
        rules.add(new UnlockByScoreRule(2, 200, 3));
        // The copy rule gives Expert the unlocked state of Hard when the list is rebuilt from
        // storage; a game over that unlocks only Hard leaves Expert locked until then.
        rules.add(new UnlockByScoreRule(2, UnlockByScoreRule.COPY_UNLOCKING_STATE, 3));
    }

    /// <summary>
    /// Locked items get " (Locked)" appended to this label, as in "Level: Expert (Locked)".
    /// </summary>
    public override JTString getMenuItemLabel(JTLevelInfo info)
    {
        return new JTString("Level: " + info.getName());
    }

    /// <summary>
    /// Starting a level runs nothing here; ctx.startLevel followed by gameOver still drives the
    /// unlock bookkeeping.
    /// </summary>
    public override void startLevel(int levelId)
    {
    }
}

/// <summary>Four stages that open in order as they are cleared.</summary>
class ClearLevels : UnlockSequentiallyByClearLevelManager
{
    /// <summary>
    /// With nothing cleared, Stages 1 and 2 are open; clearing a stage opens the one two places
    /// after it, so clearing Stage 1 opens Stage 3.
    /// </summary>
    public ClearLevels(JTAppContext ctx) : base(ctx)
    {
    }

    protected override void setupLevelList(JTArrayList<JTLevelInfo> list)
    {
        for (int i = 1; i <= 4; i++)
        {
            JTLevelInfo li = newLevelInfo(i);
            li.setName(new JTString("Stage " + i));
            list.add(li);
        }
    }

    public override void startLevel(int levelId)
    {
    }
}

/// <summary>Jobs 9 to 13 and the rules they rest on, through the libraries' public calls.</summary>
public class LibraryJobTests
{
    static readonly Dictionary<string, AppCoreBase> cores_ = new Dictionary<string, AppCoreBase>();

    /// <summary>A game of the given layout whose level manager is replaced by the test's.</summary>
    static T levels<T>(string id, Func<JTAppContext, T> create) where T : JTLevelManager
    {
        // One core is made for each layout id and reused by later calls.
        if (!cores_.TryGetValue(id, out var core))
        {
            cores_[id] = core = Games.create(id);
        }
        // Both stored maps are removed before the manager is built, so its rebuild finds no
        // earlier unlocks or clears.
        IsolatedStorageSettings.ApplicationSettings.Remove("file.unlockinglevels");
        IsolatedStorageSettings.ApplicationSettings.Remove("file.clearedlevels");
        T lm = create(core.appContext);
        core.appContext.setLevelManager(lm);
        lm.rebuildLevelList();
        // Level 1 is chosen so that every test starts on Easy or Stage 1.
        core.currentLevelId = 1;
        return lm;
    }

    static string[] labels(JTLevelManager lm)
    {
        var items = lm.getMenuItemList();
        // CSString turns each menu label into a .NET string for comparison.
        return Enumerable.Range(0, items.size()).Select(i => items.get(i).getMenuItemLabel().CSString).ToArray();
    }

    [Theory]
    [InlineData("001")]
    [InlineData("005")]
    public void Level_selection_picks_unlocked_levels_and_shows_help_or_lock_messages(string id)
    {
        Games.run(() =>
        {
            JTAppContext ctx = levels(id, c => new ScoreLevels(c)).getAppContext();
            AppCoreBase core = ctx.appCore;
            core.startTitle();
            var title = core.currentScene;
            // The level item shows the name of the current level, Easy, in second place.
            Assert.Equal(new[] { "Start Game", "Easy", "How to Play", "More Games!", "Tools" }, Games.labels((PlatformSceneBase)title));
            bool portrait = core.canvasLayout == 0;
            // Picker rows sit 60 apart from y0, so in portrait Easy is at y 53, Hard at 113 and
            // Cancel, the fourth row, at 53 + 180 + 10 = 243.
            float cx = core.canvasWidth / 2, y0 = portrait ? 53 : 57;
            Action openPicker = () => Games.click(core, portrait ? 160 : 355, portrait ? 300 : 220);

            openPicker();
            var picker = Assert.IsType<SimpleSelectScene>(core.currentScene);
            Assert.Equal(new[] { "Easy", "Hard (Locked)", "Expert (Locked)", "Cancel" }, Games.labels(picker));
            // A locked level shows its lock message and neither closes the picker nor changes the
            // level.
            Assert.Contains("This level is unlocked when you score more than 100 points in the Easy.", Games.output(() => Games.click(core, cx, y0 + 60)));
            Assert.Same(picker, core.currentScene);
            Assert.Equal(1, core.currentLevelId);
            // Debug mode lets the same tap pick the locked Hard and close the picker; it is
            // switched off at once so that later taps obey the locks.
            ctx.setDebugMode(true);
            Games.click(core, cx, y0 + 60);
            ctx.setDebugMode(false);
            Assert.Same(title, core.currentScene);
            Assert.Equal(2, core.currentLevelId);

            openPicker();
            Assert.Contains("Jump on the bars.", Games.output(() => Games.click(core, cx, y0)));
            Assert.Same(title, core.currentScene);
            Assert.Equal(1, core.currentLevelId);
            // Picking a level also stores its id in the settings.
            Assert.Equal(1, IsolatedStorageSettings.ApplicationSettings[AppCoreBase.KEY_currentLevelId]);

            openPicker();
            // The Cancel row goes back to the title with no change.
            Games.click(core, cx, y0 + 3 * 60 + 10);
            Assert.Same(title, core.currentScene);

            // A level with help but no name shows its help under an empty title.
            var unnamed = levels(id, c => new ClearLevels(c)).getLevelInfo(1);
            unnamed.setName(null);
            unnamed.setHelpMessage(new JTString("Jump on the bars."));
            core.startTitle();
            openPicker();
            // Guide prints "MessageBox: ", the title and then a line break, so the null name gives
            // an empty title and the help text follows the break directly.
            Assert.Contains("MessageBox: \nJump on the bars.", Games.output(() => Games.click(core, cx, y0)));
        });
    }

    [Fact]
    public void Unlock_by_score_locks_unlocks_announces_and_copies_state()
    {
        Games.run(() =>
        {
            var lm = levels("001", c => new ScoreLevels(c));
            JTAppContext ctx = lm.getAppContext();
            var items = lm.getMenuItemList();
            // The message for Hard names one rule; the one for Expert joins its two score rules
            // with "or".
            Assert.Equal("This level is unlocked when you score more than 100 points in the Easy.", items.get(1).getLockMessage().CSString);
            Assert.Equal("This level is unlocked when you score more than 500 points in the Easy, or 200 points in the Hard.", items.get(2).getLockMessage().CSString);

            ctx.startLevel(1);
            // 600 beats both the 100 and the 500 rule in Easy, so one announcement names Hard and
            // Expert together, and Expert's unlock is saved as 1.
            string shown = Games.output(() => ctx.gameOver(600));
            Assert.Contains("Congratulations!\nHard and Expert were unlocked.", shown);
            Assert.Equal(new[] { "Level: Easy", "Level: Hard", "Level: Expert" }, labels(lm));
            var saved = (IDictionary<int, int>)IsolatedStorageSettings.ApplicationSettings["file.unlockinglevels"];
            Assert.Equal(1, saved[3]);

            // A fresh manager with wiped storage: 150 beats only the 100 rule, so just Hard opens.
            lm = levels("001", c => new ScoreLevels(c));
            ctx.startLevel(1);
            Assert.Contains("Hard was unlocked.", Games.output(() => ctx.gameOver(150)));
            Assert.Equal(new[] { "Level: Easy", "Level: Hard", "Level: Expert (Locked)" }, labels(lm));

            // Storage now marks only Hard unlocked; the rebuild unlocks Expert by the copy rule
            // and writes that back.
            IsolatedStorageSettings.ApplicationSettings["file.unlockinglevels"] = new Dictionary<int, int> { { 2, 1 } };
            lm.rebuildLevelList();
            Assert.False(lm.getMenuItemList().get(2).isLocked());
            Assert.Equal(1, ((IDictionary<int, int>)IsolatedStorageSettings.ApplicationSettings["file.unlockinglevels"])[3]);
        });
    }

    [Fact]
    public void Unlock_sequentially_by_clearing_only_ever_raises_the_state()
    {
        Games.run(() =>
        {
            var lm = levels("001", c => new ClearLevels(c));
            Assert.Equal(new[] { "Stage 1", "Stage 2", "Stage 3 (Locked)", "Stage 4 (Locked)" }, labels(lm));
            Assert.Equal("This level is unlocked when you clear the Stage 2 or later.", lm.getMenuItemList().get(3).getLockMessage().CSString);

            // Clearing Stage 1 marks it Cleared and opens Stage 3.
            lm.updateLevelState(1, UnlockSequentiallyByClearLevelManager.LS_CLEARED);
            Assert.Equal(new[] { "Stage 1 (Cleared)", "Stage 2", "Stage 3", "Stage 4 (Locked)" }, labels(lm));
            // Setting Cleared after Completed does not lower the state: the label stays Completed
            // and the stored map keeps 2 for Stage 1.
            lm.updateLevelState(1, UnlockSequentiallyByClearLevelManager.LS_COMPLETED);
            lm.updateLevelState(1, UnlockSequentiallyByClearLevelManager.LS_CLEARED);
            Assert.Equal("Stage 1 (Completed)", labels(lm)[0]);
            Assert.Equal(2, ((IDictionary<int, int>)IsolatedStorageSettings.ApplicationSettings["file.clearedlevels"])[1]);
        });
    }

    [Fact]
    public void Level_id_fixing_skips_locked_items_unless_debugging()
    {
        Games.run(() =>
        {
            var lm = levels("001", c => new ScoreLevels(c));
            // Level 2 is locked and 7 does not exist, so both fall back to level 1; in debug mode
            // the locked 2 stands.
            Assert.Equal(1, lm.fixLevelIdByMenuItemList(2));
            Assert.Equal(1, lm.fixLevelIdByMenuItemList(7));
            lm.getAppContext().setDebugMode(true);
            Assert.Equal(2, lm.fixLevelIdByMenuItemList(2));
            lm.getAppContext().setDebugMode(false);
        });
    }

    [Fact]
    public void Int_map_saves_and_loads_through_the_settings()
    {
        Games.run(() =>
        {
            JTAppContext ctx = levels("001", c => new ClearLevels(c)).getAppContext();
            var map = new JTIntIntMap();
            map.put(3, 30);
            // The map is saved in the settings under a name made from "test"; loading it back
            // gives 30 for key 3 and the given default for a missing key.
            map.saveToFile(ctx, new JTString("test"));
            var loaded = new JTIntIntMap();
            Assert.True(loaded.loadFromFile(ctx, new JTString("test")));
            Assert.Equal(30, loaded.get(3, 0));
            Assert.Equal(-1, loaded.get(4, -1));
            // Loading a name that was never saved returns false and empties the map, so key 3 then
            // reads as the default 0.
            Assert.False(loaded.loadFromFile(ctx, new JTString("missing")));
            Assert.Equal(0, loaded.get(3, 0));
        });
    }

    [Fact]
    public void Core_types_behave_as_their_comments_say()
    {
        // The end index of substring is exclusive: indexes 2 to 4 of "abcdefg" give "cde".
        Assert.Equal("cde", new JTString("abcdefg").substring(2, 5).CSString);
        var sb = new JTStringBuilder().append("ab").append(1).append('c');
        // Inserting at 2 into "ab1c" gives "abX1c"; setLength(2) then cuts it to "ab".
        sb.insert(2, new JTString("X"));
        Assert.Equal("abX1c", sb.ToString());
        sb.setLength(2);
        Assert.Equal("ab", sb.jtToString().CSString);
        var list = new JTArrayList<JTString>();
        list.add(new JTString("a"));
        list.insert(0, new JTString("b"));
        Assert.Equal("b", list.get(0).CSString);
        // Index 2 is past the two items, so get throws ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => list.get(2));
        Assert.True(new JTString("a").jtEquals(new JTString("a")));
        Assert.Equal(-12, JTInteger.parseInt(new JTString("-12")));
    }

    [Fact]
    public void App_util_crc_colours_and_hex()
    {
        // 0xCBF43926 is the standard CRC-32 check value for "123456789".
        Assert.Equal(0xCBF43926u, JTAppUtil.calcCrc32("123456789"));
        // Colours come back premultiplied by alpha: with alpha 128, red 200 becomes 200 × 128 /
        // 255 ≈ 100, green 100 ≈ 50 and blue 50 ≈ 25, while with alpha 255 they stay 200, 100, 50.
        Assert.Equal(new Microsoft.Xna.Framework.Color(100, 50, 25, 128), JTAppUtil.getColorOfARGB(unchecked((int)0x80C86432)));
        Assert.Equal(new Microsoft.Xna.Framework.Color(200, 100, 50, 255), JTAppUtil.getColorOfARGB(unchecked((int)0xFFC86432)));
        // Each byte gives two upper-case hex digits, keeping the leading zero of 0x0A.
        Assert.Equal("0AFF", JTAppUtil.bytesToHexString(new byte[] { 0x0A, 0xFF }));
    }

    [Fact]
    public void Sc_int_holder_keeps_values_and_needs_the_app_key()
    {
        // appKey__ is private, so it is read and written by reflection and restored in the finally
        // block for other tests.
        FieldInfo appKey = typeof(ScIntHolder).GetField("appKey__", BindingFlags.NonPublic | BindingFlags.Static);
        object key = appKey.GetValue(null);
        try
        {
            appKey.SetValue(null, 0);
            // With the field written directly and setAppKey not called, building a holder throws;
            // after setAppKey the same construction succeeds.
            Assert.Throws<JTRuntimeException>(() => new ScIntHolder(5));
            ScIntHolder.setAppKey(0);
            var h = new ScIntHolder(5);
            h.setValue(h.getValue() + 7);
            h.setValue(h.getValue() * 2);
            // (5 + 7) × 2 = 24: the value must come back unchanged through each get and set.
            Assert.Equal(24, h.getValue());
        }
        finally
        {
            appKey.SetValue(null, key);
        }
    }

    [Fact]
    public void Game_logic_util_zenkin_min_max_and_keys()
    {
        Assert.Equal(50, GameLogicUtil.zenkin(100, 10, 10));
        Assert.Equal(100, GameLogicUtil.zenkin(100, 10, 0));
        // getMinMax clamps to the range for ints and floats: 5 becomes 3, -1 becomes 0, and 2.5
        // stays.
        Assert.Equal(3, GameLogicUtil.getMinMax(5, 0, 3));
        Assert.Equal(0, GameLogicUtil.getMinMax(-1, 0, 3));
        Assert.Equal(2.5f, GameLogicUtil.getMinMax(2.5f, 0f, 3f));
        Assert.True(GameLogicUtil.keyIsDown(4, JTAppConstant.KEY_LEFT));
        Assert.False(GameLogicUtil.keyIsDown(4, JTAppConstant.KEY_UP));
    }
}
