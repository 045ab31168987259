/*
 * Wraps a Unit for the active-time battle and fills its turn gauge in two stages. Update adds the
 * unit's speed each frame and compares it against the fastest unit on either side. When the gauge
 * reaches 100, Update sets TimeReached and creates a fresh PerformMove for the coming action.
 */
using System;
using System.Linq;
using RPG;
using RPG.PlayerUnits;
using RPG.BattleClasses;
using Editor.SpriteClasses;
using RPG.Abilities;
using Microsoft.Xna.Framework.Graphics;


///Battle Unit holds Unit and calculates actions
///Holds visual Sprite for BATTLE (sprite for the unit to be drawn during battle)
namespace RPG.BattleClasses
{
    public class BattleUnit 
    {
        

        public BattleUnit(Unit u)
        {
            unit = u;
            // Random head start of 0 to 64 on the 100-point gauge, so units created together do
            // not all act on the same frame.
            FirstTime = StartRandom.Next(65);


        }

        public Unit unit;


        public Sprite BattleSprite;


        public Sprite UnitStatus;




        /// <summary>
        /// Sub-step accumulator; starting at 252 gives the first Update an immediate tick whenever
        /// twice the top speed is 252 or less.
        /// </summary>
        public int FirstTime1 = 252;

        public int FirstTime = 0;

        public  bool TimeReached { get; set; }

        public int StatusDrawTimer = 0;

        public bool isDown
        { 
            get{
                return unit.CurrentHP <= 0;
                } 
        
        }

        public PerformMove Move = new PerformMove() ;

        public bool GetMove = false;


        private System.Random StartRandom = new System.Random();

        /// <summary>
        /// Example: top speed 50 gives a threshold of 100; a unit with Speed 25 and BattleSpeed 0
        /// starting at FirstTime 30 ticks on the first call, then every fourth call, reaching 100
        /// after 277 calls.
        /// </summary>
        public virtual void Update()
        {
            if (!isDown)
            {

                if (!TimeReached)
                {

                    int enMax = ATBBattle.ENEMY.Max(u => u.Speed);
                    int plMax = ATBBattle.PLAYER.Party.Max(u => u.Speed);

                    int max = 0;

                    if (enMax > plMax)
                        max = enMax;
                    else
                        max = plMax;


                    FirstTime1 += unit.Speed + unit.BattleSpeed;

                    if (FirstTime1 >= (max * 2))
                    {

                        FirstTime++;
                        FirstTime1 = 0;

                    }

                    // Ticks arrive one at a time, so the gauge lands on exactly 100; the new
                    // PerformMove starts with the zeroed counters that DoDamage relies on.
                    if (FirstTime == 100)
                    {

                        TimeReached = true;

                        Move = new PerformMove();
                    }


                }

            }
            
        }

        public virtual void Draw(SpriteBatch SB)
        {

        }

        /// <summary>
        /// UnitStatus must already hold a Sprite; HEXED and MEGAHEXED reuse the curse image, and a
        /// status with no branch leaves File unchanged.
        /// </summary>
        public void SetUnitStatusSprite(Unit.Status status)
        {
            if (status == Unit.Status.NONE)
                UnitStatus.File = "Abilities/Status/none";

            if (status == Unit.Status.BURN)
                UnitStatus.File = "Abilities/Status/burn";

            if (status == Unit.Status.SEVEREBURN)
                UnitStatus.File = "Abilities/Status/severeburn";

            if (status == Unit.Status.POISON)
                UnitStatus.File = "Abilities/Status/poison";

            if (status == Unit.Status.BADPOISON)
                UnitStatus.File = "Abilities/Status/badpoison";

            if (status == Unit.Status.CURSE)
                UnitStatus.File = "Abilities/Status/curse";

            if (status == Unit.Status.REGEN)
                UnitStatus.File = "Abilities/Status/regen";

            if (status == Unit.Status.HEXED)
                UnitStatus.File = "Abilities/Status/curse";

            if (status == Unit.Status.MEGAHEXED)
                UnitStatus.File = "Abilities/Status/curse";

            
        }

    }
}
