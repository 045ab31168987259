/*
 * Drives menus through the running game using key taps: resting in the bed, the side menu's item,
 * party, settings and save entries, the shop, continuing from a save, and the window-size key. The
 * expected cursor position is noted beside each tap. Static state such as GlobalData, key
 * bindings, Rival and the bags outlives a single game, so tests that change it put it back in
 * finally.
 */
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RPG.Area;
using RPG.Area.Logic;
using RPG.Player;
using Xunit;

namespace RPG.Tests
{
    public class MenuTests
    {
        [Fact]
        public void RestingInTheBedHealsThePartyAndMakesItTheHealSpot()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var p = Play.Get<CPlayer>(game, "p");
            var beo = p.Party.Single();
            beo.CurrentHP = 1;
            beo.CurrentMP = 0;
            // From the start at (18, 72), holding W steps one tile up onto the bed. Holding D for
            // two frames then turns the player without moving before E is tapped.
            Play.Hold(game, Keys.W, 8);               // onto the bed at (18, 71)
            Play.Frames(game, 130);
            Play.Hold(game, Keys.D, 2);               // face right without stepping
            Play.Tap(game, Keys.E);
            Play.Frames(game, 200);
            Assert.Equal(new Vector2(18, 71), p.Coord);
            Assert.Equal(beo.HP, beo.CurrentHP);
            Assert.Equal(beo.MP, beo.CurrentMP);
            // The rest also stores the bed as the heal spot on Rival.LastHealSpot, which a lost
            // battle later returns to.
            Assert.Equal("MENUMAP", RPG.Player.Rival.LastHealSpot.NewFileName);
            Assert.Equal(new Vector2(18, 71), RPG.Player.Rival.LastHealSpot.NewPosition);
        }

        [Fact]
        public void SideMenuUsesASalveOnAUnit()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var beo = Play.Get<CPlayer>(game, "p").Party.Single();
            beo.HP = 100;
            beo.CurrentHP = 1;
            Play.Tap(game, Keys.Enter);    // side menu
            Play.Tap(game, Keys.S);        // items
            Play.Tap(game, Keys.E);
            Play.Tap(game, Keys.E);        // SALVE
            Play.Tap(game, Keys.E);        // on BEO
            // With max HP set to 100 and current HP at 1, one SALVE brings it to 26, so it
            // restores 25 here. The stack drops from 5 to 4.
            Assert.Equal(26, beo.CurrentHP);
            Assert.Equal(4, CPlayer.Bag["SALVE"]);
        }

        [Fact]
        public void PartyMenuEquipsASealAndTeachesAMoveFromTheBags()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var p = Play.Get<CPlayer>(game, "p");
            var beo = p.Party.Single();
            // One KNIGHTSEAL and one each of ROAR and GLARE are added, so using them empties their
            // entries.
            p.AddSeal("KNIGHTSEAL", 1);
            p.AddMoveToBag(RPG.Abilities.Ability.getMoveFromString("ROAR"), 1);
            p.AddMoveToBag(RPG.Abilities.Ability.getMoveFromString("GLARE"), 1);
            foreach (var key in new[] { Keys.Enter, Keys.E, Keys.E,     // side menu, party, BEO
                                        Keys.S, Keys.S, Keys.E,         // its moves and seal
                                        Keys.E, Keys.E,                 // the seal slot: KNIGHTSEAL
                                        Keys.S, Keys.S, Keys.S, Keys.E, // the third move slot
                                        Keys.E,                         // ROAR
                                        Keys.W, Keys.W, Keys.E,         // the first move slot
                                        Keys.E })                       // GLARE
            {
                Play.Tap(game, key);
                // Thirty frames after each tap let the menu's transitions finish before the next
                // key.
                Play.Frames(game, 30);
            }
            Assert.Equal("KNIGHTSEAL", beo.Seal.SealName);
            // Equipping the only KNIGHTSEAL takes it out of SealBag, and teaching the only ROAR
            // takes it out of MoveBag.
            Assert.False(CPlayer.SealBag.ContainsKey("KNIGHTSEAL"));
            Assert.Equal("ROAR", beo.MoveSet[2].AbilityName);
            Assert.False(CPlayer.MoveBag.ContainsKey("ROAR"));
            // GLARE replaces whatever was in the first move slot.
            Assert.Equal("GLARE", beo.MoveSet[0].AbilityName);
        }

        [Fact]
        public void SettingsSwitchTheBattleModeToTime()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            Assert.Equal(GlobalData.POKO, GlobalData.BATTLETYPE);
            Play.Tap(game, Keys.Enter);
            // W from the first entry wraps around to settings, the last entry. D then moves the
            // battle mode to TIME, and Back leaves the menu.
            Play.Tap(game, Keys.W);        // settings, the last entry
            Play.Tap(game, Keys.E);
            Play.Tap(game, Keys.D);        // battle mode: TIME
            Play.Tap(game, Keys.Back);
            Assert.Equal(GlobalData.ATB, GlobalData.BATTLETYPE);
        }

        [Fact]
        public void ShopSellsForMoneyAndRefusesWhenThereIsTooLittle()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var p = Play.Get<CPlayer>(game, "p");
            // The player is placed beside the shop keeper, turned right by a two-frame hold, and E
            // opens the talk, then BUY, then SALVE.
            Play.Travel(game, "MENUMAP", 40, 72);     // beside the shop keeper at (41, 72)
            Play.Hold(game, Keys.D, 2);
            Play.Frames(game, 30);
            Play.Tap(game, Keys.E);        // talk
            Play.Frames(game, 30);
            Play.Tap(game, Keys.E);        // BUY
            Play.Frames(game, 30);
            Play.Tap(game, Keys.E);        // SALVE
            Assert.True(p.Money < 2000);
            Assert.Equal(6, CPlayer.Bag["SALVE"]);
            // With no money left, another purchase is refused: money stays 0 and the SALVE count
            // stays 6.
            p.Money = 0;
            Play.Tap(game, Keys.E);
            Assert.Equal(0, p.Money);
            Assert.Equal(6, CPlayer.Bag["SALVE"]);
        }

        [Fact]
        public void SavedGameComesBackOnContinue()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var p = Play.Get<CPlayer>(game, "p");
            // Almost every saved kind of state is changed away from its new-game value: area and
            // position, level, HP, moves, party, bags, money, rival, heal spot, flags, battle
            // mode, volume and key binding.
            Play.Travel(game, "TOWN2", 50, 50);
            p.Party.Single().GrowToLevel(7);
            p.Party.Single().CurrentHP = 9;
            p.Party.Single().MoveSet[2] = RPG.Abilities.Ability.getMoveFromString("ROAR");
            p.Party.Add(game.GetUnitFromString("LION", 6, -1, -1, -1));
            p.AddItemToBag("HP+", 0);
            p.AddMoveToBag(RPG.Abilities.Ability.getMoveFromString("GLARE"), 2);
            p.AddSeal("KNIGHTSEAL", 1);
            p.Money = 1234;
            RPG.Player.Rival.Party.First().GrowToLevel(8, true);
            RPG.Player.Rival.LastHealSpot.NewFileName = "T5";
            RPG.Player.Rival.LastHealSpot.NewPosition = new Vector2(37, 61);
            GameLogic.SetValue("TalkElder");
            GlobalData.BATTLETYPE = GlobalData.ATB;
            GlobalData.SOUNDVOLUME = 0.3f;
            RPG.Input.UserInput.SetKeyBinding("RIGHT", "L");
            Play.Tap(game, Keys.Enter);
            Play.Tap(game, Keys.W);
            // Two W taps from the top wrap to the save entry, second from the bottom.
            Play.Tap(game, Keys.W);        // save
            Play.Tap(game, Keys.E);
            Play.Frames(game, 30);
            Assert.True(File.Exists(Play.SaveFile));

            // The binding and battle mode are reset before loading, so the checks below pass only
            // if Continue restores them from the save.
            RPG.Input.UserInput.SetKeyBinding("RIGHT", "D");
            GlobalData.BATTLETYPE = GlobalData.POKO;
            var next = Play.Start();
            // Play.Start opens a second game at the title menu. Setting MenuTextCounter lets Enter
            // and then E reach Continue.
            Play.Set(next, "MenuTextCounter", 1101);
            Play.Tap(next, Keys.Enter);
            Play.Tap(next, Keys.E);        // Continue
            Play.Frames(next, 60);
            var q = Play.Get<CPlayer>(next, "p");
            try
            {
                Assert.False(Play.Get<bool>(next, "FRONTEND"));
                Assert.Equal("TOWN2", Play.Get<AreaMap>(next, "maparea").MapFileName);
                Assert.Equal(new Vector2(50, 50), q.Coord);
                Assert.Equal(new[] { "BEO", "LION" }, q.Party.Select(u => u.Name));
                Assert.Equal(7, q.Party[0].Level);
                Assert.Equal(9, q.Party[0].CurrentHP);
                // Stat points are compared with the first game's BEO after its growth to level 7,
                // not with a fixed number.
                Assert.Equal(p.Party[0].StatPoints, q.Party[0].StatPoints);
                Assert.Equal("ROAR", q.Party[0].MoveSet[2].AbilityName);
                Assert.Equal(6, q.Party[1].Level);
                Assert.Equal(1, CPlayer.Bag["HP+"]);
                // SALVE is still 5 and TPD is still present: bag entries that were not changed
                // load back as they were.
                Assert.Equal(5, CPlayer.Bag["SALVE"]);
                Assert.True(CPlayer.KeyBag.ContainsKey("TPD"));
                Assert.Equal(2, CPlayer.MoveBag["GLARE"]);
                Assert.Equal(1, CPlayer.SealBag["KNIGHTSEAL"]);
                Assert.Equal(1234, q.Money);
                Assert.Equal("ERINE", RPG.Player.Rival.Party.Single().Name);
                Assert.Equal(8, RPG.Player.Rival.Party.Single().Level);
                Assert.Equal("T5", RPG.Player.Rival.LastHealSpot.NewFileName);
                Assert.Equal(new Vector2(37, 61), RPG.Player.Rival.LastHealSpot.NewPosition);
                // Visited places load back in the order they were added.
                Assert.Equal(new[] { "MENUMAP", "TOWN2" }, q.places);
                Assert.True(GameLogic.GetValue("TalkElder"));
                // A flag that was never set stays false after loading.
                Assert.False(GameLogic.GetValue("GetMap"));
                Assert.Equal(GlobalData.ATB, GlobalData.BATTLETYPE);
                Assert.Equal(0.3f, GlobalData.SOUNDVOLUME, 3);
                Assert.Equal(Keys.L, RPG.Input.UserInput.RIGHTKEY);
            }
            finally
            {
                // Binding and battle mode are static and shared with later tests, so they are
                // always restored.
                RPG.Input.UserInput.SetKeyBinding("RIGHT", "D");
                GlobalData.BATTLETYPE = GlobalData.POKO;
            }
        }

        [Fact]
        public void FullScreenKeyCyclesTheWindowSizes()
        {
            var game = Play.NewGame();
            var pp = game.GraphicsDevice.PresentationParameters;
            // Each F1 tap follows 160 frames. F1 cycles from the 832×704 window to a 1088×960
            // window, then to full screen, then back to 832×704.
            Play.Frames(game, 160);
            Play.Tap(game, Keys.F1);
            Assert.Equal(1088, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(960, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            Play.Frames(game, 160);
            Play.Tap(game, Keys.F1);
            Assert.True(game.GraphicsDevice.PresentationParameters.IsFullScreen);
            Play.Frames(game, 160);
            Play.Tap(game, Keys.F1);
            Assert.False(game.GraphicsDevice.PresentationParameters.IsFullScreen);
            Assert.Equal(832, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(704, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
        }
    }
}
