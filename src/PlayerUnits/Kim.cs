/*
 * Defines the KIM unit, whose base stats are far above the other units' and which starts with a
 * StatusSeal already equipped. Its LevelUp raises only the level number.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Abilities;
using RPG.EquipItems;

namespace RPG.PlayerUnits
{
    class Kim : Unit
    {
        public Kim(ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;
            BattleSpriteFile = "Battle/kim";
            EnemySpriteFile = "Battle/kim";
            this.MoveSet = new Ability[4];
            MoveSet[0] = new Slash(content);
            MoveSet[1] = new FireBlade(content);
            MoveSet[2] = new Slash(content);
            MoveSet[3] = new FireBlade(content);
            Name = "KIM";
            element = ELEMENT.NORMAL;

            HP = 500;
            MP = 500;
            Att = 150;
            Def = 175;
            MagAtt = 200;
            MagDef = 200;
            Speed = 150;
            baseEXP = 100;

            if (CHP == -1) { CurrentHP = HP; } else { CurrentHP = CHP; }
            if (CMP == -1) { CurrentMP = MP; } else { CurrentMP = CMP; }
            if (CXP == -1) { CurrentEXP = (int)Math.Pow((double)Level, 3f); } else { CurrentEXP = CXP; }
            this.MOVELIST = new List<string>();
            // Set after the saved values are restored, so every new KIM holds a fresh StatusSeal
            // whatever CHP, CMP and CXP are passed.
            Seal = new StatusSeal();
          
        }

        /// <summary>
        /// No stat gains here. Only Level changes, so HP, MP and the other stats stay at their base
        /// values.
        /// </summary>
        public override void LevelUp()
        {
            Level = Level + 1;
        }
    }
}
