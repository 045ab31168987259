/*
 * Builds the WIND-element unit TALON, with Slash, Whirlwind, Agility and Tornado as its moves and
 * base stats that favour MagAtt. The constructor sets those stats, then restores saved current HP,
 * MP and EXP, or fills them from the maxima and Level cubed when -1 is passed. It also writes 28
 * hard-coded names into MOVELIST. LevelUp adds only HP, MP and StatPoints, while RivalLevelUp
 * raises every stat, MagAtt fastest.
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
    class WindUnit:Unit
    {
        

        public WindUnit(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
              // The base stats below don't depend on LVL.
              Level = LVL;
            BattleSpriteFile = "Battle/bird_back";
            EnemySpriteFile = "Battle/Wind";

            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Slash(content);
            MoveSet[1] = new Abilities.Whirlwind(content);
            MoveSet[2] = new Abilities.Agility(content);
            MoveSet[3] = new Abilities.Tornado(content);
            Name = "TALON";
            element = Unit.ELEMENT.WIND;


            HP = 11;
            MP = 70;

            Att = 5;
            Def = 5;

            MagAtt =7;
            MagDef = 6;

            Speed =  6;
            StatPoints = 0;

            baseEXP = 35;


            // -1 means no saved value, giving CurrentHP 11 and CurrentMP 70; other values are kept
            // even when they exceed the maximum.
            if (CHP == -1) {CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) {CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // Level cubed, so LVL 4 gives 64 EXP; the cast truncates the double.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        
          
            // These are plain strings rather than AbilityName values, so this list is not tied to
            // MoveSet.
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
            MOVELIST.Add("WHIRLWIND");
            MOVELIST.Add("TORNADO");
            MOVELIST.Add("HURRICANE");
            MOVELIST.Add("WINGSTRIKE");
            MOVELIST.Add("JETSTREAM");
            MOVELIST.Add("BUBBLE");
            MOVELIST.Add("FIRELASH");
            MOVELIST.Add("INCINERATE");
            MOVELIST.Add("LIGHTBRACE");
            MOVELIST.Add("DEVOUR");
            MOVELIST.Add("LIGHTPULSE");
            MOVELIST.Add("DARKCLOUD");
            MOVELIST.Add("HEX");
            MOVELIST.Add("MEGA HEX");
            MOVELIST.Add("REGEN");
            MOVELIST.Add("HINDER");
            MOVELIST.Add("BOOST");
        }

        public override void LevelUp()
        {
            // HP +2 and MP +10 on both the max and current values keep the missing amount the
            // same.
            HP = HP + 2;
            CurrentHP = CurrentHP + 2;

            MP = MP + 10;
            CurrentMP = CurrentMP + 10;

            Level = Level + 1;

            // Level has already been raised, so the step to 10 gives 14 StatPoints.
            if (Level % 5 == 0)
            {
                StatPoints = StatPoints + 2;
            }

            StatPoints = StatPoints + 12;
           
            
            
        }

        public override void RivalLevelUp()
        {
            HP = HP + 2;
            CurrentHP = CurrentHP + 2;
            MP = MP + 10;
            CurrentMP = CurrentMP + 10;

           Att = Att + 1;
            
            Def = Def + 2;
           

           MagAtt = MagAtt + 4;
            
            MagDef = MagDef + 2;
            

            Speed = Speed + 3;
            
                 Level = Level + 1;

                 // The fifth-level bonus adds 1 to Att, Def, HP and CurrentHP, so going from 9 to
                 // 10 gives Att +2, Def +3 and HP +3.
                 if (Level % 5 == 0)
                 {
                     Att = Att + 1;
                     Def = Def + 1;
                     HP = HP + 1;
                     CurrentHP = CurrentHP + 1;
                     StatPoints = StatPoints + 2;
                 }
        }
    }
}
