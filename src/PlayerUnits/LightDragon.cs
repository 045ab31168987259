/*
 * Creates a light-element playable unit whose four ability slots depend on its level band. It
 * starts from fixed base stats and either saved or default current HP, MP and experience. LevelUp
 * applies fixed per-level gains, and when the new level is a multiple of five it adds an extra
 * point of defence and magic defence.
 */
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class LightDragon : Unit
    {
        public LightDragon (Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy29";
            EnemySpriteFile = "Battle/Enemy29";

            MoveSet = new Ability[4];
            if (Level <= 20)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new Tornado(content);
                MoveSet[2] = new Tornado(content);
                MoveSet[3] = new LightPulse(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new Tornado(content);
                MoveSet[2] = new LightBlade(content);
                MoveSet[3] = new LightPulse(content);
            }
            else
            {
                MoveSet[0] = new Slash(content);
                MoveSet[1] = new WingStrike(content);
                MoveSet[2] = new LightPulse(content);
                MoveSet[3] = new LightPulse(content);
            }
            

            Name = "LIGHT WYRM";
            element = ELEMENT.LIGHT;
            HP = 12;
            MP = 30;

            Att = 7;
            Def = 5;
            MagAtt = 6;
            MagDef = 5;

            Speed = 6;


            baseEXP = 60;

            
            // A value of -1 means there is no saved value, so HP and MP start full and experience
            // starts at Level cubed; for example, level 30 gives 27000.
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)System.Math.Pow(Level, 3); } else { CurrentEXP = CXP; }
        }


        public override void LevelUp()
        {
            // Current HP and MP rise by the same amounts as their maximums, so a damaged unit
            // keeps the same gap below full.
            HP += 3;
            MP += 5;
            CurrentHP += 3;
            CurrentMP += 5;

            Att += 3;
            Def += 2;
            MagAtt += 3;
            MagDef += 2;

            Speed += 2;
            
            Level += 1;
            if (Level % 5 == 0) {MagDef += 1; Def += 1; }
        }
    }
}
