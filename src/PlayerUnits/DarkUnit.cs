/*
 * Builds the DARK-element unit REAPER, with four attacking moves and base stats that lean toward
 * Att and Def. The constructor takes saved current HP, MP and EXP, where -1 means start full with
 * Level cubed EXP. LevelUp grows only HP, MP and StatPoints, while RivalLevelUp adds fixed amounts
 * to every stat.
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
    class DarkUnit:Unit
    {
        

        /// <summary>
        /// Base stats are the same for any LVL; only the level-up methods grow them.
        /// </summary>
        public DarkUnit(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
              Level = LVL;
            BattleSpriteFile = "Battle/reaper1-back";
            EnemySpriteFile = "Battle/reaper1";

            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Slash(content);
            MoveSet[1] = new Abilities.Devour(content);
            MoveSet[2] = new Abilities.DarkStrike(content);
            MoveSet[3] = new Abilities.NightBlade(content);
            Name = "REAPER";
            element = Unit.ELEMENT.DARK;


            HP = 13;
            MP = 70;

            Att =  7;
            Def = 6;

            MagAtt = 5;
            MagDef = 5;

            Speed =  6;
            StatPoints = 0;

            baseEXP = 35;


            // -1 means there is no saved value, so CHP of -1 gives CurrentHP 13.
            if (CHP == -1) {CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) {CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // Level cubed, so LVL 3 starts with 27 EXP.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        
            MOVELIST = new List<string>();
            
            // MOVELIST copies the AbilityName of each item of Ability.l, in order.
            foreach(Ability move in Ability.l)
            {
               MOVELIST.Add(move.AbilityName);
            }
        }

        public override void LevelUp()
        {
            HP = HP + 4;
            CurrentHP = CurrentHP + 4;

            MP = MP + 5;
            CurrentMP = CurrentMP + 5;

            Level = Level + 1;

            // The check runs after the increment, so the bonus lands on levels 5, 10, 15 and so
            // on.
            if (Level % 5 == 0)
            {
                StatPoints = StatPoints + 2;
            }

            StatPoints = StatPoints + 12;
           
            
            
        }

        public override void RivalLevelUp()
        {
            HP = HP + 4;
            MP = MP + 5;

            CurrentHP = CurrentHP + 4;
            CurrentMP = CurrentMP + 5;

           Att = Att + 4;
            
            Def = Def + 3;
           

           MagAtt = MagAtt + 1;
            
            MagDef = MagDef + 2;
            

            Speed = Speed + 2;
            
                 Level = Level + 1;

                 // Every fifth level also adds 3 to both MP and CurrentMP, so going from 9 to 10
                 // gives MP +8 and MagAtt +2.
                 if (Level % 5 == 0)
                 {
                     MagAtt = MagAtt + 1;
                     MagDef = MagDef + 1;
                     MP = MP + 3;
                     CurrentMP = CurrentMP + 3;
                     StatPoints = StatPoints + 2;
                 }
        }
    }
}
