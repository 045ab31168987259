/*
 * Builds the LIGHTNING-element unit MANTIS, which pairs Slash and Lightning with Meditate and
 * Restore. The constructor sets fixed base stats, takes saved current HP, MP and EXP with -1 as
 * the default marker, and fills MOVELIST with 27 hard-coded names. LevelUp adds only HP, MP and
 * StatPoints, while RivalLevelUp raises all stats, with MagAtt and MagDef growing fastest.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPG.Abilities;


namespace RPG.PlayerUnits
{
    class LightningUnit:Unit
    {
        

        public LightningUnit(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
              // Level comes from LVL, but none of the stats below depend on it.
              Level = LVL;
          BattleSpriteFile = "Battle/mantis_back";
            EnemySpriteFile = "Battle/mantis";

            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Slash(content);
            MoveSet[1] = new Abilities.Lightning(content);
            MoveSet[2] = new Abilities.Meditate(content);
            MoveSet[3] = new Abilities.Restore(content);
            Name = "MANTIS";
            element = Unit.ELEMENT.LIGHTNING;


            HP = 12;
            MP = 70;

            Att = 5;
            Def = 5;

            MagAtt =7;
            MagDef = 6;

            Speed =  6;
            StatPoints = 0;

            baseEXP = 35;


            // -1 means start full, giving CurrentHP 12; any other number is used as is.
            if (CHP == -1) {CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) {CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // Level cubed, so LVL 6 gives 216 EXP.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        
           
            // These hard-coded names are independent of MoveSet, so editing an ability's
            // AbilityName does not change this list.
            MOVELIST = new List<string>();
            MOVELIST.Add("TACKLE");
            MOVELIST.Add("SLASH");
            MOVELIST.Add("MEDITATE");
            MOVELIST.Add("DISPEL");
            MOVELIST.Add("INTIMIDATE");
            MOVELIST.Add("ROAR");

            MOVELIST.Add("BRACE");
            MOVELIST.Add("GLARE");
            MOVELIST.Add("SUBDUE");
            MOVELIST.Add("AGILITY");
            MOVELIST.Add("RESTORE");
            MOVELIST.Add("LIGHTBRACE");
            MOVELIST.Add("DEVOUR");
            MOVELIST.Add("BOLT");
            MOVELIST.Add("LIGHTNING");
            MOVELIST.Add("VOLTAGE");
            MOVELIST.Add("BOLTSTRIKE");
            MOVELIST.Add("INCINERATE");
            MOVELIST.Add("LEAFSTORM");
            MOVELIST.Add("THORNS");
            MOVELIST.Add("DARKCLOUD");
            MOVELIST.Add("LIGHTSTRIKE");
            MOVELIST.Add("HEX");
            MOVELIST.Add("MEGA HEX");
            MOVELIST.Add("REGEN");
            MOVELIST.Add("HINDER");
            MOVELIST.Add("BOOST");
        }

        /// <summary>
        /// HP +3 and MP +7 go to both the max and current values, so damage taken stays the same.
        /// </summary>
        public override void LevelUp()
        {
            HP = HP + 3;
            CurrentHP = CurrentHP + 3;

            MP = MP + 7;
            CurrentMP = CurrentMP + 7;

            Level = Level + 1;

            // The test runs after the increment, so the step to level 5 or 10 adds 14 StatPoints
            // instead of 12.
            if (Level % 5 == 0)
            {
                StatPoints = StatPoints + 2;
            }

            StatPoints = StatPoints + 12;
           
            
            
        }

        /// <summary>
        /// Raises every stat by fixed steps and adds StatPoints only on fifth levels.
        /// </summary>
        public override void RivalLevelUp()
        {
            HP = HP + 3;
            MP = MP + 7;

            CurrentHP = CurrentHP + 3;
            CurrentMP = CurrentMP + 7;

           Att = Att + 2;
            
            Def = Def + 1;
           

           MagAtt = MagAtt + 4;
            
            MagDef = MagDef + 3;
            

            Speed = Speed + 2;
            
                 Level = Level + 1;

                 // Fifth-level bonus: going from 19 to 20 gives Att +3, Def +2, and MP and
                 // CurrentMP +10.
                 if (Level % 5 == 0)
                 {
                     Att = Att + 1;
                     Def = Def + 1;
                     MP = MP + 3;
                     CurrentMP = CurrentMP + 3;
                     StatPoints = StatPoints + 2;
                 }
        }
    }
}
