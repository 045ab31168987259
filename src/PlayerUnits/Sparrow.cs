/*
 * Builds the WIND-element unit SPARROW, choosing its four moves from its starting level: 20 or
 * below, 21 to 29, or 30 and above. Some tiers hold the same ability twice, and each slot gets its
 * own instance. Current HP, MP and EXP are restored from the arguments, with -1 meaning full
 * values and Level cubed EXP. LevelUp grows every combat stat directly and gives no StatPoints.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace RPG.PlayerUnits
{
    class Sparrow:Unit
    {
        

        public Sparrow(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
     

            Level = LVL;
            BattleSpriteFile = "Battle/Enemy9";
            EnemySpriteFile = "Battle/Enemy9";

            MoveSet = new Abilities.Ability[4];
            // The tier is read only once, here. LevelUp does not change MoveSet, so a SPARROW
            // built at 20 keeps Whirlwind and Slash after levelling past 20.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Whirlwind(content);
                MoveSet[1] = new Abilities.Slash(content);
                MoveSet[2] = new Abilities.Slash(content);
                MoveSet[3] = new Abilities.Whirlwind(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Abilities.Tornado(content);
                MoveSet[1] = new Abilities.Slash(content);
                MoveSet[2] = new Abilities.Hex(content);
                MoveSet[3] = new Abilities.WingStrike(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Roar(content);
                MoveSet[1] = new Abilities.WingStrike(content);
                MoveSet[2] = new Abilities.MegaHex(content);
                MoveSet[3] = new Abilities.WingStrike(content);
            }
            Name = "SPARROW";
            element = ELEMENT.WIND;

            HP = 12;
            MP = 70;

            Att = 6;
            Def = 5;

            MagAtt = 6;
            MagDef = 5;

            Speed = 6;

            baseEXP = 35;


            // -1 gives CurrentHP 12; any other value is kept, even one above HP.
            if (CHP == -1) { CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) { CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // For example, LVL 3 gives 27 EXP.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        
           
            // These are hard-coded strings, not derived from MoveSet or from any AbilityName.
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

        /// <summary>
        /// Every stat grows each level, with HP +3 and MP +10 going to both the max and current
        /// values.
        /// </summary>
        public override void LevelUp()
        {
            HP = HP + 3;
            MP = MP + 10;

            CurrentHP = CurrentHP + 3;
            CurrentMP = CurrentMP + 10;

           Att = Att + 3;
            
            Def = Def + 2;

           MagAtt = MagAtt + 2;
            
            MagDef = MagDef + 2;

            Speed = Speed + 2;
            
                 Level = Level + 1;

                 // The check runs after the increment, so going from 14 to 15 gives Def +3 and
                 // MagDef +3.
                 if (Level % 5 == 0)
                 {
                     Def = Def + 1;
                     MagDef = MagDef + 1;
                 }
        }
    }
}
