/*
 * Builds a normal-element oracle whose four abilities are picked by level band (up to 20, 21 to
 * 29, 30 and above) and whose base stats are fixed. Current HP, MP and experience come from the
 * arguments unless -1 requests defaults. LevelUp adds fixed per-level gains and, at every fifth
 * level, extra Att, Def and Speed.
 */
using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class ElfOracle : Unit
    {
        public ElfOracle (Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/elforacle";
            EnemySpriteFile = "Battle/elforacle";

            MoveSet = new Ability[4];
            if (Level <= 20)
            {
                MoveSet[0] = new Hex(content);
                MoveSet[1] = new FireLash(content);
                MoveSet[2] = new Restore(content);
                MoveSet[3] = new Dispel(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Hex(content);
                MoveSet[1] = new Incinerate(content);
                MoveSet[2] = new Tornado(content);
                MoveSet[3] = new Hinder(content);
            }
            else
            {
                MoveSet[0] = new LeafStrike(content);
                MoveSet[1] = new JetStream(content);
                MoveSet[2] = new Hinder(content);
                MoveSet[3] = new Stalagmite(content);
            }

            Name = "ELF ORACLE";
            element = ELEMENT.NORMAL;
            HP = 11;
            MP = 40;

            Att = 5;
            Def = 5;
            MagAtt = 7;
            MagDef = 6;

            Speed = 5;


            baseEXP = 35;

            
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)System.Math.Pow(Level, 3); } else { CurrentEXP = CXP; }

            MOVELIST = new System.Collections.Generic.List<string>();
        }


        public override void LevelUp()
        {
            // Max and current HP both rise by 4, so an oracle at 10 of 15 HP moves to 14 of 19.
            HP += 4;
            MP += 5;
            CurrentHP += 4;
            CurrentMP += 5;

            Att += 2;
            Def += 1;
            MagAtt += 3;
            MagDef += 3;

            Speed += 1;
            
            Level += 1;
            // Runs on the new level, so going from 14 to 15 gives the bonus.
            if (Level % 5 == 0) {Att += 1; Def += 1; Speed +=1; }
        
        }
    }
}
