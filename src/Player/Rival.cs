/*
 * Static fields shared program-wide: a unit list, a teleport and an integer counter, none of them
 * initialized here.
 */
namespace RPG.Player
{
    using System.Collections.Generic;

    using RPG.PlayerUnits;
    using RPG.Teleports;

    internal static class Rival
    {
        public static List<Unit> Party;

        public static Teleport LastHealSpot;

        public static int BattleCoolOff;
    }
}
