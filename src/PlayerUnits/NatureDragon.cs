/*
 * Builds a nature-element dragon with fixed base stats, 20 base MP and four abilities chosen by
 * level band. Passing -1 for current HP, MP or experience substitutes defaults. LevelUp adds fixed
 * gains with extra Def and MagDef at every fifth level.
 */
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class NatureDragon : Unit
    {
        public NatureDragon (Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/Enemy24";
            EnemySpriteFile = "Battle/Enemy24";

            MoveSet = new Ability[4];
            // From level 21 one ability fills two slots, Thorns up to 29 and LeafStrike from 30,
            // so those bands offer three distinct abilities.
            if (Level <= 20)
            {
                MoveSet[0] = new Entangle(content);
                MoveSet[1] = new Needle(content);
                MoveSet[2] = new Roar(content);
                MoveSet[3] = new Glare(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Glare(content);
                MoveSet[1] = new Roar(content);
                MoveSet[2] = new Thorns(content);
                MoveSet[3] = new Thorns(content);
            }
            else
            {
                MoveSet[0] = new Meditate(content);
                MoveSet[1] = new MegaHex(content);
                MoveSet[2] = new LeafStrike(content);
                MoveSet[3] = new LeafStrike(content);
            }

            Name = "NATURE WYRM";
            element = ELEMENT.NATURE;
            HP = 12;
            MP = 20;

            Att = 7;
            Def = 5;
            MagAtt = 6;
            MagDef = 5;

            Speed = 6;


            baseEXP = 60;

            
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            // With CMP of -1 the dragon starts at its full 20 MP; this relies on MP being set
            // above.
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)System.Math.Pow(Level, 3); } else { CurrentEXP = CXP; }
        }


        public override void LevelUp()
        {
            // MP grows by 5 per level while max and current HP both grow by 3, so the HP gap to
            // full is unchanged.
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
            if (Level % 5 == 0) {Def += 1; MagDef += 1; }
        }
    }
}
