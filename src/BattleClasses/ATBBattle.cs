/*
 * Runs one battle screen: the constructor picks a background from day or night and the current
 * area, builds the UI and bar sprites, and places up to two living party members and up to two
 * enemies into the static unit lists. UpdateBattle is called each frame. It ends the fight when
 * either side's list is empty and, after a start delay, updates every unit. It then prunes and
 * retargets queued moves in MovePool and plays the front move until it reports performed. After
 * the fight, it waits for OK and shows the EXP or defeat text. DrawBattle lays out the scene, text
 * and segmented HP, MP and time bars, and the constructor resets most of the shared static state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Editor.SpriteClasses;
using RPG.Input;
using RPG.Area;
using RPG.Area.Logic;
using RPG.PlayerUnits;
using RPG.Player;

namespace RPG.BattleClasses
{
    class ATBBattle
    {
        /// <summary>
        /// Counts how many enemies from the enemy list were placed on the field; the constructor
        /// resets it to 0 and leaves it at 1 or 2.
        /// </summary>
        public static int ENEMYINDEX = 0;
        public string[] Actions = { "ATTACK", "SWITCH", "ITEM", "RUN" };
        /// <summary>
        /// Sprite anchors: PositionOne and PositionTwo hold the first and second player units,
        /// EnemyOne and EnemyTwo hold a pair of enemies.
        /// </summary>
        public Vector2 PositionOne = new Vector2(10, 290);
        public Vector2 PositionTwo = new Vector2(230, 290);
        public Vector2 EnemyOne = new Vector2(350, 75);
        public Vector2 EnemyTwo = new Vector2(550, 75);
        /// <summary>
        /// Used instead of EnemyOne when the enemy list has a single entry, so a lone enemy sits
        /// nearer the centre.
        /// </summary>
        public Vector2 JustEnemyOne = new Vector2(500, 75);
        const int SELECT = 3;

        //public variables
        public static List<PerformMove> MovePool = new List<PerformMove>();
        /// <summary>
        /// Player-side units on the field; UpdateBattle treats an empty list as defeat.
        /// </summary>
        public static List<BattleUnit> UnitList = new List<BattleUnit>();
        /// <summary>
        /// Enemy units on the field; an empty list means victory.
        /// </summary>
        public static List<BattleUnit> EnemyList = new List<BattleUnit>();

        /// <summary>
        /// Same list object as EPARTY. Every enemy in it counts toward EXP, including any beyond
        /// the first two, which are never placed.
        /// </summary>
        public static List<Unit> ENEMY;

        //Bools
        public enum UserMove { DECIDING, ATTACK, SELECT, RUN, ITEM, SWITCH, SELECTTARGET };
        /// <summary>
        /// True while the front of MovePool is being played; set when the pool is non-empty and
        /// cleared once that move reports performed.
        /// </summary>
        public bool PerformingMove = false;
        public static bool DecidingAction = false;
        /// <summary>
        /// While any of DoingUserItem, DoingEnemySwitch or DoingUserSwitch is true, queued moves
        /// are paused even though PerformingMove stays set.
        /// </summary>
        public static bool DoingUserSwitch = false;
        public static bool DoingEnemySwitch = false;
        public static bool DoingUserItem = false;
        /// <summary>
        /// Set on confirming the result or by UnloadBattle; DrawBattle draws nothing once it is
        /// true.
        /// </summary>
        public bool BattleFinished { get; set; }
        public bool PerformFade { get; set; }
        /// <summary>
        /// Instance copy of the static Victory; it is written to GlobalData.BATTLEVICTORY when the
        /// player confirms the result.
        /// </summary>
        public bool BattleVictory = false;

        //get
        public Sprite Background { get; set; }
        public List<Sprite> BattleSprites { get; set; }
        /// <summary>
        /// Index 0 is the main frame, drawn every frame. Index 1 is the status text overlay, moved
        /// on screen or to y 2000 to follow DisplayStatus.
        /// </summary>
        public Sprite[] UISprites { get; set; }
        public Sprite Divide1 { get; set; }
        public Sprite Divide2 { get; set; }
        public Sprite Divide3 { get; set; }
        public Sprite Divide4 { get; set; }
        /// <summary>
        /// Each bar has 100 segment sprites, one per percent point, so a percentage is drawn as
        /// that many segments.
        /// </summary>
        public Sprite[] playerHealth1 { get; set; }
        public Sprite[] playerHealth2 { get; set; }
        public Sprite[] playermana1 { get; set; }
        public Sprite[] playermana2 { get; set; }

        /// <summary>
        /// The player's own party list, not a copy, so status and HasBattled changes made here
        /// persist on the party.
        /// </summary>
        public List<Unit> PARTY { get; set; }
        public List<Unit> EPARTY { get; set; }
        public static CPlayer PLAYER { get; set; }
        public bool DisplayStatus { get; set; }

        //get
        public SpriteFont UVfont { get; set; }
        public SpriteFont HPMPfont { get; set; }
        public static SpriteFont INFO { get; set; }
        /// <summary>
        /// Text shown centred at the top. It holds the move text while a move plays, is cleared
        /// afterwards, and holds the result text after the battle.
        /// </summary>
        public static string BattleText { get; set; }

        public Sprite Divide5 { get; set; }
        public Sprite Divide6 { get; set; }
        /// <summary>
        /// Time bar segments; DrawBattle draws as many as the unit's FirstTime value.
        /// </summary>
        public Sprite[] playerTime1 { get; set; }
        public Sprite[] playerTime2 { get; set; }

        //new stuff

        public static PerformMove CurrentMove { get; set; }
        public bool Deciding { get; set; }
        /// <summary>
        /// Frames counted in the post-battle branch: OK is accepted only after 10 and the EXP line
        /// appears after 50.
        /// </summary>
        public int inputcounter { get; set; }
        public int SelectedAction { get; set; }
        public int SelectedTarget { get; set; }
        /// <summary>
        /// Switches UpdateBattle from the fight branch to the result branch.
        /// </summary>
        public static bool DoPostBattle { get; set; }
        public static bool Victory { get; set; }
        /// <summary>
        /// True from construction until the player confirms the result; after that the result
        /// branch does nothing.
        /// </summary>
        public bool StartUnload { get; set; }
        /// <summary>
        /// Frame counter; units start updating on the 151st call of UpdateBattle.
        /// </summary>
        public int BattleStartDelay { get; set; }

        /// <summary>
        /// The party must have at least one living member and the enemy list at least one entry, or
        /// ElementAt(0) throws.
        /// </summary>
        public ATBBattle(ContentManager theContentManager, CPlayer p, List<Unit> enemy)
        {
            PLAYER = p;
            //Graphics
            BattleSprites = new List<Sprite>();
            // For example, NORTH PORT at night before DefeatedTempleBlockade is set gives
            // grassNight; once it is set, or in UNKNOWN, indoors is used by day and night.
            if (GlobalData.ISDAY())
            {
                if (GlobalData.CURRENTAREA.Contains("FOREST"))
                    Background = new Sprite(new Vector2(0, -50),1, "Battle/forest", theContentManager);
                else if (GlobalData.CURRENTAREA == "ROUTE 3" || GlobalData.CURRENTAREA == "ROUTE 6" || GlobalData.CURRENTAREA == "FAIR CLIFF")
                    Background = new Sprite(new Vector2(0, -50), 1, "Battle/mountain", theContentManager);
                else if (GlobalData.CURRENTAREA == "NORTH PORT" || GlobalData.CURRENTAREA == "UNKNOWN")
                    if (GlobalData.CURRENTAREA == "NORTH PORT" && !GameLogic.GetValue("DefeatedTempleBlockade"))
                        Background = new Sprite(new Vector2(0, 0), 1, "Battle/grass", theContentManager);
                    else
                        Background = new Sprite(new Vector2(0, 0), 1, "Battle/indoors", theContentManager);
                else
                    Background = new Sprite(new Vector2(0, -50), 1, "Battle/grass", theContentManager);

            }
            else
            {
                if (GlobalData.CURRENTAREA.Contains("FOREST"))
                    Background = new Sprite(new Vector2(0, -50), 1, "Battle/forestNight", theContentManager);
                else if (GlobalData.CURRENTAREA == "ROUTE 3" || GlobalData.CURRENTAREA == "ROUTE 6" || GlobalData.CURRENTAREA == "FAIR CLIFF")
                    Background = new Sprite(new Vector2(0, -50), 1, "Battle/mountainNight", theContentManager);
                else if (GlobalData.CURRENTAREA == "NORTH PORT" || GlobalData.CURRENTAREA == "UNKNOWN")
                    if (GlobalData.CURRENTAREA == "NORTH PORT" && !GameLogic.GetValue("DefeatedTempleBlockade"))
                        Background = new Sprite(new Vector2(0, 0), 1, "Battle/grassNight", theContentManager);
                    else
                        Background = new Sprite(new Vector2(0, 0), 1, "Battle/indoors", theContentManager);
                else
                    Background = new Sprite(new Vector2(0, -50), 1, "Battle/grassNight", theContentManager);
            }
            // The background goes into BattleSprites first so it is drawn beneath the UI sprites
            // added next.
            BattleSprites.Add(Background);
            UISprites = new Sprite[2];
            UISprites[0] = new Sprite(new Vector2(0, 0), 1, "Battle/ATBUI", theContentManager);
            // Starts off screen at y 2000; UpdateBattle moves it to the origin when DisplayStatus
            // is true.
            UISprites[1] = new Sprite(new Vector2(0, 2000), 1, "Battle/BattleStatusText", theContentManager);
            foreach (Sprite s in UISprites)
                BattleSprites.Add(s);

            //ui bars
            Divide1 = new Sprite(new Vector2(0, 2000), 1, "Battle/Divide", theContentManager);
            Divide2 = new Sprite(new Vector2(0, 2000), 1, "Battle/Divide", theContentManager);
            Divide3 = new Sprite(new Vector2(0, 2000), 1, "Battle/HPMP", theContentManager);
            Divide4 = new Sprite(new Vector2(0, 2000), 1, "Battle/HPMP", theContentManager);
            Divide5 = new Sprite(new Vector2(0, 2000), 1, "Battle/HPMPE", theContentManager);
            Divide6 = new Sprite(new Vector2(0, 2000), 1, "Battle/HPMPE", theContentManager);
            playerHealth1 = new Sprite[100];
            playerHealth2 = new Sprite[100];
            playermana1 = new Sprite[100];
            playermana2 = new Sprite[100];
            playerTime1 = new Sprite[100];
            playerTime2 = new Sprite[100];
            for (int i = 0; i < 100; i++)
            {
                playerHealth1[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/health", theContentManager);
                playerHealth2[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/health", theContentManager);
                playermana1[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/mana", theContentManager);
                playermana2[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/mana", theContentManager);
                playerTime1[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/time", theContentManager);
                playerTime2[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/time", theContentManager);
            }

            //Add players
            PARTY = p.Party;
            // Resets participation; the EXP split later counts only members whose HasBattled is 1
            // and who are still alive.
            foreach (Unit u in PARTY)
                u.HasBattled = 0;
            UnitList.Clear();
            // A lazy query over living members that is re-run by each Count and ElementAt. Only
            // the first two living members are placed, at PositionOne then PositionTwo.
            IEnumerable<Unit> available = PARTY.Where(e => e.CurrentHP > 0);
            if (available.Count() > 1)
            {
                UnitList.Add(new PlayerEnche(available.ElementAt(0), theContentManager, PositionOne));
                UnitList.Add(new PlayerEnche(available.ElementAt(1), theContentManager, PositionTwo));
            }
            else
                UnitList.Add(new PlayerEnche(available.ElementAt(0), theContentManager, PositionOne));

            //add enemies
            EnemyList.Clear();
            ENEMYINDEX = 0;
            EPARTY = enemy;
            ENEMY = EPARTY;
            // Only the first two enemies are placed; further entries stay in EPARTY and ENEMY.
            if (enemy.Count() > 1)
            { 
                EnemyList.Add(new EnemyUnit(enemy.ElementAt(0), theContentManager, EnemyOne));
                ENEMYINDEX++;
                EnemyList.Add(new EnemyUnit(enemy.ElementAt(1), theContentManager, EnemyTwo));
                ENEMYINDEX++;
            }
            else
            { 
                EnemyList.Add(new EnemyUnit(enemy.ElementAt(0), theContentManager, JustEnemyOne));
                ENEMYINDEX++;
            }

            // Only units placed on the field get EnteredBattle.
            foreach (BattleUnit e in UnitList)
                e.unit.EnteredBattle();
            // Status is cleared on the whole party and the whole enemy list, placed or not.
            foreach (Unit u in PARTY)
                u.STATUS = Unit.Status.NONE;
            foreach (Unit e in EPARTY)
                e.STATUS = Unit.Status.NONE;


            //load a few miscellaneous items
            StartUnload = true;
            DisplayStatus = true;
            UVfont = theContentManager.Load<SpriteFont>("NPCText");
            HPMPfont = theContentManager.Load<SpriteFont>("HPMPText");
            INFO = theContentManager.Load<SpriteFont>("INFO");
            BattleVictory = Victory = BattleFinished = false;
            PerformFade = false;
            // Global battle flag; UnloadBattle sets it back to false.
            GlobalData.BATTLING = true;
            GlobalData.BATTLEVICTORY = false;
            BattleText = "";
            // CurrentMove starts as a non-null move already marked performed.
            CurrentMove = new PerformMove();
            CurrentMove.performed = true;
            MovePool.Clear();

            inputcounter = 0;
            DoPostBattle = DecidingAction = DoingUserSwitch = DoingUserItem = DoingEnemySwitch = false;
            BattleStartDelay = 0;
        }

        /// <summary>
        /// Clears the sprite list and global flags, and marks the battle finished; the static unit
        /// and move lists are left as they are until the next constructor clears them.
        /// </summary>
        public void UnloadBattle()
        {
            BattleSprites.Clear();
            BattleFinished = true;
            GlobalData.BATTLING = false;
            GlobalData.SPECIALBATTLE = false;
        }

        /// <summary>
        /// Per-frame update: the fight branch runs until DoPostBattle is set, then only the result
        /// branch runs.
        /// </summary>
        public void UpdateBattle(GameTime GT)
        {
            if (!DoPostBattle)
            {
                foreach (Sprite s in BattleSprites)
                    s.Update(GT);
                if (DisplayStatus == true)
                    UISprites[1].Position = new Vector2(0, 0);
                else
                    UISprites[1].Position = new Vector2(0, 2000);
                //check for defeat
                if (EnemyList.Count() == 0)
                {
                    Victory = true;
                    BattleVictory = true;
                    DoPostBattle = true;
                    inputcounter = 0;
                }
                // Both sides are checked each frame; if both lists are empty in the same frame,
                // this defeat check runs second, so the result is a loss.
                if (UnitList.Count() == 0)
                {
                    Victory = false;
                    BattleVictory = false;
                    DoPostBattle = true;
                    inputcounter = 0;
                }

                //RUN PHASE
                BattleStartDelay++;
                // ToList iterates snapshots, so units may add to or remove from these lists during
                // Update without breaking the enumeration.
                if (BattleStartDelay > 150)
                {
                    foreach (BattleUnit u in UnitList.ToList())
                        u.Update();
                    foreach (BattleUnit e in EnemyList.ToList())
                        e.Update();
                }

                //check to see if a move is being performed
                if (!PerformingMove)
                {
                    //clear any that may be queued with a dead unit
                    PerformMove DeadUser = MovePool.Where(m => m.User.CurrentHP <= 0).FirstOrDefault();
                    // Removes queued moves whose user has 0 or less HP, one at a time, re-querying
                    // after each removal.
                    while (DeadUser != null)
                    {
                        MovePool.Remove(DeadUser);
                        DeadUser = MovePool.Where(m => m.User.CurrentHP <= 0).FirstOrDefault();
                    }
                    // Moves aimed at a fallen unit are redirected. MoveSide 2 goes to the first
                    // player-side unit, otherwise the first enemy. If that side is empty, First
                    // throws and the catch empties the whole pool.
                    List<PerformMove> DeadTarget = MovePool.Where(m => m.Target.CurrentHP <= 0).ToList();
                    if (DeadTarget != null)
                        if (DeadTarget.Count() > 0)
                        {
                            foreach (PerformMove m in DeadTarget.ToList())
                            {
                                try
                                {
                                    if (m.MoveSide == 2)
                                    {
                                        m.Target = UnitList.First().unit;
                                        m.TargetSP = UnitList.First().BattleSprite;
                                    }
                                    else
                                    {
                                        m.Target = EnemyList.First().unit;
                                        m.TargetSP = EnemyList.First().BattleSprite;
                                    }
                                }
                                catch
                                {
                                    MovePool.Clear();
                                }
                            }
                        }


                    // Starts playback on the frame the pool becomes non-empty.
                    if (MovePool.Count() > 0)//check if any actions built up
                        PerformingMove = true;
                }

                //Perform moves that have collected up 
                if (PerformingMove)
                {
                    if (!DoingUserItem && !DoingEnemySwitch && !DoingUserSwitch)
                    {
                        // The front move is updated each frame until it reports performed. It is
                        // then removed and PerformingMove cleared, so the next frame prunes the
                        // pool again before starting the next move.
                        CurrentMove = MovePool.First();
                        if (!CurrentMove.performed)
                        {
                            CurrentMove.update();
                            BattleText = CurrentMove.User.Name + " USED " + CurrentMove.User.MoveSet[CurrentMove.moveSelection].AbilityName;
                        }
                        else
                        {
                            BattleText = "";
                            CurrentMove = null;
                            PerformingMove = false;
                            MovePool.RemoveAt(0);
                        }
                    }
                }

            }
            else
            {
                // Result branch: StartUnload stays true until OK is pressed after the 10-frame
                // guard. Then the fade starts and the battle is marked finished.
                if (StartUnload)
                {
                    inputcounter++;
                    if (inputcounter > 10)
                    {
                        if (UserInput.OK())
                        { 
                            GlobalData.BATTLEVICTORY = BattleVictory;
                            PerformFade = true;
                            StartUnload = false;
                            BattleFinished = true;
                        }
                    }
                    // On a loss the text becomes the defeat message unless it already reads the
                    // fled message.
                    if (BattleVictory)
                    {
                        // EXP per enemy is baseEXP times Level times 1.5, divided by 7 times the
                        // number of participants, then doubled. For example, baseEXP 20, Level 5
                        // and two participants give 150 / 14 * 2, or 21 after truncation.
                        List<Unit> ParticipatedPlayers = PLAYER.Party.Where(e => e.HasBattled == 1 && e.CurrentHP > 0).ToList();
                        int Gain = 0;
                        foreach (Unit e in ENEMY)
                        {
                            Gain += (int)(((e.baseEXP * e.Level) * 1.5f) / (7 * ParticipatedPlayers.Count())*2);
                        }
                        // Special battles add a quarter, so 21 becomes 26.
                        if (GlobalData.SPECIALBATTLE)
                            Gain = (int)(Gain * 1.25);
                        // Gain is recomputed every frame but shown only once inputcounter passes
                        // 50.
                        if (inputcounter > 50)
                            BattleText = "PARTY GAINED " + Gain + " EXP";
                    }
                    else
                        if (BattleText != "FLED THE BATTLE")
                            BattleText = "PLAYER IS DEFEATED";
                }
            }
        }

        /// <summary>
        /// Draw order: background and UI, unit sprites, enemy overlays, the current move, the UI
        /// frame again, text, then the bars and player unit overlays last.
        /// </summary>
        public void DrawBattle(SpriteBatch SB)
        {
            if (!BattleFinished)
            {
                foreach (Sprite s in BattleSprites)
                    s.Draw(SB);
                foreach (BattleUnit u in UnitList)
                    u.BattleSprite.Draw(SB);
                foreach (BattleUnit e in EnemyList)
                    e.BattleSprite.Draw(SB);
                // Enemies are drawn twice: first their battle sprite, then their own Draw.
                foreach (BattleUnit e in EnemyList)
                    e.Draw(SB);
                if (PerformingMove)
                    if (CurrentMove != null)
                        CurrentMove.Draw(SB);
                // The frame is drawn again after units and the current move so it sits on top of
                // them.
                UISprites[0].Draw(SB);
                if (DisplayStatus == true)
                { 
                    // Half the measured size is used as the origin, so the text is centred on
                    // (400, 35).
                    Vector2 SL = UVfont.MeasureString(BattleText.ToString()) / 2f;
                    SB.DrawString(UVfont, BattleText, new Vector2(400, 35), Color.White, 0f, SL, 1f, SpriteEffects.None, 0.5f);
                }
                //displays user stats
                int i = 0;
                // vals holds the y positions for the name and level, HP and MP lines; the first
                // unit uses the upper row, and every later unit the second row.
                foreach (BattleUnit u in UnitList)
                {
                    float[] vals = new float[3];
                    if (i == 0)
                    { 
                        vals[0] = 530;
                        vals[1] = 565;
                        vals[2] = 580;
                    }
                    else
                    {
                        vals[0] = 615;
                        vals[1] = 645;
                        vals[2] = 660;
                    }
                    SB.DrawString(INFO, u.unit.Name, new Vector2(10, vals[0]), Color.White);
                    SB.DrawString(INFO, "LVL " + u.unit.Level, new Vector2(200, vals[0]), Color.White);

                    SB.DrawString(HPMPfont, "HP " + u.unit.CurrentHP + "/" + u.unit.HP, new Vector2(10, vals[1]), Color.White);
                    SB.DrawString(HPMPfont, "MP " + u.unit.CurrentMP + "/" + u.unit.MP, new Vector2(10, vals[2]), Color.White);
                    i++;
                }

                // Fixed anchors are set each frame. The HP bar starts 10 px above the divider and
                // the MP bar 2 px below it.
                Divide1.Position = new Vector2(95, 580);
                Divide5.Position = new Vector2(335, 575);
                Divide2.Position = new Vector2(95, 660);
                Divide6.Position = new Vector2(335, 655);
                Vector2 A = Divide1.Position - new Vector2(0, 10);//position hp of plyare 1
                Divide3.Position = A;
                Vector2 B = Divide1.Position + new Vector2(0, 2);//position mp of player 1
                Vector2 C = Divide2.Position - new Vector2(0, 10);
                Divide4.Position = C;
                Vector2 D = Divide2.Position + new Vector2(0, 2);
                Vector2 E = Divide5.Position + new Vector2(0, 2);//postiion of time p1
                Vector2 F = Divide6.Position + new Vector2(0, 2);//position of time p 2
                // Segment k sits at the anchor plus 2k px in x, so a full bar of 100 segments
                // spans from x to x plus 198.
                for (int k = 0; k < 100; k++)
                {
                    playerHealth1[k].Position = A;
                    playermana1[k].Position = B;
                    playerHealth2[k].Position = C;
                    playermana2[k].Position = D;
                    playerTime1[k].Position = E;
                    playerTime2[k].Position = F;
                    A = A + new Vector2(2, 0);
                    B = B + new Vector2(2, 0);
                    C = C + new Vector2(2, 0);
                    D = D + new Vector2(2, 0);
                    E = E + new Vector2(2, 0);
                    F = F + new Vector2(2, 0);
                }
                i = 0;
                foreach (BattleUnit u in UnitList)
                {
                    if (i == 0)
                    {
                        // j counts the segments drawn and must be at most 100. Above 50 the
                        // segments use the normal health file, below 50 the yellow one, below 25
                        // the red one; for example, 30 draws 30 yellow segments.
                        int j = u.unit.getHPPercent();
                        for (int k = 0; k < j; k++)
                        {
                            if (j > 50)
                                playerHealth1[k].File = "Battle/health";
                            if (j < 50)
                                playerHealth1[k].File = "Battle/healthY";
                            if (j < 25)
                                playerHealth1[k].File = "Battle/healthR";
                            playerHealth1[k].Draw(SB);
                        }
                        j = u.unit.getMPPercent();
                        for (int k = 0; k < j; k++)
                            playermana1[k].Draw(SB);
                        // FirstTime gives the number of time segments and must also be at most
                        // 100.
                        for (int k = 0; k < u.FirstTime; k++)
                            playerTime1[k].Draw(SB);
                    }
                    else
                    {
                        int j = u.unit.getHPPercent();
                        for (int k = 0; k < j; k++)
                        {
                            if (j > 50)
                                playerHealth2[k].File = "Battle/health";
                            if (j < 50)
                                playerHealth2[k].File = "Battle/healthY";
                            if (j < 25)
                                playerHealth2[k].File = "Battle/healthR";
                            playerHealth2[k].Draw(SB);
                        }
                        j = u.unit.getMPPercent();
                        for (int k = 0; k < j; k++)
                            playermana2[k].Draw(SB);
                        for (int k = 0; k < u.FirstTime; k++)
                            playerTime2[k].Draw(SB);
                    }
                    i++;
                }
                // Moves the HPMP frames 2 px above the first health segment, for example to (95,
                // 568) for the first unit and (95, 648) for the second.
                Divide3.Position = playerHealth1[0].Position - new Vector2(0, 2);
                Divide4.Position = playerHealth2[0].Position - new Vector2(0, 2);
                SB.DrawString(HPMPfont, "TIME", new Vector2(415, 540), Color.White);
                Divide3.Draw(SB);
                Divide4.Draw(SB);
                Divide5.Draw(SB);
                Divide6.Draw(SB);
                // Player unit overlays are drawn last, above the bars and text.
                foreach (BattleUnit u in UnitList)
                    u.Draw(SB);

            }
        }
    }
}
