/*
 * Builds a fire-element dragon with a level-banded set of four abilities and fixed base stats,
 * using the same sprite for battle and enemy views. Current HP, MP and experience come from the
 * arguments unless -1 asks for defaults. LevelUp adds fixed gains with extra Def and MagDef at
 * every fifth level.
 */
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class FireDragon : Unit
    {
        public FireDragon (Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy22";
            EnemySpriteFile = "Battle/Enemy22";

            MoveSet = new Ability[4];
            // Slash stays in slot 0 in every band; Incinerate joins from level 21, and FireCleave
            // and MegaHex from 30.
            if (Level <= 20)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new Hex(content);
                MoveSet[2] = new FireLash(content);
                MoveSet[3] = new FireLash(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new FireLash(content);
                MoveSet[2] = new Meditate(content);
                MoveSet[3] = new Incinerate(content);
            }
            else
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new FireCleave(content);
                MoveSet[2] = new MegaHex(content);
                MoveSet[3] = new Incinerate(content);
            }

            Name = "FIRE WYRM";
            element = ELEMENT.FIRE;
            HP = 13;
            MP = 40;

            Att = 6;
            Def = 5;
            MagAtt = 7;
            MagDef = 5;

            Speed = 6;


            baseEXP = 60;

            
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            // Default experience is Level cubed, so level 25 yields 15625.
            if (CXP == -1) { CurrentEXP = (int)System.Math.Pow(Level, 3); } else { CurrentEXP = CXP; }
        }


        public override void LevelUp()
        {
            HP += 4;
            MP += 5;
            CurrentHP += 4;
            CurrentMP += 5;

            Att += 3;
            Def += 2;
            MagAtt += 3;
            MagDef += 2;

            Speed += 2;
            
            Level += 1;
            // Tested on the new level, so the bonus applies on reaching 5, 10, 15 and so on.
            if (Level % 5 == 0) {Def += 1; MagDef += 1; }
        
        }
    }
}
