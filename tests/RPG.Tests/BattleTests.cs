/*
 * Runs whole battles through the game loop. The player meets an overworld enemy or a battle NPC,
 * the OK key is tapped until the battle ends, and then the outcome is checked: experience, defeat
 * and healing, the time battle mode, and battle NPCs that spot or are spoken to by the player.
 * Game state is read by field name through Play.Get, for example "inBattle", "StartBattle",
 * "BATTLE", "ATBBATTLE" and "maparea". Party stats are set to 500 or to 1 beforehand so each
 * battle's winner is decided before it starts.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RPG.Area;
using RPG.Area.NPC;
using RPG.Player;
using Xunit;

namespace RPG.Tests
{
    public class BattleTests
    {
        // An overworld enemy of ROUTEONE steps next to the player.
        static void MeetOverworldEnemy(Game1 game)
        {
            // The enemy is placed one tile right of the player both in tile coordinates and in
            // sprite position, since 64 pixels is one tile. The 60 frames that follow let the game
            // react; callers then expect a battle to have started.
            Play.Travel(game, "ROUTEONE", 50, 50);
            var p = Play.Get<CPlayer>(game, "p");
            var enemy = (OverworldEnemy)Play.Get<AreaMap>(game, "maparea").mapLogic.NPCList.First(n => n is OverworldEnemy);
            enemy.Coord = p.Coord + new Vector2(1, 0);
            enemy.currentSprite.Position = p.playerSprite.Position + new Vector2(64, 0);
            Play.Frames(game, 60);
        }

        static void Fight(Game1 game)
        {
            // E is tapped while either flag shows a battle starting or running. The cap of 300
            // taps ends the loop even if the battle never finishes, and 60 more frames run
            // afterwards.
            for (int i = 0; i < 300 && (Play.Get<bool>(game, "inBattle") || Play.Get<bool>(game, "StartBattle")); i++)
            {
                Play.Tap(game, Keys.E);
            }
            Play.Frames(game, 60);
        }

        [Fact]
        public void TurnBattleWonGivesExperience()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var beo = Play.Get<CPlayer>(game, "p").Party.Single();
            beo.Att = beo.MagAtt = beo.Speed = 500;
            // Filling CurrentEXP up to EXPNeeded means any experience from the win crosses the
            // threshold, so the level must rise.
            beo.CurrentEXP = beo.EXPNeeded();
            int level = beo.Level;
            MeetOverworldEnemy(game);
            Assert.True(Play.Get<bool>(game, "inBattle"));
            Fight(game);
            Assert.False(Play.Get<bool>(game, "inBattle"));
            Assert.True(beo.Level > level);
        }

        [Fact]
        public void TurnBattleLostReturnsToTheLastHealSpot()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var p = Play.Get<CPlayer>(game, "p");
            var beo = p.Party.Single();
            // With every stat and HP at 1, the party loses the fight.
            beo.Def = beo.MagDef = beo.Att = beo.MagAtt = 1;
            beo.Speed = 1;
            beo.CurrentHP = 1;
            MeetOverworldEnemy(game);
            Fight(game);
            // After the loss the player is back at MENUMAP (18, 72), the new-game start, because
            // no bed has set another heal spot. The party is restored to full HP.
            Assert.Equal("MENUMAP", Play.Get<AreaMap>(game, "maparea").MapFileName);
            Assert.Equal(new Vector2(18, 72), p.Coord);
            Assert.Equal(beo.HP, beo.CurrentHP);
        }

        [Fact]
        public void TimeBattleRunsToAWin()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            // Switching BATTLETYPE to ATB makes the encounter create the time battle stored in
            // ATBBATTLE.
            GlobalData.BATTLETYPE = GlobalData.ATB;
            var beo = Play.Get<CPlayer>(game, "p").Party.Single();
            beo.Att = beo.MagAtt = beo.Speed = 500;
            int exp = beo.CurrentEXP;
            MeetOverworldEnemy(game);
            Assert.NotNull(Play.Get<object>(game, "ATBBATTLE"));
            Fight(game);
            Assert.False(Play.Get<bool>(game, "inBattle"));
            // Experience is not pre-filled here, so the test checks that CurrentEXP rose rather
            // than that the level did.
            Assert.True(beo.CurrentEXP > exp);
        }
    
        [Fact]
        public void BattleNpcThatSeesThePlayerComesTalksAndFightsItsParty()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var beo = Play.Get<CPlayer>(game, "p").Party.Single();
            beo.Att = beo.MagAtt = beo.Speed = 500;
            beo.CurrentHP = beo.HP = 999;
            // With the hunter facing left, the player three tiles away is in its line of sight.
            // Within 120 frames the hunter should walk to the tile beside the player and start
            // talking.
            Play.Travel(game, "K2", 39, 80);           // three tiles left of the hunter at (42, 80)
            var hunter = Play.Get<AreaMap>(game, "maparea").mapLogic.BattleNpcList.First(b => b.LogicName == "BattleK2-1");
            hunter.npc.Direction = hunter.npc.LEFT;
            Play.Frames(game, 120);
            var p = Play.Get<CPlayer>(game, "p");
            Assert.Equal(p.playerSprite.Position + new Vector2(64, 0), hunter.npc.currentSprite.Position);
            Assert.True(hunter.npc.isTalking);
            // Up to twenty taps page through the hunter's talk until the battle begins.
            for (int i = 0; i < 20 && !Play.Get<bool>(game, "inBattle"); i++)
                Play.Tap(game, Keys.E);
            var battle = Play.Get<RPG.BattleClasses.Battle>(game, "BATTLE");
            // The hunter's party is read from the battle's EPARTY list and must be SPARROW then
            // FUNG, in that order.
            Assert.Equal(new[] { "SPARROW", "FUNG" }, Play.Get<System.Collections.Generic.List<RPG.PlayerUnits.Unit>>(battle, "EPARTY").Select(u => u.Name));
            Fight(game);
            // Winning sets the hunter's flag and switches its first dialogue page to one starting
            // with "H-2".
            Assert.True(RPG.Area.Logic.GameLogic.GetValue("BattleK2-1"));
            Assert.StartsWith("H-2", hunter.npc.Pages[0]);
        }

        [Fact]
        public void BattleNpcSpokenToFightsAndStaysOnItsTile()
        {
            var game = Play.NewGame();
            Play.SkipIntro(game);
            var beo = Play.Get<CPlayer>(game, "p").Party.Single();
            beo.Att = beo.MagAtt = beo.Speed = 500;
            beo.CurrentHP = beo.HP = 999;
            Play.Travel(game, "K2", 41, 80);           // beside the hunter at (42, 80)
            var hunter = Play.Get<AreaMap>(game, "maparea").mapLogic.BattleNpcList.First(b => b.LogicName == "BattleK2-1");
            // With the hunter facing away it never spots the player, so the fight has to be
            // started by talking to it.
            hunter.npc.Direction = hunter.npc.RIGHT;   // looking away
            // Holding D for two frames turns the player toward the hunter; its occupied tile keeps
            // the player from stepping onto it.
            Play.Hold(game, Keys.D, 2);
            Play.Frames(game, 30);
            for (int i = 0; i < 20 && !Play.Get<bool>(game, "inBattle"); i++)
                Play.Tap(game, Keys.E);
            Assert.True(Play.Get<bool>(game, "inBattle"));
            Fight(game);
            Assert.True(RPG.Area.Logic.GameLogic.GetValue("BattleK2-1"));
            // After the fight the hunter is still on its own tile and has not walked toward the
            // player.
            Assert.Equal(new Vector2(42, 80), hunter.npc.Coord);
        }
    }
}
