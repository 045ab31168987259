/*
 * Builds an earth-element unit whose four abilities depend on its starting level, with base stats
 * that are the same at every level. Current HP, MP and EXP are taken from the arguments unless
 * they are -1; in that case HP and MP start full and EXP starts at Level cubed. LevelUp raises
 * both the maximum and current values by fixed amounts, plus a MagAtt and Speed bonus whenever the
 * new level is a multiple of 5.
 */
using Microsoft.Xna.Framework.Content;
using System;
using System.Collections.Generic;
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class Fiend : Unit
    {
        public Fiend(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            // The move-set choice below reads Level, so Level is assigned first. Exactly 20 still
            // takes the first set, 21 to 29 the second, and 30 or above the third.
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy8";
            EnemySpriteFile = "Battle/Enemy8";

            // Set move set for instance
            MoveSet = new Ability[4];

            // Low level fiend
            if (Level <= 20)
            {
                // Fissure fills both slot 0 and slot 3 here, so this set offers three distinct
                // abilities.
                MoveSet[0] = new Fissure(content);
                MoveSet[1] = new Stalagmite(content);
                MoveSet[2] = new Bombard(content);
                MoveSet[3] = new Fissure(content);
            }
            // Devour fiend
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Fissure(content);
                MoveSet[1] = new Stalagmite(content);
                MoveSet[2] = new Devour(content);
                MoveSet[3] = new Bombard(content);
            }
            // Behemoth fiend
            else
            {
                MoveSet[0] = new MegaHex(content);
                MoveSet[1] = new Stalagmite(content);
                MoveSet[2] = new Devour(content);
                MoveSet[3] = new LightPulse(content);
            }

            // Assign stats and starting level
            Name = "FIEND";
            element = ELEMENT.EARTH;
            HP = 13;
            MP = 70;
            Att = 7;
            Def = 6;
            MagAtt = 5;
            MagDef = 6;
            Speed = 5;
            baseEXP = 50;

            // Current HP/MP
            if (CHP == -1) CurrentHP = HP;
            else CurrentHP = CHP;
            // Any CMP other than -1, including values above MP, is stored unchanged.
            if (CMP == -1) CurrentMP = MP;
            else CurrentMP = CMP;

            // Current EXP
            if (CXP == -1) CurrentEXP = (int)Math.Pow(Level, 3);
            else CurrentEXP = CXP;

            // The same fifteen names are added in this order for every level.
            MOVELIST = new List<string>();
            MOVELIST.Add("TACKLE");
            MOVELIST.Add("SLASH");
            MOVELIST.Add("BRACE");
            MOVELIST.Add("GLARE");
            MOVELIST.Add("SUBDUE");
            MOVELIST.Add("AGILITY");
            MOVELIST.Add("RESTORE");
            MOVELIST.Add("DISPEL");
            MOVELIST.Add("MEDITATE");
            MOVELIST.Add("BUBBLE");
            MOVELIST.Add("ICE DROP");
            MOVELIST.Add("JETSTREAM");
            MOVELIST.Add("WATERSPIKE");
            MOVELIST.Add("WHIRLWIND");
            MOVELIST.Add("TORNADO");
        }

        public override void LevelUp()
        {
            HP += 4;
            MP += 10;
            CurrentHP += 4;
            CurrentMP += 10;

            Att += 4;
            Def += 2;
            MagAtt += 1;
            MagDef += 3;
            Speed += 2;

            // Level is incremented before the check, so moving from 14 to 15 gives MagAtt 2 and
            // Speed 3.
            Level++;

            // Higher stat gains every 5th level
            if (Level % 5 == 0)
            {
                MagAtt += 1;
                Speed += 1;
            }
        }
    }
}
