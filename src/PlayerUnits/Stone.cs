/*
 * Builds the EARTH-element unit STONE, a high-Def unit whose moves depend on its starting level
 * tier: 20 or below, 21 to 29, or 30 and above. The lower tiers repeat Bombard or Stalagmite in
 * several slots, each as a separate instance. Current HP, MP and EXP come from saved values or,
 * for -1, from the maxima and Level cubed. LevelUp grows all combat stats directly, Def fastest,
 * and never touches StatPoints.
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
    class Stone:Unit
    {
        

        public Stone(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
     

            Level = LVL;
            BattleSpriteFile = "Battle/Enemy42";
            EnemySpriteFile = "Battle/Enemy42";

            MoveSet = new Abilities.Ability[4];
            // LVL 20 uses this tier, 21 to 29 the next and 30 upward the last; Brace stays in slot
            // 3 throughout.
            if (Level <= 20)
            {
                MoveSet[0] = new Abilities.Bombard(content);
                MoveSet[1] = new Abilities.Bombard(content);
                MoveSet[2] = new Abilities.Bombard(content);
                MoveSet[3] = new Abilities.Brace(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Abilities.Stalagmite(content);
                MoveSet[1] = new Abilities.Stalagmite(content);
                MoveSet[2] = new Abilities.Bombard(content);
                MoveSet[3] = new Abilities.Brace(content);
            }
            else
            {
                MoveSet[0] = new Abilities.Stalagmite(content);
                MoveSet[1] = new Abilities.EarthStrike(content);
                MoveSet[2] = new Abilities.LightBrace(content);
                MoveSet[3] = new Abilities.Brace(content);
            }
            Name = "STONE";
            element = ELEMENT.EARTH;

            // The base values are the same for every LVL; only LevelUp raises them.
            HP = 13;
            MP = 70;

            Att = 5;
            Def = 7;

            MagAtt = 5;
            MagDef = 6;

            Speed = 5;

            baseEXP = 35;


            // -1 means full, giving CurrentHP 13 and CurrentMP 70.
            if (CHP == -1) { CurrentHP = HP; }
            else { CurrentHP = CHP; }

            if (CMP == -1) { CurrentMP = MP; }
            else { CurrentMP = CMP; }

            if (CXP == -1)
            {
                     // For example, LVL 7 gives 343 EXP.
                     CurrentEXP = (int)Math.

                 Pow(Level, 3);
            }
            else { CurrentEXP = CXP; }
        
           
            // These fixed names are kept separate from MoveSet.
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
        /// Max and current HP and MP rise together, so damage taken carries over.
        /// </summary>
        public override void LevelUp()
        {
            HP = HP + 4;
            MP = MP + 10;

            CurrentHP = CurrentHP + 4;
            CurrentMP = CurrentMP + 10;

           Att = Att + 2;
            Def = Def + 4;
            MagAtt = MagAtt + 1;
            MagDef = MagDef + 3;
            Speed = Speed + 1;
            Level = Level + 1;
            // The bonus comes after the increment, so going from 4 to 5 gives Att +3, MagAtt +2
            // and Speed +2.
            if (Level % 5 == 0)
            {
                Att = Att + 1;
                MagAtt = MagAtt + 1;
                Speed = Speed + 1;
            }
        }
    }
}
