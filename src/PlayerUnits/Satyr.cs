/*
 * Builds the LIGHT-element unit SATYR, whose four moves are picked by its starting level in three
 * tiers: up to 20, 21 to 29, and 30 or more. Current HP, MP and EXP come from saved values or, for
 * -1, from the maxima and Level cubed. LevelUp raises every combat stat directly and never adds
 * StatPoints. It also does not rebuild MoveSet, so the tier stays as it was chosen at
 * construction.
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
    class Satyr:Unit
    {
        

        public Satyr(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
     

            Level = LVL;
            BattleSpriteFile = "Battle/Enemy33";
            EnemySpriteFile = "Battle/Enemy33";

            MoveSet = new Abilities.Ability[4];
            // LVL 20 takes this branch, 21 takes the next and 30 the last; Meditate sits in slot 3
            // in every tier.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Bubble(content);
                MoveSet[1] = new Abilities.Lightning(content);
                MoveSet[2] = new Abilities.Hex(content);
                MoveSet[3] = new Abilities.Meditate(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Abilities.Thorns(content);
                MoveSet[1] = new Abilities.FireCleave(content);
                MoveSet[2] = new Abilities.MegaHex(content);
                MoveSet[3] = new Abilities.Meditate(content);
            }
            else
            {
                MoveSet[0] = new Abilities.JetStream(content);
                MoveSet[1] = new Abilities.Voltage(content);
                MoveSet[2] = new Abilities.Incinerate(content);
                MoveSet[3] = new Abilities.Meditate(content);
            }
            Name = "SATYR";
            element = ELEMENT.LIGHT;

            // These base values apply at any LVL, so a level-30 SATYR built here starts with HP
            // 11.
            HP = 11;
            MP = 70;

            Att = 5;
            Def = 5;

            MagAtt = 7;
            MagDef = 6;

            Speed = 6;

            baseEXP = 40;


            if (CHP == -1) { CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) { CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // For example, LVL 25 starts with 15625 EXP.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        
           
            // These fixed names are separate from MoveSet; several tier moves, such as Hex, have
            // no entry in this list.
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
        /// HP +2 and MP +10 go to both the max and current values, so damage taken is unchanged.
        /// </summary>
        public override void LevelUp()
        {
            HP = HP + 2;
            MP = MP + 10;

            CurrentHP = CurrentHP + 2;
            CurrentMP = CurrentMP + 10;

           Att = Att + 1;
            
            Def = Def + 2;

           MagAtt = MagAtt + 4;
            
            MagDef = MagDef + 3;
           

            Speed = Speed + 2;
            
                 Level = Level + 1;

                 // Level is raised first, so going from 9 to 10 gives Att +2 and Def +3.
                 if (Level % 5 == 0)
                 {
                     Att = Att + 1;
                     Def = Def + 1;
                 }
        }
    }
}
