/*
 * Drives menu classes directly, without running game frames. Each menu is constructed and its
 * Update is called with a key injected through Play.Held. Also checks ItemMenu.UseItem's refusal
 * rules and UserInput key rebinding. The bag counts read here are static members of CPlayer.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using RPG.Input;
using RPG.Menu;
using RPG.Player;
using RPG.PlayerUnits;
using Xunit;

namespace RPG.Tests
{
    public class MenuRuleTests
    {
        // Runs a menu's own Update with a key held, as the game does each frame.
        static void Press(Keys key, System.Func<bool> update)
        {
            // Ten updates with no key held come first. Then one update runs with the key in
            // Play.Held, and the key is removed at once so the next Press starts from no key held.
            for (int i = 0; i < 10; i++)
                update();
            Play.Held.Add(key);
            update();
            Play.Held.Remove(key);
        }

        [Fact]
        public void ItemsThatWouldDoNothingAreRefusedAndTheLastOneLeavesTheBag()
        {
            var game = Play.NewGame();
            var p = Play.Get<CPlayer>(game, "p");
            var beo = p.Party.Single();
            var items = new ItemMenu(game.Content, p);
            // Each of these three uses would do nothing, so each is refused: SALVE on full HP,
            // POTION on full MP, and SALVE on a knocked-out unit. Both stacks stay at their
            // starting 5.
            items.UseItem("SALVE", beo);                 // full HP
            items.UseItem("POTION", beo);                // full MP
            beo.CurrentHP = 0;
            items.UseItem("SALVE", beo);                 // knocked out
            Assert.Equal(5, CPlayer.Bag["SALVE"]);
            Assert.Equal(5, CPlayer.Bag["POTION"]);
            Assert.Equal(0, beo.CurrentHP);

            p.AddItemToBag("REVIVE", 0);
            // REVIVE brings the unit back to a fifth of max HP (for example, HP 60 gives 12).
            // Because this was the last one, the REVIVE key is removed from the bag rather than
            // left at 0.
            items.UseItem("REVIVE", beo);
            Assert.Equal(beo.HP / 5, beo.CurrentHP);
            Assert.False(CPlayer.Bag.ContainsKey("REVIVE"));
        }

        [Fact]
        public void KeyBindingRefusesAKeyThatIsAlreadyBound()
        {
            try
            {
                // W is already bound to another action, so the request is refused and OK stays on
                // E. Q is free and is accepted.
                UserInput.SetKeyBinding("OK", "W");
                Assert.Equal(Keys.E, UserInput.OKKEY);
                UserInput.SetKeyBinding("OK", "Q");
                Assert.Equal(Keys.Q, UserInput.OKKEY);
            }
            finally
            {
                // Key bindings are static and shared with later tests, so OK is always put back on
                // E.
                UserInput.SetKeyBinding("OK", "E");
            }
        }

        [Fact]
        public void LevelUpMenuSpendsStatPointsUpToItsCap()
        {
            var game = Play.NewGame();
            var beo = Play.Get<CPlayer>(game, "p").Party.Single();
            beo.StatPoints = 12;
            int att = beo.Att, def = beo.Def, magatt = beo.MagAtt;
            var menu = new LevelUpMenu(beo, game.Content);
            // Six presses on attack raise it only by 4, the cap for 12 points. Defence and magic
            // attack then take 4 each.
            for (int i = 0; i < 6; i++)
                Press(Keys.D, menu.Update);              // attack: at most 4 of the 12 points
            Press(Keys.S, menu.Update);
            for (int i = 0; i < 4; i++)
                Press(Keys.D, menu.Update);              // defence
            Press(Keys.S, menu.Update);
            for (int i = 0; i < 4; i++)
                Press(Keys.D, menu.Update);              // magic attack
            // Four down presses move the cursor to CONFIRM, and E applies the spent points.
            for (int i = 0; i < 4; i++)
                Press(Keys.S, menu.Update);              // CONFIRM, once every point is spent
            Press(Keys.E, menu.Update);
            Assert.Equal(att + 4, beo.Att);
            Assert.Equal(def + 4, beo.Def);
            Assert.Equal(magatt + 4, beo.MagAtt);
            Assert.Equal(0, beo.StatPoints);
        }

        [Fact]
        public void SellingGivesMoneyAndTakesTheItem()
        {
            var game = Play.NewGame();
            var p = Play.Get<CPlayer>(game, "p");
            var shop = new ShopMenu(game.Content, p, p.GetBag(), p.GetMoveBag(), "SELL");
            // A single E sells the first entry, SALVE. Money goes from the starting 2000 to 2050,
            // so one SALVE sells for 50, and the stack drops from 5 to 4.
            Press(Keys.E, () => shop.Update(game.Content));
            Assert.Equal(2050, p.Money);
            Assert.Equal(4, CPlayer.Bag["SALVE"]);
        }
    }
}
