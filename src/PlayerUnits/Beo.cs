/*
 * Builds the NORMAL-element unit BEO, whose only real moves are Claw and Intimidate, with
 * EmptySlot in slots 2 and 3. The constructor sets fixed base stats. It then fills current HP, MP
 * and EXP from the saved values passed in or, for -1, from the maxima and Level cubed. LevelUp
 * adds only HP, MP and StatPoints, while RivalLevelUp raises every combat stat directly.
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
    class Beo:Unit
    {
        

        public Beo(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
              Level = LVL;
            BattleSpriteFile = "Battle/wolf_back";
            EnemySpriteFile = "Battle/wolf";

            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Claw(content);
            MoveSet[1] = new Abilities.Intimidate(content);
            MoveSet[2] = new Abilities.EmptySlot();
            MoveSet[3] = new Abilities.EmptySlot();
            Name = "BEO";
            element = Unit.ELEMENT.NORMAL;


            HP = 11;
            MP = 70;

            Att =  6;
            Def = 5;

            MagAtt = 6;
            MagDef = 5;

            Speed =  6;
            StatPoints = 0;

            baseEXP = 35;


            // -1 means there is no saved value; any other number, even one above HP, is kept as
            // given.
            if (CHP == -1) {CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) {CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // The default EXP is Level cubed, so LVL 4 gives 64; Math.Pow returns a
                     // double and the cast truncates it.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        
            MOVELIST = new List<string>();
            
            // MOVELIST gets one AbilityName per item of Ability.l, in that collection's order.
            foreach(Ability move in Ability.l)
            {
               MOVELIST.Add(move.AbilityName);
            }
        }

        public override void LevelUp()
        {
            // Max and current values rise together, so damage already taken is kept.
            HP = HP + 3;
            CurrentHP = CurrentHP + 3;

            MP = MP + 7;
            CurrentMP = CurrentMP + 7;

            Level = Level + 1;

            // Level has already been raised, so reaching 10 gives 12 + 2 = 14 StatPoints.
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

                 // Going from 4 to 5 gives Att +4 and Speed +3 in all.
                 if (Level % 5 == 0)
                 {
                     Att = Att + 1;
                    
                     Speed = Speed + 1;
                     StatPoints = StatPoints + 2;
                 }
        }
    }
}
