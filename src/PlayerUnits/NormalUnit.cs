/*
 * Builds the NORMAL-element unit named NORMAL, with Att, Def, MagAtt and MagDef all starting at 6
 * and moves Slash, LightPulse, DarkStrike and Devour. Saved current HP, MP and EXP are reused, or
 * set to full and Level cubed when -1 is passed. LevelUp gives HP, MP and StatPoints, while
 * RivalLevelUp spreads fixed gains across all stats.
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
    class NormalUnit:Unit
    {
        

        public NormalUnit(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
              Level = LVL;
            BattleSpriteFile = "Battle/bisonbattle";
            EnemySpriteFile = "Battle/bison1";

            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Slash(content);
            MoveSet[1] = new Abilities.LightPulse(content);
            MoveSet[2] = new Abilities.DarkStrike(content);
            MoveSet[3] = new Abilities.Devour(content);
            Name = "NORMAL";
            element = Unit.ELEMENT.NORMAL;


            HP = 13;
            MP = 70;

            Att =  6;
            Def = 6;

            MagAtt = 6;
            MagDef = 6;

            Speed =  5;
            StatPoints = 0;

            baseEXP = 35;


            // -1 marks a missing saved value, giving CurrentHP 13 and CurrentMP 70.
            if (CHP == -1) {CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) {CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // For example, LVL 10 gives 1000 EXP.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        
            MOVELIST = new List<string>();
            
            // Copies each AbilityName from Ability.l, keeping its order.
            foreach(Ability move in Ability.l)
            {
               MOVELIST.Add(move.AbilityName);
            }
        }

        public override void LevelUp()
        {
            // Max and current HP and MP rise together, so the unit keeps any damage taken.
            HP = HP + 3;
            CurrentHP = CurrentHP + 3;

            MP = MP + 7;
            CurrentMP = CurrentMP + 7;

            Level = Level + 1;

            // Level was raised just above, so reaching 5, 10, 15 and so on adds 2 on top of the
            // usual 12.
            if (Level % 5 == 0)
            {
                StatPoints = StatPoints + 2;
            }

            StatPoints = StatPoints + 12;
           
            
            
        }

        public override void RivalLevelUp()
        {
            HP = HP + 3;
            MP = MP + 7;

            CurrentHP = CurrentHP + 3;
            CurrentMP = CurrentMP + 7;

           Att = Att + 3;
            
            Def = Def + 2;
           

           MagAtt = MagAtt + 3;
            
            MagDef = MagDef + 2;
            

            Speed = Speed + 2;
            
                 Level = Level + 1;

                 // The fifth-level bonus goes to defence and Speed, so going from 4 to 5 gives Def
                 // +3, MagDef +3 and Speed +3.
                 if (Level % 5 == 0)
                 {
                     Def = Def + 1;
                     Speed = Speed + 1;
                     MagDef = MagDef + 1;
                     StatPoints = StatPoints + 2;
                 }
        }
    }
}
