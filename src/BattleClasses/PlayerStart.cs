/*
 * Drives a player-controlled unit through its turn in an ATB battle. When its timer is reached,
 * the unit takes the shared ATBBattle.DecidingAction flag and runs a menu state machine in Update,
 * keyed on STATE. The turn then ends in one of four ways: a PerformMove is queued in
 * ATBBattle.MovePool, the turn ends through the item menu, another party member slides in, or the
 * party flees. Draw shows the list for the current state and places the arrow from the same
 * SelectedAction cursor. When the unit is down, a separate slide either brings in a living party
 * member not already on the field or removes this unit from ATBBattle.UnitList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;
using RPG.PlayerUnits;
using RPG.Area;
using RPG.Menu;
using RPG.Input;
using RPG.Sound;

namespace RPG.BattleClasses
{
    public class PlayerEnche : BattleUnit
    {
        /// <summary>
        /// Builds the menus, fonts and sprites the command UI draws. Position is kept as
        /// ScreenPosition so both switch slides can return the sprite there.
        /// </summary>
        public PlayerEnche(Unit u, ContentManager content, Vector2 Position)
            : base(u)
        {
            ItemsMenu = new ItemMenu(content, ATBBattle.PLAYER, "");
            SwitchMenu = new UnitMenu(ATBBattle.PLAYER.Party, content, null);
            BattleSprite = new Sprite(Position, 1, u.BattleSpriteFile, content);
            // This starting position is replaced in Draw whenever SelectedAction is between 0 and
            // 3.
            OptionsArrow = new Sprite(new Vector2(642, 1000), 1, "Menu/arrow", content);
            UVfont = content.Load<SpriteFont>("NPCText");
            InfoFont = content.Load<SpriteFont>("ATBText");
            ScreenPosition = Position;
            // Initial status image; each DrawStatus call passes unit.STATUS to
            // SetUnitStatusSprite.
            UnitStatus = new Sprite(new Vector2(0, 0), 1, "Abilities/Status/none", content);
            // The move list opens on slot 0 the first time ATTACK is chosen.
            PreviousAction = 0;
        }
        /// <summary>
        /// Frames counted since the last accepted input. Most states only read input once it passes
        /// GlobalData.INPUT_COUNTER, and most accepted inputs set it back to zero.
        /// </summary>
        public int inputcounter { get; set; }
        /// <summary>
        /// Cursor shared by all the menus. It is a command index 0–3 in DECIDING, a move slot 0–3
        /// in ATTACK and an enemy index in SELECTTARGET. Draw places OptionsArrow from it.
        /// </summary>
        public int SelectedAction { get; set; }
        public Sprite OptionsArrow { get; set; }
        public SpriteFont UVfont { get; set; }
        internal ItemMenu ItemsMenu { get; set; }
        internal UnitMenu SwitchMenu { get; set; }
        //DYING STUFF
        public int SwitchAnimCounter { get; set; }
        /// <summary>
        /// True while a downed unit is being replaced; this runs apart from the TimeReached path.
        /// </summary>
        public bool DownSwitching { get; set; }
        public SpriteFont InfoFont { get; set; }
        public enum UserMove
        {
            DECIDING,
            ATTACK,
            SELECT,
            RUN,
            ITEM,
            SWITCH,
            SELECTTARGET
        }


        /// <summary>
        /// Current menu state; read only while Deciding is true.
        /// </summary>
        private UserMove STATE;
        /// <summary>
        /// Home position that both switch animations slide the sprite back to.
        /// </summary>
        private Vector2 ScreenPosition;
        /// <summary>
        /// True while this unit holds the command menu; Draw shows the menus only then.
        /// </summary>
        private bool Deciding = false;
        /// <summary>
        /// True once a switch target is picked and the slide is running. While set, SwitchMenu is
        /// hidden and takes no input.
        /// </summary>
        private bool Switching = false;
        Random EMOVE = new Random();

        public override void Update()
        {            
            // The shared battle-unit update runs first. The flags tested below (isDown,
            // TimeReached, GetMove, FirstTime) belong to BattleUnit.
            base.Update();
            #region Handle Player Down
            // A down is handled only when no switch is running and the current move has been
            // performed, so the slide never overlaps another action.
            if (!ATBBattle.DoingUserSwitch)
            {
                if (isDown)
                {
                    if (ATBBattle.CurrentMove.performed)
                    {
                        TimeReached = false;
                        DownSwitching = true;
                        SwitchAnimCounter = 0;
                        // Blocks other switches while this one animates. It is cleared when the
                        // down slide ends or when the unit is removed.
                        ATBBattle.DoingUserSwitch = true;

                        GetMove = false;
                        Deciding = false;
                        // Frees the shared menu lock in case this unit was choosing when it went
                        // down.
                        ATBBattle.DecidingAction = false;
                        ATBBattle.BattleText = unit.Name + " IS DOWN";
                    }
                }
            }
            #endregion
            // GetMove stays false until a move is queued or the turn ends some other way.
            if (TimeReached)
            {
                if (!GetMove)
                {
                    // ATBBattle.DecidingAction works as a lock so only one unit shows its menu at
                    // a time. A unit whose timer is reached but finds the lock taken keeps
                    // Deciding false and waits.
                    if (!ATBBattle.DecidingAction)
                    {
                        ATBBattle.DecidingAction = true;
                        STATE = UserMove.DECIDING;
                        Deciding = true;
                        inputcounter = 0;
                        SelectedAction = 0;
                    }
                    if (Deciding)
                    {
                        #region Handle Overall Deciding
                        // Command list: 0 ATTACK, 1 SWITCH, 2 ITEM, 3 RUN, matching the rows Draw
                        // prints.
                        if (STATE == UserMove.DECIDING)
                        {
                            inputcounter++;
                            if (inputcounter > GlobalData.INPUT_COUNTER)
                            {
                                if (STATE == UserMove.DECIDING)
                                {
                                    if (UserInput.OK())
                                    {
                                        #region SelectedAction == 1
                                        if (SelectedAction == 1)
                                        {
                                            // SWITCH is accepted only with more than two living
                                            // party members, the same test Draw uses to grey it
                                            // out. Otherwise OK does nothing here.
                                            if (ATBBattle.PLAYER.Party.Where<Unit>(l => l.CurrentHP > 0).Count<Unit>() > 2)
                                            {
                                                STATE = UserMove.SWITCH;
                                                inputcounter = 0;
                                                // Builds a space-separated list of the names now in
                                                // UnitList, e.g. "A B " for two units, and hands it
                                                // to SwitchMenu.
                                                SwitchMenu.CurrentUnits = "";
                                                foreach (BattleUnit b in ATBBattle.UnitList)
                                                {
                                                    SwitchMenu.CurrentUnits += b.unit.Name + " ";
                                                }
                                                SwitchMenu.Reset();
                                                SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                                SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                            }
                                        }
                                        #endregion
                                        #region SelectedAction == 2
                                        if (SelectedAction == 2)
                                        {
                                            STATE = UserMove.ITEM;
                                            inputcounter = 0;
                                            ItemsMenu.Reset();
                                            SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                            SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                        }
                                        #endregion
                                        #region SelectedAction == 3
                                        if (SelectedAction == 3)
                                        {
                                            STATE = UserMove.RUN;
                                            inputcounter = 0;
                                            SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                            SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                        }
                                        #endregion
                                        // This check must stay after the checks for 1–3. It sets
                                        // SelectedAction to PreviousAction, which may be 1–3, so
                                        // if it ran first a later branch would fire in the same
                                        // call. For example, a PreviousAction of 2 would jump
                                        // straight to ITEM.
                                        if (SelectedAction == 0)
                                        {
                                            STATE = UserMove.ATTACK;
                                            inputcounter = 0;
                                            // Reopens the move list on the slot chosen last time.
                                            SelectedAction = PreviousAction;
                                            SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                            SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                        }
                                    }
                                }
                            }                            
                        }
                        #endregion
                        #region Handle User Attacks
                        if (STATE == UserMove.ATTACK)
                        {
                            inputcounter++;
                            if (inputcounter > GlobalData.INPUT_COUNTER)
                            {
                                // A slot can be chosen only if it holds a move and the unit can
                                // pay its ManaCost. BACK below is read either way.
                                if (unit.MoveSet[SelectedAction].movetype != RPG.Abilities.Ability.MOVETYPE.EMPTY &&
                                    unit.CurrentMP >= unit.MoveSet[SelectedAction].ManaCost)
                                {
                                    if (UserInput.OK())
                                    {
                                        // These named abilities are aimed at the user itself. The
                                        // move is queued at once and SELECTTARGET is skipped.
                                        if (unit.MoveSet[SelectedAction].AbilityName == "BRACE" ||
                                            unit.MoveSet[SelectedAction].AbilityName == "ROAR" ||
                                            unit.MoveSet[SelectedAction].AbilityName == "MEDITATE" ||
                                            unit.MoveSet[SelectedAction].AbilityName == "AGILITY" ||
                                            unit.MoveSet[SelectedAction].AbilityName == "LIGHTBRACE" ||
                                            unit.MoveSet[SelectedAction].AbilityName == "RESTORE" ||
                                            unit.MoveSet[SelectedAction].AbilityName == "REGEN")
                                        {
                                            inputcounter = 0;
                                            Move = new PerformMove();
                                            Move.User = unit;
                                            Move.UserSP = BattleSprite;
                                            Move.performed = false;
                                            Move.moveSelection = SelectedAction;
                                            Move.Target = unit;
                                            Move.TargetSP = BattleSprite;
                                            Move.MoveSide = 1;

                                            // Setting GetMove and freeing the DecidingAction lock
                                            // ends the choice. The move waits in MovePool until
                                            // the battle runs it and marks it performed.
                                            GetMove = true;
                                            ATBBattle.MovePool.Add(Move);
                                            Deciding = false;
                                            ATBBattle.DecidingAction = false;
                                        }
                                        else 
                                        {
                                            // Other moves need a target. A partly filled Move is
                                            // kept here and finished in SELECTTARGET.
                                            inputcounter = 0;
                                            STATE = UserMove.SELECTTARGET;

                                            Move = new PerformMove();
                                            Move.User = unit;
                                            Move.UserSP = BattleSprite;
                                            Move.performed = false;
                                            Move.moveSelection = SelectedAction;
                                        }
                                        // The slot is saved for the next time ATTACK opens. The
                                        // cursor goes back to 0 because in SELECTTARGET it becomes
                                        // the enemy index.
                                        PreviousAction = SelectedAction;
                                        SelectedAction = 0;
                                        SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                        SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                    }
                                }
                                if (UserInput.BACK())
                                {
                                    STATE = UserMove.DECIDING;
                                    inputcounter = 0;
                                    SelectedAction = 0;
                                    SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                    SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                }
                            }
                        }
                        #endregion
                        #region Handle Deciding Movements
                        // Up/down movement for the command list and the move list, wrapping within
                        // 0–3: DOWN from 3 gives 0 and UP from 0 gives 3. This block doesn't
                        // advance inputcounter; the DECIDING and ATTACK blocks above do.
                        if (STATE == UserMove.DECIDING ||
                            STATE == UserMove.ATTACK)
                        {
                            if (inputcounter > GlobalData.INPUT_COUNTER)
                            {
                                if (UserInput.UP())
                                {
                                    SelectedAction--;
                                    inputcounter = 0;
                                    SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                    SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                }
                                if (UserInput.DOWN())
                                {
                                    SelectedAction++;
                                    inputcounter = 0;
                                    SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                    SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                }
                                if (SelectedAction > 3)
                                {
                                    SelectedAction = 0;
                                }
                                if (SelectedAction < 0)
                                {
                                    SelectedAction = 3;
                                }
                            }
                        }
                        #endregion
                        #region Handle User Selecting Target
                        if (STATE == UserMove.SELECTTARGET)
                        {
                            inputcounter++;
                            if (inputcounter > GlobalData.INPUT_COUNTER)
                            {
                                if (UserInput.OK())
                                {
                                    // If the cursor equals the enemy count, it is wrapped to the
                                    // first enemy so ElementAt stays in range. With 3 enemies, a
                                    // cursor of 3 targets index 0.
                                    if (SelectedAction == ATBBattle.EnemyList.Count())
                                    {
                                        SelectedAction = 0;
                                    }
                                    Move.Target = ATBBattle.EnemyList.ElementAt(SelectedAction).unit;
                                    Move.TargetSP = ATBBattle.EnemyList.ElementAt(SelectedAction).BattleSprite;

                                    GetMove = true;
                                    ATBBattle.MovePool.Add(Move);
                                    Deciding = false;
                                    ATBBattle.DecidingAction = false;
                                    SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                }
                                // BACK returns to the move list with the cursor on slot 0. A new
                                // Move is built when a slot is chosen again.
                                if (UserInput.BACK())
                                {
                                    STATE = UserMove.ATTACK;
                                    SelectedAction = 0;
                                    inputcounter = 0;
                                    SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                } 
                                int ENEMYCOUNT = ATBBattle.EnemyList.Count();

                                // With one enemy the cursor can't move. With more it wraps: with 3
                                // enemies, DOWN from 2 gives 0 and UP from 0 gives 2.
                                if (ENEMYCOUNT > 1)
                                {
                                    if (UserInput.UP())
                                    {
                                        SelectedAction--;
                                        inputcounter = 0;
                                        SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                        SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                    }
                                    if (UserInput.DOWN())
                                    {
                                        SelectedAction++;
                                        inputcounter = 0;
                                        SoundManager.StopSound(SoundFiles.BATTLE_MENUCONFIRM);
                                        SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                    }
                                    if (SelectedAction > ENEMYCOUNT-1)
                                    {
                                        SelectedAction = 0;
                                    }
                                    if (SelectedAction < 0)
                                    {
                                        SelectedAction = ENEMYCOUNT-1;
                                    }
                                }
                            }
                            
                        }
                        #endregion
                        #region Handle User Item
                        if (STATE == UserMove.ITEM)
                        {
                            // UpdateBattle returning true means the item menu has finished. A
                            // selectedUnit of 10 goes back to the command list. Any other value
                            // ends the turn without queuing a move, clearing the same flags the
                            // other turn-ending paths clear.
                            if (ItemsMenu.UpdateBattle())//Battle menu
                            {
                                if (ItemsMenu.selectedUnit != 10)
                                {
                                    GetMove = false;
                                    Deciding = false;
                                    ATBBattle.DecidingAction = false;
                                    TimeReached = false;
                                    FirstTime = 0;
                                }
                                else
                                {
                                    STATE = UserMove.DECIDING;
                                    inputcounter = 0;
                                    SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                }
                            }
                        }
                        #endregion
                        #region Handle User Switch
                        if (STATE == UserMove.SWITCH)
                        {
                            #region If not switching, choose character
                            if (!Switching)
                            {
                                // SwitchMenu.Update returning true means a party member was
                                // picked. The slide starts only when there is no current move or
                                // it has been performed, so it never overlaps another action.
                                if (SwitchMenu.Update())
                                {
                                    if (ATBBattle.CurrentMove != null)
                                    {
                                        if (ATBBattle.CurrentMove.performed)
                                        {
                                            Switching = true;
                                            SwitchAnimCounter = 0;
                                            ATBBattle.DoingUserSwitch = true;
                                        }
                                    }
                                    else 
                                    {
                                        Switching = true;
                                        SwitchAnimCounter = 0;
                                        ATBBattle.DoingUserSwitch = true;
                                    }
                                }
                                inputcounter++;
                                // BACK here uses a fixed threshold of 10 frames, not
                                // GlobalData.INPUT_COUNTER.
                                if (inputcounter > 10)
                                {
                                    if (UserInput.BACK())
                                    {
                                        STATE = UserMove.DECIDING;
                                        inputcounter = 0;
                                        SoundManager.PlaySound(SoundFiles.BATTLE_MENUCONFIRM);
                                    }
                                }
                            }
                            #endregion
                            #region If switching, do the switch animation
                            // Timing traced: frames 11 to 49 move the sprite 15 px left each, 39
                            // steps or 585 px. Frame 51 swaps in the chosen unit. From frame 52
                            // the sprite moves 15 px right per frame, so after 39 steps (frame 90)
                            // X equals ScreenPosition.X again and the switch ends.
                            if (Switching)
                            {
                                //Animate Sprite leaving                                
                                SwitchAnimCounter++;
                                if(SwitchAnimCounter > 10 &&
                                    SwitchAnimCounter < 50)
                                {
                                    BattleSprite.Position -= new Vector2(15, 0);
                                }
                                if(SwitchAnimCounter == 51)
                                {
                                    //Then bring in the sprite of the next unit
                                    unit = ATBBattle.PLAYER.Party.ElementAt(SwitchMenu.SelectedUnit);
                                    BattleSprite.File = unit.BattleSpriteFile;
                                    unit.EnteredBattle();
                                }
                                // The != test depends on the sprite coming back in the same 15 px
                                // steps it left in; the >= test below then ends the switch.
                                if (SwitchAnimCounter > 51 && BattleSprite.Position.X != ScreenPosition.X)
                                {
                                    BattleSprite.Position += new Vector2(15, 0);
                                }
                                // Ends the turn without queuing a move. The lock and flags are
                                // cleared, so this slot waits for its timer again.
                                if (SwitchAnimCounter > 50 &&
                                    BattleSprite.Position.X >= ScreenPosition.X)
                                {
                                    GetMove = false;
                                    Deciding = false;
                                    ATBBattle.DecidingAction = false;
                                    TimeReached = false;
                                    FirstTime = 0;
                                    Switching = false;
                                    ATBBattle.DoingUserSwitch = false;
                                }
                            }
                            #endregion
                        }
                        #endregion
                        #region Handle run
                        // Running is resolved in a single call and passes control to post-battle
                        // handling.
                        if (STATE == UserMove.RUN)
                        {
                            GetMove = false;
                            Deciding = false;
                            ATBBattle.DecidingAction = false;
                            TimeReached = false;
                            FirstTime = 0;
                            ATBBattle.BattleText = "FLED THE BATTLE";
                            // Both victory flags are set false, then true unless
                            // GlobalData.SPECIALBATTLE is set. Fleeing an ordinary battle
                            // therefore leaves them true, and fleeing a special battle leaves them
                            // false.
                            GlobalData.BATTLEVICTORY = false;
                            ATBBattle.Victory = false;
                            if (!GlobalData.SPECIALBATTLE)
                            {
                                GlobalData.BATTLEVICTORY = true;
                                ATBBattle.Victory = true;
                            }
                            ATBBattle.DoPostBattle = true;
                        }
                        #endregion
                    }
                }
                #region If the unit no longer needs to select a move, umark it from moving
                // Once the battle has run the queued Move and marked it performed, the unit leaves
                // its turn and waits for its timer again.
                if (Move.performed)
                {
                    GetMove = false;
                    TimeReached = false;
                    FirstTime = 0;
                }
                #endregion
            }

            #region Handle Dying Tings
            // The down switch repeats the same slide timing. It is gated only on the current move
            // being performed, not on TimeReached.
            if (DownSwitching)
            {
                if (ATBBattle.CurrentMove.performed)
                {
                    //Animate Sprite leaving                                
                    SwitchAnimCounter++;
                    if (SwitchAnimCounter > 10 &&
                        SwitchAnimCounter < 50)
                    {
                        BattleSprite.Position -= new Vector2(15, 0);
                    }
                    if (SwitchAnimCounter == 51)
                    {
                        // Names of units already on the field, so a member who is already fighting
                        // isn't picked again.
                        List<string> unitNames = new List<string>();
                        foreach (BattleUnit b in ATBBattle.UnitList)
                        {
                            unitNames.Add(b.unit.Name);
                        }
                        // Takes the first party member, in party order, who is alive and not on
                        // the field. FirstOrDefault gives null when none is left.
                        unit = ATBBattle.PLAYER.Party.
                            Where<Unit>(u => u.CurrentHP > 0).
                            Where<Unit>(u => !unitNames.Contains(u.Name)).
                            FirstOrDefault();
                        if (unit != null)
                        {
                            //Then bring in the sprite of the next unit
                            BattleSprite.File = unit.BattleSpriteFile;
                            unit.EnteredBattle();
                            FirstTime = 0;
                        }
                        else
                        {
                            // With no replacement, the down-switch flags are cleared and the unit
                            // is removed from ATBBattle.UnitList, so this block stops on the next
                            // call.
                            GetMove = false;
                            TimeReached = false;
                            FirstTime = 0;
                            DownSwitching = false;
                            ATBBattle.DoingUserSwitch = false;
                            ATBBattle.UnitList.Remove(this);
                        }
                    }
                    if (SwitchAnimCounter > 51 && BattleSprite.Position.X != ScreenPosition.X)
                    {
                        BattleSprite.Position += new Vector2(15, 0);
                    }
                    // Same end test as the chosen switch. After the slide back in, the lock and
                    // flags are cleared and the new unit waits for its timer.
                    if (SwitchAnimCounter > 50 &&
                        BattleSprite.Position.X >= ScreenPosition.X)
                    {
                        GetMove = false;
                        ATBBattle.DecidingAction = false;
                        TimeReached = false;
                        DownSwitching = false;
                        ATBBattle.DoingUserSwitch = false;
                    }
                }
            }
            #endregion
        }
        public override void Draw(SpriteBatch SB)
        {
            
            // Menus are drawn only while this unit holds the command menu. The battle sprite and
            // status icon are drawn on every call.
            if (Deciding)
            {
                // The command list stays visible behind the item and switch menus.
                if (STATE == UserMove.DECIDING ||
                    STATE == UserMove.ITEM ||
                    STATE == UserMove.SWITCH)
                {
                    SB.DrawString(UVfont, "ATTACK", new Vector2(600, 550), Color.White);
                    // Greyed out by the same more-than-two-living test Update uses to accept
                    // SWITCH; the two tests must stay in step.
                    if (ATBBattle.PLAYER.Party.Where<Unit>(l => l.CurrentHP > 0).Count<Unit>() > 2)
                    {
                        SB.DrawString(UVfont, "SWITCH", new Vector2(600, 575), Color.White);
                    }
                    else 
                    {
                        SB.DrawString(UVfont, "SWITCH", new Vector2(600, 575), Color.Gray);
                    }
                    SB.DrawString(UVfont, "ITEM", new Vector2(600, 600), Color.White);
                    SB.DrawString(UVfont, "RUN", new Vector2(600, 625), Color.White);
                }
                if (STATE == UserMove.ATTACK)
                {
                    string MOVE="";
                    // Info line for the slot under the cursor. STATUS moves show cost and
                    // description; other moves show element, power and cost.
                    if (unit.MoveSet[SelectedAction].movetype == RPG.Abilities.Ability.MOVETYPE.STATUS)
                    {
                        MOVE = "MP:" + unit.MoveSet[SelectedAction].ManaCost + " " + unit.MoveSet[SelectedAction].STATUSDESC;
                    }
                    else 
                    {
                        MOVE = "TYPE:" + GetType(unit.MoveSet[SelectedAction]) + " " +
                            "PWR:" + unit.MoveSet[SelectedAction].MoveDamage + " " +
                            "MP:" + unit.MoveSet[SelectedAction].ManaCost;
                    }
                    SB.DrawString(InfoFont, MOVE, new Vector2(420, 485), Color.White);
                    // A slot is greyed when its ManaCost exceeds CurrentMP, which is also when
                    // Update refuses it. MoveSet must hold at least four entries, because all four
                    // are indexed.
                    if (unit.MoveSet[0].ManaCost > unit.CurrentMP)
                    {
                        SB.DrawString(UVfont, unit.MoveSet[0].AbilityName, new Vector2(600, 550), Color.Gray);
                    }
                    else
                    {
                        SB.DrawString(UVfont, unit.MoveSet[0].AbilityName, new Vector2(600, 550), Color.White);
                    }
                    if (unit.MoveSet[1].ManaCost > unit.CurrentMP)
                    {
                        SB.DrawString(UVfont, unit.MoveSet[1].AbilityName, new Vector2(600, 575), Color.Gray);
                    }
                    else
                    {
                        SB.DrawString(UVfont, unit.MoveSet[1].AbilityName, new Vector2(600, 575), Color.White);
                    }
                    if (unit.MoveSet[2].ManaCost > unit.CurrentMP)
                    {
                        SB.DrawString(UVfont, unit.MoveSet[2].AbilityName, new Vector2(600, 600), Color.Gray);
                    }
                    else
                    {
                        SB.DrawString(UVfont, unit.MoveSet[2].AbilityName, new Vector2(600, 600), Color.White);
                    }
                    if (unit.MoveSet[3].ManaCost > unit.CurrentMP)
                    {
                        SB.DrawString(UVfont, unit.MoveSet[3].AbilityName, new Vector2(600, 625), Color.Gray);
                    }
                    else
                    {
                        SB.DrawString(UVfont, unit.MoveSet[3].AbilityName, new Vector2(600, 625), Color.White);
                    }
                }
                if (STATE == UserMove.SELECTTARGET)
                {
                    // Enemy names are listed 25 px apart starting at y 550, the same rows the
                    // arrow uses.
                    int height = 550;
                    foreach (BattleUnit b in ATBBattle.EnemyList)
                    {
                        SB.DrawString(UVfont, b.unit.Name, new Vector2(600, height), Color.White);
                        height += 25;
                    }
                }


                // The arrow sits 5 px below each 25 px row: index 2 gives y 605, beside the row at
                // 600. Values outside 0–3 match no case, so the arrow stays where it was last
                // placed.
                switch (SelectedAction)
                {
                    case 0:
                        OptionsArrow.Position = new Vector2(560, 555);
                        break;
                    case 1:
                        OptionsArrow.Position = new Vector2(560, 580);
                        break;
                    case 2:
                        OptionsArrow.Position = new Vector2(560, 605);
                        break;
                    case 3:
                        OptionsArrow.Position = new Vector2(560, 630);
                        break;
                }
                OptionsArrow.Draw(SB);
                if (STATE == UserMove.ITEM)
                {
                    ItemsMenu.Draw(SB);
                }
                if (STATE == UserMove.SWITCH)
                {
                    // The switch list is hidden once the slide starts.
                    if (!Switching)
                    {
                        SwitchMenu.Draw(SB);
                    }
                }
            }
            base.Draw(SB);
            DrawStatus(SB);
        }
        /// <summary>
        /// Maps the move's element to the label shown after TYPE: in the info line. An element not
        /// listed here gives an empty string.
        /// </summary>
        private string GetType(RPG.Abilities.Ability move)
        {
            if (move.element == RPG.Abilities.Ability.ELEMENT.NORMAL)
            {
                return "NORMAL";
            }
            if (move.element == RPG.Abilities.Ability.ELEMENT.FIRE)
            {
                return "FIRE";
            }
            if (move.element == RPG.Abilities.Ability.ELEMENT.NATURE)
            {
                return "NATURE";
            }
            if (move.element == RPG.Abilities.Ability.ELEMENT.WATER)
            {
                return "WATER";
            }
            if (move.element == RPG.Abilities.Ability.ELEMENT.EARTH)
            {
                return "EARTH";
            }
            if (move.element == RPG.Abilities.Ability.ELEMENT.LIGHTNING)
            {
                return "LIGHTING";
            }
            if (move.element == RPG.Abilities.Ability.ELEMENT.WIND)
            {
                return "WIND";
            }
            if (move.element == RPG.Abilities.Ability.ELEMENT.LIGHT)
            {
                return "LIGHT";
            }
            if (move.element == RPG.Abilities.Ability.ELEMENT.DARK)
            {
                return "DARK";
            }
            return "";
        }

        private void DrawStatus(SpriteBatch SB)
        {
            // Makes the status icon blink. StatusDrawTimer counts draw calls and the icon shows
            // for values 21 to 89. The timer resets to 0 on reaching 91, so the icon is visible on
            // 69 of every 91 calls.
            StatusDrawTimer++;
            SetUnitStatusSprite(unit.STATUS);
            // The icon follows the battle sprite, so it moves with the switch slides.
            UnitStatus.Position = BattleSprite.Position + new Vector2(100, 20);
            if (StatusDrawTimer > 20 &&
                StatusDrawTimer < 90)
            {
                UnitStatus.Draw(SB);
            }
            if (StatusDrawTimer > 90)
            {
                StatusDrawTimer = 0;
            }
        }
        /// <summary>
        /// Move slot chosen last time; it becomes the cursor again when ATTACK reopens.
        /// </summary>
        public int PreviousAction { get; set; }
    }
}
