/*
 * Checks battle rules by calling them directly instead of running frames: element multipliers,
 * end-of-turn status effects, level growth, how a hit's damage is applied in both battle kinds,
 * seal modifiers on battle stats, and grid pathfinding. Non-public methods of PerformMove and
 * Battle are reached by reflection. Battle is built with GetUninitializedObject, so no constructor
 * runs and every field starts at its default; only the fields a tested method needs are filled in
 * through Play.Set. Units come from a fresh Play.NewGame in each test.
 */
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using RPG.Abilities;
using RPG.Area.NPC;
using RPG.BattleClasses;
using RPG.Player;
using RPG.PlayerUnits;
using Xunit;

namespace RPG.Tests
{
    public class BattleRuleTests
    {
        /// <summary>
        /// Invokes PerformMove's non-public instance method WeaknessResistance on a new
        /// PerformMove, passing the target and the ability looked up by name, and returns the
        /// multiplier it computes. If the method is renamed or stops being a non-public instance
        /// method, GetMethod returns null and the Invoke call throws a NullReferenceException.
        /// </summary>
        static float Weakness(Unit target, string move)
        {
            var m = typeof(PerformMove).GetMethod("WeaknessResistance", BindingFlags.Instance | BindingFlags.NonPublic);
            return (float)m.Invoke(new PerformMove(), new object[] { target, Ability.getMoveFromString(move) });
        }

        [Fact]
        public void ElementsDoubleHalveOrKeepDamage()
        {
            var game = Play.NewGame();
            var bison = game.GetUnitFromString("BISON", 5, -1, -1, -1);   // nature
            var serpent = game.GetUnitFromString("SERPENT", 5, -1, -1, -1); // water
            Assert.Equal(Unit.ELEMENT.NATURE, bison.element);
            Assert.Equal(Unit.ELEMENT.WATER, serpent.element);
            // The same fire move doubles against the nature unit (2.0) and halves against the
            // water unit (0.5). TACKLE leaves the nature unit at 1.0.
            Assert.Equal(2.0f, Weakness(bison, "FIREBLADE"));
            Assert.Equal(0.5f, Weakness(serpent, "FIREBLADE"));
            Assert.Equal(1.0f, Weakness(bison, "TACKLE"));
        }

        [Fact]
        public void StatusEffectsHurtOrHealAtTurnEndButNeverKill()
        {
            var game = Play.NewGame();
            // The status update is invoked on a Battle whose fields are all defaults, so this test
            // expects it to work from the unit passed in alone.
            var battle = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(Battle));
            var update = typeof(Battle).GetMethod("UpdateUnitStatus", BindingFlags.Instance | BindingFlags.NonPublic);
            var unit = game.GetUnitFromString("LION", 20, -1, -1, -1);
            unit.CurrentHP = unit.HP;

            // The expected values use integer division on max HP. For example, at HP 200, POISON
            // takes 10 (leaving 190), SEVEREBURN takes 20 (leaving 180), and REGEN from 1 HP gives
            // 1 + 20 = 21.
            unit.STATUS = Unit.Status.POISON;
            update.Invoke(battle, new object[] { unit });
            Assert.Equal(unit.HP - unit.HP / 20, unit.CurrentHP);

            unit.CurrentHP = unit.HP;
            unit.STATUS = Unit.Status.SEVEREBURN;
            update.Invoke(battle, new object[] { unit });
            Assert.Equal(unit.HP - unit.HP / 10, unit.CurrentHP);

            // Starting from 1 HP shows that REGEN adds to the current HP rather than setting it.
            unit.CurrentHP = 1;
            unit.STATUS = Unit.Status.REGEN;
            update.Invoke(battle, new object[] { unit });
            Assert.Equal(1 + unit.HP / 10, unit.CurrentHP);

            // BADPOISON at one HP must leave the unit at one: status damage stops short of
            // knocking a unit out.
            unit.CurrentHP = 1;
            unit.STATUS = Unit.Status.BADPOISON;
            update.Invoke(battle, new object[] { unit });
            Assert.Equal(1, unit.CurrentHP);
        }

        [Fact]
        public void GrowingToALevelRaisesStatsAndTheExperienceNeeded()
        {
            var game = Play.NewGame();
            var beo = Play.Get<CPlayer>(game, "p").Party.Single();
            // BEO starts a new game at level 5. Going to level 10 crosses five levels: HP grows by
            // 3 per level (+15), stat points grow by 12 per level (+60), plus the two extra at
            // level 10.
            int hp = beo.HP, points = beo.StatPoints, need = beo.EXPNeeded();
            beo.GrowToLevel(10);
            Assert.Equal(10, beo.Level);
            Assert.Equal(hp + 5 * 3, beo.HP);
            Assert.Equal(points + 5 * 12 + 2, beo.StatPoints);   // two more at level 10
            // EXPNeeded at level 10 is the cube of the next level: 11 × 11 × 11 = 1331.
            Assert.Equal(11 * 11 * 11, beo.EXPNeeded());
            Assert.True(beo.EXPNeeded() > need);
        }

        [Fact]
        public void AHitTakesExactlyItsCalculatedDamage()
        {
            var game = Play.NewGame();
            var beo = Play.Get<CPlayer>(game, "p").Party.Single();
            var move = beo.MoveSet[0];
            var target = game.GetUnitFromString("LION", 20, -1, -1, -1);
            // 999 HP keeps the target alive through every call, so HP can be compared before and
            // after.
            target.HP = 999;
            target.CurrentHP = 999;

            var time = new PerformMove();                   // the time battle's moves
            var timeHit = typeof(PerformMove).GetMethod("DoDamage", BindingFlags.Instance | BindingFlags.NonPublic);
            // The time battle's DoDamage is repeated until it returns true. The assertion then
            // requires that calls returning false left HP untouched and only the final call's
            // MoveDamage was taken.
            while (!(bool)timeHit.Invoke(time, new object[] { beo, target, move })) { }
            Assert.Equal(999 - time.MoveDamage, target.CurrentHP);

            target.CurrentHP = 999;
            // The turn battle's DoDamage runs on an uninitialized Battle with only its two Random
            // fields, DAMAGERAND and EMOVE, set. The check after a hundred calls compares HP
            // against the MoveDamage field left on that Battle.
            var turn = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(Battle));
            Play.Set(turn, "DAMAGERAND", new System.Random());
            Play.Set(turn, "EMOVE", new System.Random());
            var turnHit = typeof(Battle).GetMethod("DoDamage", BindingFlags.Instance | BindingFlags.NonPublic);
            for (int i = 0; i < 100; i++)
                turnHit.Invoke(turn, new object[] { beo, target, move });
            Assert.Equal(999 - Play.Get<int>(turn, "MoveDamage"), target.CurrentHP);
        }

        [Fact]
        public void SealsChangeOnlyTheBattleStatsTheyName()
        {
            var game = Play.NewGame();
            var unit = game.GetUnitFromString("LION", 20, -1, -1, -1);
            int att = unit.Att, def = unit.Def, magatt = unit.MagAtt, magdef = unit.MagDef, speed = unit.Speed;
            unit.Seal = RPG.EquipItems.EquipItemBase.getSealFromString("SPEEDSEAL");
            // Calling EnteredBattle twice must give the same modifiers as once. Seal effects are
            // rebuilt for each battle rather than stacked, and the base stats stay as they were.
            unit.EnteredBattle();
            unit.EnteredBattle();                           // a second battle
            Assert.Equal(new[] { att, def, magatt, magdef, speed }, new[] { unit.Att, unit.Def, unit.MagAtt, unit.MagDef, unit.Speed });
            // SPEEDSEAL lowers attack and magic attack by a fifth and raises speed by two fifths,
            // each rounded down in steps. For example, speed 53 gives 53 / 5 * 2 = 20 and attack
            // 33 gives -6. Both defences are left at 0.
            Assert.Equal(new[] { -(att / 5), 0, -(magatt / 5), 0, speed / 5 * 2 }, new[] { unit.BattleAtt, unit.BattleDef, unit.BattleMagAtt, unit.BattleMagDef, unit.BattleSpeed });

            unit.Seal = RPG.EquipItems.EquipItemBase.getSealFromString("LEADSEAL");
            unit.EnteredBattle();
            // Switching to LEADSEAL replaces the earlier modifiers entirely: defences rise by a
            // fifth, speed falls by a fifth, and both attacks return to 0.
            Assert.Equal(new[] { 0, def / 5, 0, magdef / 5, -(speed / 5) }, new[] { unit.BattleAtt, unit.BattleDef, unit.BattleMagAtt, unit.BattleMagDef, unit.BattleSpeed });
        }

        [Fact]
        public void PathfindingGoesAroundACollision()
        {
            var cols = new int[10, 10];
            // The grid is indexed [x, y]. Column x = 5 is blocked for y 0 to 8, so the only way
            // from (2, 2) to (8, 2) goes down through (5, 9).
            for (int y = 0; y < 9; y++)
                cols[5, y] = 1;                       // a wall with a gap at (5, 9)
            var path = new CPathfinding(new Vector2(2, 2), new Vector2(8, 2), cols, 10, 10);
            path.CalculatePath();
            var coords = path.getPathCoords();
            Assert.Equal(new Vector2(2, 2), coords.First());
            var last = coords.Last();                  // the walker stops beside the goal
            // The path ends on a tile one orthogonal step from the goal, not on the goal itself.
            Assert.Equal(1, System.Math.Abs(last.X - 8) + System.Math.Abs(last.Y - 2));
            Assert.Contains(new Vector2(5, 9), coords);
            Assert.DoesNotContain(coords, c => cols[(int)c.X, (int)c.Y] == 1);
            // Each step moves exactly one tile up, down, left or right, so no diagonal moves or
            // jumps appear in the path.
            for (int i = 1; i < coords.Count; i++)
                Assert.Equal(1, System.Math.Abs(coords[i].X - coords[i - 1].X) + System.Math.Abs(coords[i].Y - coords[i - 1].Y));
        }
    }
}
