/*
 * Builds the LIGHT-element unit ANGEL, whose base stats favour MagAtt and MagDef and whose moves
 * are Slash, LightBrace, LightPulse and LightBlade. Current HP, MP and EXP come from the arguments
 * or, for -1, from the maxima and Level cubed. LevelUp favours MP growth and grants StatPoints,
 * while RivalLevelUp mostly grows MagAtt and MagDef.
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
    class LightUnit:Unit
    {
        

        public LightUnit(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
              Level = LVL;
            BattleSpriteFile = "Battle/Angel1";
            EnemySpriteFile = "Battle/Angel";

            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Slash(content);
            MoveSet[1] = new Abilities.LightBrace(content);
            MoveSet[2] = new Abilities.LightPulse(content);
            MoveSet[3] = new Abilities.LightBlade(content);
            Name = "ANGEL";
            element = Unit.ELEMENT.LIGHT;


            HP = 13;
            MP = 70;

            Att = 5;
            Def = 5;

            MagAtt = 7;
            MagDef = 6;

            Speed =  6;
            StatPoints = 0;

            baseEXP = 35;


            // -1 means full; other values, even ones above HP, are kept as given.
            if (CHP == -1) {CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) {CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // For example, LVL 2 gives 8 EXP.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        
            MOVELIST = new List<string>();
            
            // MOVELIST follows Ability.l item by item, taking each AbilityName.
            foreach(Ability move in Ability.l)
            {
               MOVELIST.Add(move.AbilityName);
            }
        }

        public override void LevelUp()
        {
            // Max and current rise by the same step, so HP +2 and MP +10 leave the missing amount
            // unchanged.
            HP = HP + 2;
            CurrentHP = CurrentHP + 2;

            MP = MP + 10;
            CurrentMP = CurrentMP + 10;

            Level = Level + 1;

            // Level has already been incremented, so going from 4 to 5 yields 14 StatPoints.
            if (Level % 5 == 0)
            {
                StatPoints = StatPoints + 2;
            }

            StatPoints = StatPoints + 12;
           
            
            
        }

        public override void RivalLevelUp()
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

                 // On a fifth level Att and Def get 1 extra, so going from 14 to 15 gives Att +2
                 // and Def +3.
                 if (Level % 5 == 0)
                 {
                     Att = Att + 1;
                     Def = Def + 1;
                     StatPoints = StatPoints + 2;
                 }
        }
    }
}
