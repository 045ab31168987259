/*
 * Defines equippable seals, each a subclass that stores a display name and effect text and
 * overrides ApplyEffect to change a Unit's battle stats or status. Stat changes are fractions of
 * the unit's base stat, computed with integer division and added to or subtracted from the
 * matching Battle stat, so the base stats are read but never written here. AllItems builds a fresh
 * catalogue of the seals, and getSealFromString looks one up by its exact SealName.
 */
using System.Collections.Generic;
using System.Linq;
using RPG.PlayerUnits;

namespace RPG.EquipItems
{
    internal class AttackSeal : EquipItemBase
    {
        public AttackSeal()
        {
            SealName = "ATTACKSEAL";
            Effect = "ATT + %10";
        }

        public override void ApplyEffect(Unit unit)
        {
            // Integer division truncates: Att 47 gives 47/10 = 4, and any Att below 10 adds
            // nothing. Because the bonus is added to BattleAtt, calling ApplyEffect twice stacks
            // it.
            unit.BattleAtt += unit.Att/10;
        }
    }

    internal class BerserkSeal : EquipItemBase
    {
        public BerserkSeal()
        {
            SealName = "BERSERKSEAL";
            // The \r\n splits the effect text over two lines; the other two-part seals format
            // their text the same way.
            Effect = "ATT + %20\r\nDEF - %20";
        }

        public override void ApplyEffect(Unit unit)
        {
            unit.BattleAtt += unit.Att/5;
            unit.BattleDef -= unit.Def/5;
        }
    }

    internal class CritSeal : EquipItemBase
    {
        public CritSeal()
        {
            SealName = "CRITICALSEAL";
            Effect = "CRITICAL % INCREASED";
        }

        public override void ApplyEffect(Unit unit)
        {
            // Assigned rather than added, so applying this seal more than once leaves the same
            // value as applying it once.
            unit.CriticalMultiplier = 8;
        }
    }

    internal class DefenceSeal : EquipItemBase
    {
        public DefenceSeal()
        {
            SealName = "DEFENCESEAL";
            Effect = "DEF + %10";

        }

        public override void ApplyEffect(Unit unit)
        {
            unit.BattleDef += unit.Def/10;
        }
    }

    internal class DefenderSeal : EquipItemBase
    {
        public DefenderSeal()
        {
            SealName = "DEFENDERSEAL";
            Effect = "DEF/MAGDEF + %40\r\nMAGATT/ATT - %20";

        }
        public override void ApplyEffect(Unit unit)
        {
            // Dividing before multiplying truncates first: Def 13 gives 13/5 = 2, times 2 = 4,
            // whereas 40% of 13 is 5.2.
            unit.BattleDef += unit.Def /5*2;
            unit.BattleMagDef += unit.MagDef/5*2;
            unit.BattleMagAtt -= unit.MagAtt/5;
            unit.BattleAtt -= unit.Att/5;
        }
    }

    public class EquipItemBase
    {
        /// <summary>
        /// Serves as the lookup key for getSealFromString, so each subclass needs a distinct name
        /// for every seal to be reachable.
        /// </summary>
        public string SealName;
        public string Effect;
        
        public EquipItemBase() { }
        /// <summary>
        /// The base implementation does nothing, so a plain EquipItemBase leaves the unit
        /// unchanged.
        /// </summary>
        public virtual void ApplyEffect(Unit unit) { }

        /// <summary>
        /// Builds new instances on each call, so changes to a returned seal never affect later
        /// calls. The list holds seventeen seals in a fixed order.
        /// </summary>
        public static List<EquipItemBase> AllItems()
        {
            List<EquipItemBase> list = new List<EquipItemBase>();

            list.Add(new AttackSeal());
            list.Add(new BerserkSeal());
            list.Add(new DefenceSeal());
            list.Add(new DefenderSeal());
            list.Add(new KnightSeal());
            list.Add(new LeadSeal());
            list.Add(new MageSeal());
            list.Add(new MagicSeal());
            list.Add(new MagusSeal());
            list.Add(new PowerSeal());
            list.Add(new RangerSeal());
            list.Add(new RegenSeal());
            list.Add(new SpeedSeal());
            list.Add(new StatusSeal());
            list.Add(new WallSeal());
            list.Add(new WarlockSeal());
            list.Add(new CritSeal());

            return list;
        }

        public static EquipItemBase getSealFromString(string name)
        {
            // Comparison is exact and case-sensitive; an unknown name or null yields null, so
            // callers must check the result. Each call rebuilds the whole catalogue.
            EquipItemBase unit = AllItems().Where(a => a.SealName == name).FirstOrDefault();

            return unit;
        }
    }

    internal class KnightSeal : EquipItemBase
    {
        public KnightSeal()
        {
            SealName = "KNIGHTSEAL";
            Effect = "ATT/DEF + %5";
        }

        public override void ApplyEffect(Unit unit)
        {
            // Att/20 is zero for any stat below 20, so weak units gain nothing from the 5% seals.
            unit.BattleAtt += unit.Att/20;
            unit.BattleDef += unit.Def/20;
        }
    }

    internal class LeadSeal : EquipItemBase
    {
        public LeadSeal()
        {
            SealName = "LEADSEAL";
            Effect = "DEF/MAGDEF + %20\r\nSPEED - %20";
        }

        public override void ApplyEffect(Unit unit)
        {
            unit.BattleDef += unit.Def/5;
            unit.BattleMagDef += unit.MagDef/5;
            unit.BattleSpeed -= unit.Speed/5;
        }
    }


    internal class MageSeal : EquipItemBase
    {
        public MageSeal()
        {
            SealName = "MAGESEAL";
            Effect = "MAGATT/MAGDEF + %5";
        }

        public override void ApplyEffect(Unit unit)
        {
            unit.BattleMagAtt += unit.MagAtt/20;
            unit.BattleMagDef += unit.MagDef/20;
        }
    }

    internal class MagicSeal : EquipItemBase
    {
        public MagicSeal()
        {
            SealName = "MAGICSEAL";
            Effect = "MAGATT + %10";

        }

        public override void ApplyEffect(Unit unit)
        {
            unit.BattleMagAtt += unit.MagAtt/10;
        }
    }

    internal class MagusSeal : EquipItemBase
    {
        public MagusSeal()
        {
            SealName = "MAGUSSEAL";
            Effect = "MAGATT + %40\r\nSPEED/DEF - %20";
        }

        public override void ApplyEffect(Unit unit)
        {
            unit.BattleMagAtt += unit.MagAtt/5*2;
            unit.BattleSpeed -= unit.Speed/5;
            unit.BattleDef -= unit.Def/5;
        }
    }

    internal class PowerSeal : EquipItemBase
    {
        public PowerSeal()
        {
            SealName = "POWERSEAL";
            Effect = "ATT + %40\r\nSPEED/DEF - %20";
        }
        public override void ApplyEffect(Unit unit)
        {
            unit.BattleAtt += unit.Att/5*2;
            unit.BattleSpeed -= unit.Speed/5;
            unit.BattleDef -= unit.Def/5;
        }
    }

    internal class RangerSeal : EquipItemBase
    {
        public RangerSeal()
        {
            SealName = "RANGERSEAL";
            Effect = "SPEED + %10";
        }

        public override void ApplyEffect(Unit unit)
        {
            unit.BattleSpeed += unit.Speed/10;
        }
    }
    internal class RegenSeal : EquipItemBase
    {
        public RegenSeal()
        {
            SealName = "REGENSEAL";
            Effect = "ADDS REGEN";

        }
        public override void ApplyEffect(Unit unit)
        {
            // Only a unit with no status gains REGEN; any existing status is kept and the seal
            // then has no effect.
            if (unit.STATUS == Unit.Status.NONE)
                unit.STATUS = Unit.Status.REGEN;
        }

    }

    internal class SpeedSeal : EquipItemBase
    {
        public SpeedSeal()
        {
            SealName = "SPEEDSEAL";
            Effect = "SPEED + %40\r\nATT/MAGATT - %20";
        }

        public override void ApplyEffect(Unit unit)
        {
            unit.BattleSpeed += unit.Speed/5*2;
            unit.BattleAtt -= unit.Att/5;
            unit.BattleMagAtt -= unit.MagAtt/5;
        }
    }

    internal class StatusSeal : EquipItemBase
    {
        public StatusSeal()
        {
            SealName = "STATUSSEAL";
            Effect = "PROTECTS FROM\r\nNEGATIVE STATUS";

        }

        public override void ApplyEffect(Unit unit)
        {
        }
    }

    internal class WallSeal : EquipItemBase
    {
        public WallSeal()
        {
            SealName = "WALLSEAL";
            Effect = "DEF/MAGDEF + %10";
            

        }
        public override void ApplyEffect(Unit unit)
        {
            unit.BattleDef += unit.Def/10;
            unit.BattleMagDef += unit.MagDef/10;
        }
    }

    internal class WarlockSeal : EquipItemBase
    {
        public WarlockSeal()
        {
            SealName = "WARLOCKSEAL";
            Effect = "MAGATT + %30\r\nMAGDEF - %20";
        }

        public override void ApplyEffect(Unit unit)
        {
            // The 30% bonus is the sum of two truncated parts: MagAtt 25 gives 25/5 + 25/10 = 5 +
            // 2 = 7.
            unit.BattleMagAtt += (unit.MagAtt/5) +(unit.MagAtt/10);
            unit.BattleMagDef -= unit.MagDef/5;
        }
    }
}
