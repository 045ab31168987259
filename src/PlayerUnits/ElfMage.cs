using RPG.Abilities;

namespace RPG.PlayerUnits
{
    class ElfMage : Unit
    {
        /// <summary>
        /// Builds a normal-element mage with magic-leaning base stats and a four-ability set chosen
        /// by level: up to 20, 21 to 29, or 30 and above. Current HP, MP and experience come from
        /// the arguments unless -1 asks for defaults. LevelUp adds fixed gains plus a bonus at
        /// every fifth level.
        /// </summary>
        public ElfMage (Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/elfmage";
            EnemySpriteFile = "Battle/elfmage";

            MoveSet = new Ability[4];
            if (Level <= 20)
            {
                MoveSet[0] = new Hex(content);
                MoveSet[1] = new IceDrop(content);
                MoveSet[2] = new Restore(content);
                MoveSet[3] = new Dispel(content);
            }
            else if (Level > 20 && Level < 30)
            {
                MoveSet[0] = new Hex(content);
                MoveSet[1] = new Bubble(content);
                MoveSet[2] = new Tornado(content);
                MoveSet[3] = new Hinder(content);
            }
            else
            {
                MoveSet[0] = new MegaHex(content);
                MoveSet[1] = new JetStream(content);
                MoveSet[2] = new Hinder(content);
                MoveSet[3] = new Stalagmite(content);
            }

            Name = "ELF MAGE";
            element = ELEMENT.NORMAL;
            HP = 11;
            MP = 40;

            Att = 5;
            Def = 5;
            MagAtt = 7;
            MagDef = 6;

            Speed = 5;


            baseEXP = 25;

            
            // A value of -1 means full HP and MP and experience of Level cubed, so a level 10 mage
            // starts at 1000; these lines rely on HP and MP being set above.
            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)System.Math.Pow(Level, 3); } else { CurrentEXP = CXP; }

            MOVELIST = new System.Collections.Generic.List<string>();
        }


        public override void LevelUp()
        {
            HP += 2;
            MP += 5;
            // Current HP and MP rise by the same amounts as the maxima, so the unit's shortfall
            // from full stays the same.
            CurrentHP += 2;
            CurrentMP += 5;

            Att += 2;
            Def += 2;
            MagAtt += 3;
            MagDef += 3;

            Speed += 1;
            
            Level += 1;
            if (Level % 5 == 0) {Att += 1; Def += 1; Speed +=1; }
        
        }
    }
}
