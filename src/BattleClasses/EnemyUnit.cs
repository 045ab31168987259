/*
 * Runs one enemy combatant in the ATB battle. On each Update it waits for its timer, then picks a
 * random player target and a move index from DecideAction and queues the move in
 * ATBBattle.MovePool. Once the unit is down, it plays a slide-out and slide-in animation and pays
 * out EXP and money. It then either loads the next unit from ATBBattle.ENEMY or, if there is none,
 * removes itself from EnemyList. Draw places and colours a 100-segment health bar beside the
 * sprite and blinks the status icon.
 */
namespace RPG.BattleClasses
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Editor.SpriteClasses;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using RPG.Area;
    using RPG.PlayerUnits;
    using RPG.Sound;
    using Abilities;

    public class EnemyUnit : BattleUnit
    {
        /// <summary>
        /// One generator serves both the target roll in Update and every roll in DecideAction.
        /// </summary>
        private readonly Random EMOVE = new Random();
        /// <summary>
        /// Home position that the switch animation slides the sprite back to.
        /// </summary>
        public Vector2 ScreenPosition;

        public EnemyUnit(Unit u, ContentManager content, Vector2 Position)
            : base(u)
        {
            this.BattleSprite = new Sprite(Position, 1.5f, u.EnemySpriteFile, content);
            this.ScreenPosition = Position;
            // The divider and the health segments start at y 2000, off screen, until Draw
            // positions them relative to the sprite.
            this.Divide = new Sprite(new Vector2(0f, 2000f), 0.75f, "Battle/HPE", content);
            this.Health = new Sprite[100];
            for (int i = 0; i < 0x64; i++)
            {
                this.Health[i] = new Sprite(new Vector2(0f, 2000f), 0.75f, "Battle/health", content);
            }
            this.InfoFont = content.Load<SpriteFont>("ATBText");
            this.UnitStatus = new Sprite(new Vector2(0f, 0f), 1f, "Abilities/Status/none", content);
        }

        public override void Update()
        {
            base.Update();
            if (!ATBBattle.DoingEnemySwitch)
            {
                // Switching follows isDown only while no enemy switch is running. Because
                // DoingEnemySwitch is static, a switch in progress stops every enemy from starting
                // another one.
                this.Switching = this.isDown;
                // The switch starts only after the move now resolving has finished.
                if (this.Switching && ATBBattle.CurrentMove.performed)
                {
                    ATBBattle.BattleText = unit.Name + " IS DOWN";
                    this.SwitchAnimCounter = 0;
                    ATBBattle.DoingEnemySwitch = true;
                }
            }
            if (this.TimeReached)
            {
                if (!this.Switching)
                {
                    if (!this.GetMove)
                    {
                        this.Move = new PerformMove();
                        this.Move.User = this.unit;
                        // The target is picked uniformly from all player units, and the same index
                        // supplies the target's unit and its sprite.
                        int randomnum = EMOVE.Next(ATBBattle.UnitList.Count());
                        this.Move.Target = ATBBattle.UnitList.ElementAt(randomnum).unit;
                        this.Move.moveSelection = DecideAction(unit, ATBBattle.UnitList.ElementAt(randomnum).unit);

                        // Any result outside 0 to 3 falls back to slot 0.
                        if (Move.moveSelection > 3 || Move.moveSelection < 0)
                            Move.moveSelection = 0;

                        this.Move.performed = false;
                        this.Move.UserSP = this.BattleSprite;
                        this.Move.TargetSP = ATBBattle.UnitList.ElementAt(randomnum).BattleSprite;
                        this.Move.MoveSide = 2;
                        // GetMove stops a second move from being queued while this one waits to
                        // resolve.
                        this.GetMove = true;
                        ATBBattle.MovePool.Add(this.Move);
                    }
                    // When the queued move resolves, the unit clears its flags and FirstTime, so
                    // the ATB wait starts over.
                    if (this.Move.performed)
                    {
                        this.GetMove = false;
                        this.TimeReached = false;
                        this.FirstTime = 0;
                    }
                }
            }
            if (this.Switching)
            {
                if (ATBBattle.CurrentMove.performed)
                {
                    // The counter advances only on frames when the current move is marked
                    // performed.
                    this.SwitchAnimCounter++;
                    if ((this.SwitchAnimCounter > 10) && (this.SwitchAnimCounter < 50))
                    {
                        // Counts 11 to 49 give 39 steps of 15, so the sprite moves 585 pixels
                        // right.
                        this.BattleSprite.Position += new Vector2(15f, 0f);
                    }
                    if (this.SwitchAnimCounter == 0x33)
                    {
                        // EXP is shared only among party members with HasBattled equal to 1 who
                        // are still alive.
                        List<Unit> heros = ATBBattle.PLAYER.Party.Where(e => e.HasBattled ==1 && e.CurrentHP > 0).ToList();

                        ATBBattle.BattleText = this.unit.Name + " IS DOWN";
                        
                        // For example, baseEXP 20, Level 5 and two heroes give 20*5*1.5 = 150,
                        // then 150/(7*2) ≈ 10.71, then *2 ≈ 21.43, truncated to 21 each. A special
                        // battle makes it 26.
                        int EP = (int)(((((this.unit.baseEXP * this.unit.Level) * 1.5f))/(7* heros.Count()))*2f);
                        if (RPG.Area.GlobalData.SPECIALBATTLE)
                            EP = (int)(EP * 1.25);
                        // Money grows by twice the total EXP handed out, so 21 EXP across two
                        // heroes adds 84.
                        ATBBattle.PLAYER.Money +=EP*heros.Count()*2;
                        
                        foreach (Unit party in heros.ToList())
                        {
                            party.AddEXP(EP);
                            // The strict greater-than test allows at most one LevelUp per hero per
                            // defeated enemy.
                            if (party.CurrentEXP> party.EXPNeeded())
                            {
                                party.LevelUp();
                                ATBBattle.BattleText = (party.Name + " IS NOW LEVEL " + party.Level);
                                SoundManager.PlaySound(5);

                            }
                        }

                        try
                        {
                            // ElementAt throws once ENEMYINDEX passes the end of ENEMY, and that
                            // sends control to the catch.
                            this.unit = ATBBattle.ENEMY.ElementAt(ATBBattle.ENEMYINDEX);
                            ATBBattle.ENEMYINDEX++;
                            this.BattleSprite.File = this.unit.EnemySpriteFile;
                            this.unit.EnteredBattle();
                            this.FirstTime = 0;
                        }
                        catch
                        {
                            // With no reserve left, the catch clears the flags, ends the global
                            // switch and drops this unit from EnemyList.
                            this.GetMove = false;
                            this.TimeReached = false;
                            this.FirstTime = 0;
                            this.Switching = false;
                            ATBBattle.DoingEnemySwitch = false;
                            ATBBattle.EnemyList.Remove(this);
                        }
                        
                    }
                    // From count 52 the sprite steps 15 pixels back left until its X equals
                    // ScreenPosition. Both moves use the same step, so 39 steps return it exactly.
                    if ((this.SwitchAnimCounter > 0x33) && (this.BattleSprite.Position.X != this.ScreenPosition.X))
                    {
                        this.BattleSprite.Position -= new Vector2(15f, 0f);
                    }
                    // The switch ends once the sprite is home. At count 51 the sprite is still 585
                    // pixels out, so this test waits for the slide back.
                    if ((this.SwitchAnimCounter > 50) && (this.BattleSprite.Position.X <= this.ScreenPosition.X))
                    {
                        this.GetMove = false;
                        ATBBattle.DecidingAction = false;
                        this.TimeReached = false;
                        this.Switching = false;
                        ATBBattle.DoingEnemySwitch = false;
                    }
                }
            }

        }
        /// <summary>
        /// Returns an index into Enemy.MoveSet. Update clamps any index outside 0 to 3 to 0. First
        /// is the target, and its status decides whether a HEX is worth trying.
        /// </summary>
        private int DecideAction(Unit Enemy, Unit First)
        {
            Ability[] moveset = Enemy.MoveSet;
            // These flags are found by name and move type. A STATUS move whose name contains HEX,
            // or whose name is REGEN, is left out of the general status list.
            bool HasRESTORE = moveset.Any(a => a.AbilityName == "RESTORE");
            bool HasREGEN = moveset.Any(a => a.AbilityName == "REGEN");
            bool HasSTATUS = moveset.Any(a => a.movetype == Ability.MOVETYPE.STATUS && !a.AbilityName.Contains("HEX")&& a.AbilityName!= "REGEN");
            bool HasHEX= moveset.Any(a => a.AbilityName.Contains("HEX"));

            // True when the target is AFFLICTED or has REGEN.
            bool FirstCured = First.STATUS == RPG.PlayerUnits.Unit.Status.AFFLICTED || First.STATUS == RPG.PlayerUnits.Unit.Status.REGEN ? true : false;

            List<int> Attacks = new List<int>();

            // Attacks holds the indices of all PHYSICAL and MAGICAL moves, and they are the
            // fallback in every branch.
            foreach (Ability a in moveset)
            {
                if (a.movetype == Ability.MOVETYPE.PHYSICAL || a.movetype == Ability.MOVETYPE.MAGICAL)
                    Attacks.Add(Array.IndexOf(moveset, a));
            }
            List<int> Statuses = new List<int>();

            if (HasSTATUS)
            {
                foreach (Ability a in moveset)
                {
                    if (a.movetype == Ability.MOVETYPE.STATUS && !a.AbilityName.Contains("HEX") && a.AbilityName != "REGEN")
                        Statuses.Add(Array.IndexOf(moveset, a));
                }

            }

            int restoreIndex = 0;
            int hexIndex = 0;
            int regenIndex = 0;

            if (HasRESTORE)
            {
                // If several moves match, the last matching index wins, and the same holds for the
                // HEX and REGEN scans. Each index stays 0 if nothing matches.
                foreach (Ability a in moveset)
                {
                    if (a.AbilityName == "RESTORE")
                        restoreIndex = Array.IndexOf(moveset, a);
                }

            }
            if (HasHEX)
            {
                foreach (Ability a in moveset)
                {
                    if (a.AbilityName.Contains("HEX"))
                        hexIndex = Array.IndexOf(moveset, a);
                }
            }
            if (HasREGEN)
            {
                foreach (Ability a in moveset)
                {
                    if (a.AbilityName == "REGEN")
                        regenIndex = Array.IndexOf(moveset, a);
                }

            }
            try
            {
                // The enemy considers RESTORE only below half its maximum HP. For example, at 49
                // of 100 HP, RESTORE can be picked.
                if (HasRESTORE && Enemy.CurrentHP <Enemy.HP/2)
                {

                    // Next(100)%4 is 0 for 25 of the 100 values, so each such roll has a 25%
                    // chance.
                    if (EMOVE.Next(100) % 4 == 0)
                        return restoreIndex;

                    else if (FirstCured && HasHEX)
                    {
                        if (EMOVE.Next(100) % 4 == 0)
                            return hexIndex;

                        return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));
                    }
                    else if (HasSTATUS)
                    {
                        // Next(100)%7 is 0 for 15 of the 100 values (0, 7, ..., 98), so a status
                        // move has a 15% chance.
                        if (EMOVE.Next(100) % 7 == 0)
                            return Statuses.ElementAt(EMOVE.Next(Statuses.Count()));
                        return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));
                    }
                    return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));

                }
                else if (HasREGEN && Enemy.STATUS != RPG.PlayerUnits.Unit.Status.REGEN)
                {
                    if (EMOVE.Next(100) % 4 == 0)
                        return regenIndex;

                    else if (FirstCured && HasHEX)
                    {
                        if (EMOVE.Next(100) % 4 == 0)
                            return hexIndex;

                        return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));
                    }
                    else if (HasSTATUS)
                    {
                        if (EMOVE.Next(100) % 7 == 0)
                            return Statuses.ElementAt(EMOVE.Next(Statuses.Count()));
                        return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));
                    }
                    return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));

                }

                else if (FirstCured && HasHEX)
                {
                    if (EMOVE.Next(100) % 4 == 0)
                        return hexIndex;

                    return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));
                }
                else if (HasSTATUS)
                {
                    if (EMOVE.Next(100) % 7 == 0)
                        return Statuses.ElementAt(EMOVE.Next(Statuses.Count()));
                    return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));
                }

                // Default: a uniformly random attack.
                return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));
            }
            catch
            {
                // An empty Attacks list makes ElementAt throw. The retry throws again, so the
                // result is 0.
                try
                {
                    return Attacks.ElementAt(EMOVE.Next(Attacks.Count()));
                }
                catch
                {
                    return 0;
                }

            }
            
        }
        #region Battle

        #region Movement
        public bool Switching { get; set; }
        public int SwitchAnimCounter { get; set; }
        #endregion
        #region Drawing
        public Sprite Divide { get; set; }
        public Sprite[] Health { get; set; }
        #endregion
        #endregion
        #region Drawing
        public SpriteFont InfoFont{ get; set; }

        public override void Draw(SpriteBatch SB)
        {
            base.Draw(SB);
            // The bar is anchored at an offset from the sprite, so it follows the sprite during
            // the switch slide.
            this.Divide.Position = this.BattleSprite.Position + new Vector2(75f, 30f);
            Vector2 TempPosition = this.Divide.Position + new Vector2(0f, 1.5f);
            for (int i = 0; i < 100; i++)
            {
                // All 100 segments are placed 1.5 pixels apart, but only the first getHPPercent of
                // them are drawn.
                this.Health[i].Position = TempPosition;
                TempPosition += new Vector2(1.5f, 0f);
            }
            int num2 = this.unit.getHPPercent();
            // The colour is chosen from the whole percentage, not from each segment's place. Above
            // 50 the bar is green, below 50 yellow, and below 25 red. At exactly 50 no branch
            // runs, and each segment keeps its previous file.
            for (int i = 0; i < num2; i++)
            {
                if (num2 > 50)
                    this.Health[i].File = "Battle/health";
                if (num2 < 50)
                    this.Health[i].File = "Battle/healthY";
                if (num2 < 25)
                    this.Health[i].File = "Battle/healthR"; 
                this.Health[i].Draw(SB);
            }
            DrawStatus(SB);
        }

        private void DrawStatus(SpriteBatch SB)
        {
            // The timer runs on each Draw call. The icon shows on counts 21 to 89 and the timer
            // resets after 90, which makes the icon blink.
            StatusDrawTimer++;
            SetUnitStatusSprite(unit.STATUS);
            // The icon is refreshed from the current unit's status each frame, so it updates after
            // an enemy switch.
            UnitStatus.Position = BattleSprite.Position + new Vector2(20, 10);

            if (StatusDrawTimer > 20 && StatusDrawTimer < 90)
            {
                UnitStatus.Draw(SB);
            }
            if (StatusDrawTimer > 90)
            {
                StatusDrawTimer = 0;
            }
        }
        #endregion
    }
}
