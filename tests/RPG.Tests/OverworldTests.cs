/*
 * xUnit tests that drive the game the way a player would, through the Play helper: each test
 * builds a game, skips the intro or jumps with Travel, feeds key taps and holds, then advances
 * frames so moves, fades and text finish before asserting. Get reads a member of the running game
 * by name, while Bag, KeyBag, Rival.Party and GameLogic flags are read as statics. Those statics
 * outlive a single game object, so each test starts from NewGame, which must set them up again
 * before the assertions hold.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RPG.Area;
using RPG.Area.Logic;
using RPG.Area.NPC;
using RPG.Items;
using RPG.Player;
using Xunit;

namespace RPG.Tests
{
    public class OverworldTests
    {
        [Fact]
        public void NewGameStartsInMenumapWithTheStartingParty()
        {
            // NewGame skips the title: FRONTEND is already false and the player stands in the hub
            // map.
            var game = Play.NewGame();
            Assert.False(Play.Get<bool>(game, "FRONTEND"));
            var p = Play.Get<CPlayer>(game, "p");
            Assert.Equal("MENUMAP", Play.Get<AreaMap>(game, "maparea").MapFileName);
            Assert.Equal(new Vector2(18, 72), p.Coord);
            Assert.Equal("BEO", p.Party.Single().Name);
            Assert.Equal(5, p.Party.Single().Level);
            Assert.Equal(5, CPlayer.Bag["SALVE"]);
            Assert.Equal(5, CPlayer.Bag["POTION"]);
            Assert.True(CPlayer.KeyBag.ContainsKey("ROBES"));
            Assert.True(CPlayer.KeyBag.ContainsKey("TPD"));
            Assert.Equal(2000, p.Money);
            Assert.Equal("ERINE", RPG.Player.Rival.Party.Single().Name);
            Assert.Equal(5, RPG.Player.Rival.Party.Single().Level);
        }

        [Fact]
        public void ContinueWithoutAWholeSaveStaysOnTheTitleMenu()
        {
            // Removing the save first means Continue has nothing to load, so the menu must stay
            // up.
            File.Delete(Play.SaveFile);
            var game = Play.Start();
            Play.Set(game, "MenuTextCounter", 1101);
            Play.Tap(game, Keys.Enter);
            Play.Tap(game, Keys.E);
            Play.Frames(game, 60);
            Assert.True(Play.Get<bool>(game, "FRONTEND"));
            File.WriteAllLines(Play.SaveFile, new[] { "MENUMAP", "18" });   // a damaged save goes back to the title
            Play.Tap(game, Keys.E);
            Play.Frames(game, 60);
            Assert.True(Play.Get<bool>(game, "FRONTEND"));
            // Deleted again so the damaged two-line file cannot leak into other tests.
            File.Delete(Play.SaveFile);
        }

        [Fact]
        public void WalkingStepsTileByTileUntilAnNpcBlocks()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var p = Play.Get<CPlayer>(game, "p");
            // The map scrolls under a fixed player, so a tile's drawn position measures how far
            // the player has walked.
            var tile = Play.Get<AreaMap>(game, "maparea").map.getMaptile(0, 0).tile.Texture;
            var start = tile.Position;
            var frames = new HashSet<string>();
            // One frame per hold, with the sprite file recorded each time, so a walk frame shown
            // only briefly is still caught.
            for (int i = 0; i < 40; i++)
            {
                Play.Hold(game, Keys.D, 1);
                frames.Add(p.playerSprite.File);
            }
            // These frames let the step in progress finish before Coord is read.
            Play.Frames(game, 30);
            // Each tile stepped right moves the map 64 pixels left: three steps from x 18 give
            // Coord.X 21 and a tile 192 pixels left of where it began.
            int steps = (int)p.Coord.X - 18;
            Assert.True(steps > 0);
            Assert.Equal(start - new Vector2(64 * steps, 0), tile.Position);
            Assert.Contains("Player/rightwalk1", frames);
            // the shop keeper stands at (41, 72)
            Play.Hold(game, Keys.D, 23 * 16 + 60);
            Assert.Equal(new Vector2(40, 72), p.Coord);
        }

        [Fact]
        public void TeleportTileLoadsTheAreaWithItsLogicAndLeadsBack()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var p = Play.Get<CPlayer>(game, "p");
            // 9 tiles at 16 frames each moves the player from x 18 to x 9.
            Play.Hold(game, Keys.A, 9 * 16);       // to (9, 72), above the hub's teleport to TOWN2
            Play.Frames(game, 30);
            // Eight tiles down lands on the teleport, and the following frames cover the area
            // load.
            Play.Hold(game, Keys.S, 8 * 16);
            Play.Frames(game, 60);
            var area = Play.Get<AreaMap>(game, "maparea");
            Assert.Equal("TOWN2", area.MapFileName);
            Assert.IsType<TownTwoLogic>(area.mapLogic);
            Assert.NotEmpty(area.mapLogic.NPCList);
            Assert.True(game.NewLocation);
            Assert.Equal("DRACMEAD", area.AreaName);
            // Entering a town records it in places, which the teleport device later lists.
            Assert.Contains("TOWN2", p.places);
            Assert.Equal(new Vector2(50, 50), p.Coord);

            // Walking back out at 24 frames returns to the hub, which places the player at (9, 79)
            // rather than on the teleport tile above.
            Play.Hold(game, Keys.S, 24);
            Play.Frames(game, 60);
            Assert.Equal("MENUMAP", Play.Get<AreaMap>(game, "maparea").MapFileName);
            Assert.Equal(new Vector2(9, 79), p.Coord);
        }

        [Fact]
        public void TeleportDeviceMovesThePlayerToAVisitedPlace()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var p = Play.Get<CPlayer>(game, "p");
            // Marking TOWN2 as visited puts DRACMEAD on the device's list beside the starting
            // place.
            p.AddPlace("TOWN2");
            Play.Tap(game, Keys.Enter);    // side menu
            Play.Tap(game, Keys.S);        // items
            Play.Tap(game, Keys.E);
            Play.Tap(game, Keys.Right);    // key bag: ROBES, TPD
            Play.Tap(game, Keys.S);
            Play.Tap(game, Keys.E);        // the device's list: AELVIEW, DRACMEAD
            Play.Frames(game, 30);
            // D moves the cursor from the first entry to DRACMEAD.
            Play.Tap(game, Keys.D);
            Play.Frames(game, 30);
            Play.Tap(game, Keys.E);
            // The long wait covers the teleport's transition before the new area is checked.
            Play.Frames(game, 300);
            Assert.Equal("TOWN2", Play.Get<AreaMap>(game, "maparea").MapFileName);
            // The device's arrival point differs from the (50, 50) used when walking in.
            Assert.Equal(new Vector2(67, 69), p.Coord);
        }

        [Fact]
        public void TalkingShowsThreeLinesAPageAndTheLastPageEndsIt()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            Play.Travel(game, "MENUMAP", 31, 15);   // below the sign at (31, 14)
            // Ten frames, under one tile's worth, turn the player to face the sign without
            // stepping.
            Play.Hold(game, Keys.W, 10);
            Play.Frames(game, 30);
            var sign = Play.Get<AreaMap>(game, "maparea").mapLogic.NPCList.Single(n => n.Coord == new Vector2(31, 14));
            var lines = File.ReadAllLines("DATA/NPC/START/SIGN.txt");
            Play.Tap(game, Keys.E);
            Play.Frames(game, 90);
            Assert.True(sign.isTalking);
            // The first page is the first three file lines joined with newlines; TrimEnd drops
            // trailing whitespace the NPC text keeps.
            Assert.Equal(string.Join(System.Environment.NewLine, lines.Take(3)), sign.NPCTEXT.TrimEnd());
            Play.Tap(game, Keys.E);
            Play.Frames(game, 60);
            Assert.True(sign.isTalking);
            // The fourth line alone makes the last page, and one more tap closes the talk.
            Assert.Equal(lines[3], sign.NPCTEXT.TrimEnd());
            Play.Tap(game, Keys.E);
            Assert.False(sign.isTalking);
        }

        [Fact]
        public void PickedUpItemGoesIntoTheBagAndStaysGone()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            Play.Travel(game, "K2", 23, 49);        // below K2's first item at (23, 48)
            Play.Hold(game, Keys.W, 10);
            Play.Frames(game, 30);
            Play.Tap(game, Keys.E);
            Play.Tap(game, Keys.E);
            // A count of one shows the item went into the bag, and the K2item1 flag is what the
            // area reads to leave it out later.
            Assert.Equal(1, CPlayer.Bag["LEVEL+"]);
            Assert.True(GameLogic.GetValue("K2item1"));
            // Leaving and returning rebuilds K2, so the item list is read fresh from the area
            // logic.
            Play.Travel(game, "MENUMAP", 18, 72);
            Play.Travel(game, "K2", 50, 50);
            Assert.DoesNotContain(Play.Get<AreaMap>(game, "maparea").mapLogic.ItemList, i => i.Coord == new Vector2(23, 48));
        }

        [Fact]
        public void AreasEnteredAgainAfterTheirFightsGoOnFromThere()
        {
            var game = Play.NewGame();
            GameLogic.SetValue("Forest2General");         // the generals beaten, not yet spoken to again
            Play.Travel(game, "F2", 50, 50);
            Play.Frames(game, 30);
            Assert.Equal("F2", Play.Get<AreaMap>(game, "maparea").MapFileName);

            // With the leaders beaten, HH's last NPC must open with the post-fight text.
            GameLogic.SetValue("LeadersDefeated");
            Play.Travel(game, "HH", 50, 50);
            Play.Frames(game, 30);
            Assert.StartsWith("NPCLEADER1", Play.Get<AreaMap>(game, "maparea").mapLogic.NPCList.Last().Pages[0]);
        }

        [Fact]
        public void EveryAreaLoadsAndRunsItsLogic()
        {
            // A fresh game for each area keeps one area's changes to flags and parties from
            // affecting the next.
            foreach (var name in Play.Areas)
            {
                var game = Play.NewGame();
                // the rival's party as the forests leave it, which the later towns build on
                RPG.Player.Rival.Party.Add(game.GetUnitFromString("BISON", 5, -1, -1, -1));
                RPG.Player.Rival.Party.Add(game.GetUnitFromString("TITAN", 5, -1, -1, -1));
                Play.Travel(game, name, 50, 50);
                Play.Frames(game, 30);
                var area = Play.Get<AreaMap>(game, "maparea");
                Assert.Equal(name, area.MapFileName);
                Assert.NotNull(area.mapLogic);
            }
        }
    }
}
