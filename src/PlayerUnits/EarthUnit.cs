/*
 * Builds the EARTH-element unit TITAN, with Slash, Fissure, Brace and Bombard as its moves. The
 * constructor applies fixed base stats. It restores saved current HP, MP and EXP, or defaults them
 * when -1 is passed, and writes a hard-coded list of 28 move names into MOVELIST. LevelUp adds
 * only HP, MP and StatPoints, while RivalLevelUp grows every stat by fixed amounts, with an extra
 * bonus on each fifth level.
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
    class EarthUnit:Unit
    {
        

        public EarthUnit(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
              // LVL sets Level only; the base stats below are the same at any level.
              Level = LVL;

            BattleSpriteFile = "Battle/Earth1";
            EnemySpriteFile = "Battle/Earth";

            MoveSet = new Abilities.Ability[4];
            MoveSet[0] = new Abilities.Slash(content);
            MoveSet[1] = new Abilities.Fissure(content);
            MoveSet[2] = new Abilities.Brace(content);
            MoveSet[3] = new Abilities.Bombard(content);
            Name = "TITAN";
            element = Unit.ELEMENT.EARTH;


            HP = 13;
            MP = 70;

            Att =  7;
            Def = 6;

            MagAtt = 5;
            MagDef = 5;

            Speed =  5;
            StatPoints = 0;

            baseEXP = 35;


            // -1 means use the full value; other numbers are stored unchanged, even when they are
            // above HP.
            if (CHP == -1) {CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) {CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // For example, LVL 5 gives 125 EXP; the cast truncates the double that
                     // Math.Pow returns.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        

            // These are fixed strings, not read from Ability objects, so a changed AbilityName
            // does not show up here. MoveSet is set separately, and the list order is the order in
            // which names are added.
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
            MOVELIST.Add("EARTHSTRIKE");
            MOVELIST.Add("FISSURE");
            MOVELIST.Add("BOMBARD");
            MOVELIST.Add("STALAGMITE");
            MOVELIST.Add("THORNS");
            MOVELIST.Add("DEVOUR");
            MOVELIST.Add("FIREBLADE");
            MOVELIST.Add("LIGHTBRACE");
            MOVELIST.Add("LIGHTSTRIKE");
            MOVELIST.Add("DARKSTRIKE");
            MOVELIST.Add("LIGHTBLADE");
            MOVELIST.Add("NIGHTBLADE");
            MOVELIST.Add("HEX");
            MOVELIST.Add("MEGA HEX");
            MOVELIST.Add("REGEN");
            MOVELIST.Add("HINDER");
            MOVELIST.Add("BOOST");
        }

        public override void LevelUp()
        {
            // Max and current HP rise by 4 together, so a wounded unit stays equally wounded.
            HP = HP + 4;
            CurrentHP = CurrentHP + 4;

            MP = MP + 5;
            CurrentMP = CurrentMP + 5;

            Level = Level + 1;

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

                 // At each multiple of five, Speed and MagAtt gain 1 and MP gains 3, so going from
                 // 9 to 10 gives MagAtt +2, Speed +3 and MP +8.
                 if (Level % 5 == 0)
                 {
                     Speed = Speed + 1;
                     MagAtt = MagAtt + 1;
                     MP = MP + 3;
                     CurrentMP = CurrentMP + 3;
                     StatPoints = StatPoints + 2;
                 }
        }
    }
}
