/*
 * Runs one turn-based fight between the player's party and one or more enemy units as a
 * frame-driven state machine. Each constructor loads every sprite and font, picks the first living
 * party member and an enemy, and sets STATE to LOADING. Each frame, UpdateBattle runs the step
 * method for the current STATE; that step advances counters, reads input and sets the next STATE,
 * and DrawBattle renders whichever menu or battle scene that state calls for. Fields such as
 * inputcounter, ACCURACYCHECK, DamageCounter and ManaCounter carry progress across frames, so each
 * step that hands over must reset them for the next. Damage flows through DoDamage,
 * CalculateDamage, SameType and WeaknessResistance, and DecideAction picks the enemy's move.
 * Reaching UNLOAD raises BattleFinished and PerformFade, and UnloadBattle tears the scene down and
 * clears the global battle flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Editor.SpriteClasses;
using RPG.PlayerUnits;
using RPG.Menu;
using RPG.Input;
using RPG.Sound;
using RPG.Area;
using RPG.Area.Logic;
using RPG.Abilities;
using RPG.Player;

namespace RPG.BattleClasses
{
    /// <summary>
    /// Holds all state for one encounter in instance fields, such as LoadingCounter, GainedEXP and
    /// the turn flags, so each battle starts from a fresh instance made by one of the two
    /// constructors; of the changing fields, only StatusUpdates and StatusDrawTimer are static and
    /// carry over between instances.
    /// </summary>
    class Battle
    {
        /// <summary>
        /// Tracks which submenu the command panel is in. DECIDING shows the four commands and
        /// ATTACK shows the four moves. SELECT marks a switch the player chose and SWITCH marks one
        /// forced by a knockout, which UpdateSwitchAnim reads to decide whether the enemy still
        /// acts this turn.
        /// </summary>
        public enum UserMove { DECIDING, ATTACK, SELECT, RUN, ITEM, SWITCH,}
        /// <summary>
        /// The player's unit on the field. After construction it changes only in UpdateSwitchAnim,
        /// which keeps MoveNames, temp1's texture and currentUnit in step with it.
        /// </summary>
        Unit First;
        /// <summary>
        /// The enemy unit on the field, taken from EPARTY. UpdateEnemySwitch replaces it and
        /// updates EnemyMoves and temp2's texture to match.
        /// </summary>
        Unit Enemy;
        /// <summary>
        /// Index 0 is the command panel, 1 the player's details panel starting off screen at x
        /// 1000, 2 the enemy's details panel starting at x -1000, and 3 the status text box.
        /// UpdateLoading slides panels 1 and 2 to x 0, and UpdateBattle moves panel 3 on or off
        /// screen each frame from DisplayStatus.
        /// </summary>
        public Sprite[] UISprites;
        /// <summary>
        /// The four boxes of the 2x2 command and move grid, in SelectedAction order. A y of 2000
        /// parks a sprite below the visible area to hide it and 0,0 shows it, so every step that
        /// leaves or re-enters the menu moves them.
        /// </summary>
        public Sprite[] SelectionSprites;
        public Sprite Background;
        public Sprite UnitStatus;
        public Sprite EnemyStatus;
        /// <summary>
        /// Every sprite in this list gets Update each frame in UpdateBattle and is drawn first in
        /// DrawBattle. It holds the background, all UISprites and all SelectionSprites, in that
        /// order.
        /// </summary>
        public List<Sprite> Battleprites;
        /// <summary>
        /// Current step of the turn loop. UpdateBattle runs the handler for it, and DrawBattle
        /// picks the scene and the text area from it.
        /// </summary>
        BattleState STATE;
        UserMove UserAction = UserMove.DECIDING;
        /// <summary>
        /// temp1 is the player unit's sprite and temp2 the enemy's. Both are handed to
        /// Ability.PerformMove for move animations, slid off and back on during switches, and used
        /// as anchors for status icons and the critical popup.
        /// </summary>
        Sprite temp1; Sprite temp2;
        /// <summary>
        /// Message shown once a hit's damage has finished counting down. WeaknessResistance fills
        /// it while CalculateDamage runs, and DoDamage copies it into BattleText.
        /// </summary>
        string MoveText;
        /// <summary>
        /// First's move set, indexed by SelectedAction. DrawBattle reads indices 0 to 3, so each
        /// unit's MoveSet needs four entries.
        /// </summary>
        public Ability[] MoveNames;
        /// <summary>
        /// The enemy's move set, indexed by SelectedEnemyAction as chosen by DecideAction.
        /// </summary>
        public Ability[] EnemyMoves;
        /// <summary>
        /// Command labels in SelectedAction order, matching the grid: 0 top left, 1 top right, 2
        /// bottom left and 3 bottom right.
        /// </summary>
        public string[] Actions = 
        {
            "ATTACK",
            "SWITCH",
            "ITEM",
            "RUN",
        };
        /// <summary>
        /// Opening line shown during LOADING. The enemy's name is appended unless
        /// GlobalData.SPECIALBATTLE is set, in which case the list constructor replaces the line
        /// with "BATTLE!".
        /// </summary>
        public string battleStart = "ATTACKED BY ";
        /// <summary>
        /// Shared by both end-of-turn steps. A value of 0 means the current unit's status tick has
        /// not run yet, and 1 means it has and the step is waiting for OK. Because it is static,
        /// its value survives into the next battle instance.
        /// </summary>
        private static int StatusUpdates = 0;
        /// <summary>
        /// Static frame counter for the blinking status icons. DrawStatus counts it from 1 to 91
        /// and then wraps it to 0.
        /// </summary>
        private static int StatusDrawTimer = 0;
        const string Deciding = "WHAT WILL YOU DO?";
        /// <summary>
        /// UpdateBattle tests these states in its own fixed order, not in enum order. UPDATE is a
        /// one-frame step that shows the cursors. UNLOAD raises the finish flags and moves straight
        /// to FINISHED, which no handler matches.
        /// </summary>
        public enum BattleState
        {
            LOADING, UPDATE, USERSELECT, DECIDEORDER, PERFOMUSERMOVE, PERFORMRUN, PERFORMUSERSWITCH, PERFROMUSERITEM, PERFORMENEMYMOVE, ENEMYDOWN, 
            PLAYERDOWN, SWITCHANIM, ENEMYSWITCHANIM, UPDATEENDTURN, UPDATEENEMYENDTURN, GAINEXP, LEVELUP, POSTBATTLE, UNLOAD, FINISHED
        }

        /// <summary>
        /// Frames spent in LOADING. Nothing resets it, so the opening animation plays once per
        /// instance.
        /// </summary>
        int LoadingCounter = 0;
        SpriteFont UVfont;
        SpriteFont INFO;
        /// <summary>
        /// Cursor cell in the 2x2 grid. Input changes X or Y by one, and the bounds block clamps
        /// both to 0 or 1 every frame.
        /// </summary>
        int UserSelectX = 0, UserSelectY = 0;
        /// <summary>
        /// Index of the selected grid cell, computed as X + 2Y, so X 1 and Y 1 gives 3. It means a
        /// command while UserAction is DECIDING and an index into MoveNames while it is ATTACK.
        /// </summary>
        int SelectedAction = 0;
        int SelectedEnemyAction = 0;
        /// <summary>
        /// General frame counter, used both as an input delay and as an animation clock by almost
        /// every step. Each step that hands over normally resets it, so the next step starts
        /// counting at 0.
        /// </summary>
        int inputcounter = 0;
        /// <summary>
        /// Cursor cell of the last move used, restored when the move list opens. prevX starts at 0
        /// and prevY at 10; because 10 equals COUNTER, the restore test in UpdateUserSelect fails
        /// until a first move has stored real values.
        /// </summary>
        int prevX, prevY = 10;
        /// <summary>
        /// Passed by ref to Ability.PerformMove, which sets them false when the animation ends.
        /// While they are true, the perform steps keep calling PerformMove and DrawBattle keeps
        /// drawing the ability.
        /// </summary>
        bool PerfomingMove = true, PerfomingEnemyMove = true;
        /// <summary>
        /// Shared random source for the enemy's move choice, accuracy and critical rolls,
        /// turn-order ties, run rolls and the enemy pick in the list constructor.
        /// </summary>
        Random EMOVE = new Random();
        /// <summary>
        /// Source of the random factor in CalculateDamage, from 85 to 99 percent.
        /// </summary>
        Random DAMAGERAND = new Random();
        float Damage = 0;
        /// <summary>
        /// Index of First in PARTY, handed to SwitchMenu as the unit already on the field.
        /// </summary>
        int currentUnit = 0;
        /// <summary>
        /// Turn order for the current round: 0 means the player acts before the enemy, 1 the
        /// reverse. Run, item and switch set it to 0, so the enemy's move then closes the turn.
        /// </summary>
        int first = 0;
        bool playerDown = false, EnemyDown = false;
        /// <summary>
        /// HP already removed by the hit in progress, compared with MoveDamage to know when the
        /// countdown ends. It is set back to 0 when OK closes a move, which also makes DoDamage
        /// compute damage afresh for the next move.
        /// </summary>
        int DamageCounter = 0;
        /// <summary>
        /// Call counter in DoDamage. It resets to 0 on every second call, so the HP and MP
        /// countdown advances once per two frames.
        /// </summary>
        int DamageAnim = 0;
        /// <summary>
        /// MP drained so far from the player's unit for the current move, one point per step, up to
        /// the move's ManaCost.
        /// </summary>
        int ManaCounter = 0;
        /// <summary>
        /// One sprite per percent for each bar. DrawBattle lines up the 100 segments 2 pixels apart
        /// and draws as many as the unit's percentage.
        /// </summary>
        private Sprite[] playerHealth, enemyHealth, playermana;
        /// <summary>
        /// Divide1 and Divide2 serve only as position anchors for the player and enemy bars and are
        /// never drawn. Divide3 and Divide4 are drawn as frames at the start of the HP bars.
        /// </summary>
        private Sprite Divide1, Divide2, Divide3, Divide4;
        /// <summary>
        /// Position in GainedEXP of the unit whose EXP gain or level up is on screen.
        /// </summary>
        int GainedEXPIndex = 0;
        /// <summary>
        /// EXP each listed unit receives for the defeated enemy, set in UpdateEnemyDown.
        /// </summary>
        int EXPGained = 0;
        /// <summary>
        /// Set while UpdatePlayerDown waits on the forced switch, so that DrawBattle shows
        /// SwitchMenu. Both switch animations clear it.
        /// </summary>
        bool playerdownswitch = false;

        #region Properties
        /// <summary>
        /// Public flags raised together with PerformFade when STATE reaches UNLOAD; the
        /// constructors set both to false.
        /// </summary>
        public bool BattleFinished { get; set; }
        public bool PerformFade { get; set; }
        List<Unit> PARTY;
        List<Unit> EPARTY;
        /// <summary>
        /// Turns on the drawing of battle text and the status text box. UpdateLoading sets it on
        /// the first loading frame.
        /// </summary>
        public bool DisplayStatus { get; set; }
        /// <summary>
        /// Text drawn in the upper or lower area, depending on STATE. Many steps rewrite it every
        /// frame, so it shows what the current step last wrote.
        /// </summary>
        public string BattleText { get; set; }
        public SpriteFont HPMPfont { get; set; }
        /// <summary>
        /// SELECT and LEVELUP are sound ids passed to SoundManager.
        /// </summary>
        const int SELECT = 3;
        const int LEVELUP = 17;
        /// <summary>
        /// Frame delay that many steps wait before they read input or change state.
        /// </summary>
        const int COUNTER = 10;
        /// <summary>
        /// Total damage of the hit in progress, computed once per move while DamageCounter is 0.
        /// </summary>
        int MoveDamage;
        /// <summary>
        /// Party units that receive EXP for the enemy just defeated. The GAINEXP and LEVELUP steps
        /// walk through it with GainedEXPIndex.
        /// </summary>
        List<Unit> GainedEXP;
        /// <summary>
        /// Used for both voluntary and forced switches. Its SelectedUnit is read as an index into
        /// PARTY.
        /// </summary>
        UnitMenu SwitchMenu;
        /// <summary>
        /// Item menu shown and updated while STATE is PERFROMUSERITEM.
        /// </summary>
        ItemMenu ItemsMenu;
        /// <summary>
        /// Used as frame thresholds in UpdateLoading: the player panel starts moving after 150
        /// frames, the enemy panel after 500 - 340 = 160, and the battle leaves LOADING after 500 -
        /// 300 = 200.
        /// </summary>
        const int XPOSITION = 150, EXPOSITION = 500;
        public CPlayer PLAYER { get; set; }
        /// <summary>
        /// Battle outcome: true on a win and on some escapes, false on a loss.
        /// </summary>
        public bool Victory = false;
        /// <summary>
        /// Result of the run roll, read when OK closes the run message.
        /// </summary>
        public bool hasrun { get; set; }
        /// <summary>
        /// Critical popup state. CRITICAL turns on in CalculateDamage, CRITTIMER counts draw calls
        /// up to 50, and CRITUNIT is the target sprite's position, where the text rises.
        /// </summary>
        public bool CRITICAL { get; set; }
        public int CRITTIMER { get; set; }
        public Vector2 CRITUNIT { get; set; }
        /// <summary>
        /// HASHIT holds the accuracy roll. ACCURACYCHECK limits that roll to one per move, because
        /// the perform steps run every frame until OK is pressed.
        /// </summary>
        public bool HASHIT { get; set; }
        public bool ACCURACYCHECK { get; set; }
        #endregion
        /// <summary>
        /// Initilises the battle with the player 1v1ing an enemy
        /// </summary>
        /// <param name="theContentManager"></param>
        /// <param name="p">The Players party</param>
        /// <param name="enemy">The Enemies party</param>
        public Battle(ContentManager theContentManager, CPlayer p, Unit enemy)
        {
            // Both menus are built once here, so the switch and item steps only call Reset before
            // each use.
            SwitchMenu = new UnitMenu(p.Party, theContentManager, null);
            ItemsMenu = new ItemMenu(theContentManager, p, "");
            Battleprites = new List<Sprite>();
            // This constructor always uses the grass background, whatever the area or time of day.
            Background = new Sprite(new Vector2(0, 0), 1, "Battle/grass", theContentManager);
            Battleprites.Add(Background);

            // The detail panels start off screen and are slid into place by UpdateLoading.
            UISprites = new Sprite[4];
            SelectionSprites = new Sprite[4];
            UISprites[0] = new Sprite(new Vector2(0, 0), 1, "Battle/BattlePlayerUIBackground", theContentManager);
            UISprites[1] = new Sprite(new Vector2(1000, 0), 1, "Battle/BattleUnitDetails", theContentManager);
            UISprites[2] = new Sprite(new Vector2(-1000, 0), 1, "Battle/BattleEnemyDetails", theContentManager);
            UISprites[3] = new Sprite(new Vector2(0, 2000), 1, "Battle/BattleStatusText", theContentManager);
            foreach (Sprite s in UISprites)
            {
                Battleprites.Add(s);
            }

            // The cursor boxes start hidden at y 2000; the UPDATE step shows them once loading
            // ends.
            SelectionSprites[0] = new Sprite(new Vector2(0, 2000), 1, "Battle/Selection1", theContentManager);
            SelectionSprites[1] = new Sprite(new Vector2(0, 2000), 1, "Battle/Selection2", theContentManager);
            SelectionSprites[2] = new Sprite(new Vector2(0, 2000), 1, "Battle/Selection3", theContentManager);
            SelectionSprites[3] = new Sprite(new Vector2(0, 2000), 1, "Battle/Selection4", theContentManager);
            
            foreach (Sprite s in SelectionSprites)
            {
                Battleprites.Add(s);
            }

            Divide1 = new Sprite(new Vector2(0, 2000), 1, "Battle/Divide", theContentManager);
            Divide2 = new Sprite(new Vector2(0, 2000), 1, "Battle/Divide", theContentManager);
            Divide3 = new Sprite(new Vector2(0, 2000), 1, "Battle/HPMP", theContentManager);
            Divide4 = new Sprite(new Vector2(0, 2000), 1, "Battle/HPMPE", theContentManager);
            // Loads 300 segment sprites, all parked off screen until DrawBattle positions them
            // each frame.
            playerHealth = new Sprite[100];
            enemyHealth = new Sprite[100];
            playermana = new Sprite[100];
            for (int i = 0; i < 100; i++)
            {
                playerHealth[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/health", theContentManager);
                enemyHealth[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/health", theContentManager);
                playermana[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/mana", theContentManager);
            }
            // PARTY is the player's own list rather than a copy.
            PARTY = p.Party;
            // HasBattled is cleared for the whole party, so only units that enter this battle can
            // later qualify for EXP.
            foreach (Unit e in PARTY)
            {
                e.HasBattled = 0;
            }

            // The first unit with HP above 0 goes out. If every unit is at 0 HP, the first in the
            // list goes out and currentUnit keeps its default of 0.
            Unit a = PARTY.Where(e => e.CurrentHP > 0).FirstOrDefault();
            if (a == null)
            {
                First = PARTY.First();
            }
            else
            {
                First = a;
                currentUnit = PARTY.IndexOf(a);
            }

            // The player sprite rests at x 150, the x the switch animation returns it to.
            temp1 = new Sprite(new Vector2(150, 290), 1, First.BattleSpriteFile, theContentManager);
            MoveNames = First.MoveSet; 

            // The single enemy is wrapped in a one-element party, so the EPARTY checks in
            // UpdateEnemySwitch and UpdatePostBattle work the same as for a group.
            EPARTY = new List<Unit>();
            EPARTY.Add(enemy);
            
            Enemy = EPARTY.First();
            // The enemy sprite rests at 550,50 at scale 1.5 in this constructor.
            temp2 = new Sprite(new Vector2(550, 50), 1.5f, Enemy.EnemySpriteFile, theContentManager);
            EnemyMoves = Enemy.MoveSet;
            
            // Both starting units get EnteredBattle before the first turn.
            First.EnteredBattle();
            Enemy.EnteredBattle();

            DisplayStatus = false;
            UVfont = theContentManager.Load<SpriteFont>("NPCText");
            HPMPfont = theContentManager.Load<SpriteFont>("HPMPText");
            INFO = theContentManager.Load<SpriteFont>("INFO");
            // Status icons start with the none image; DrawStatus swaps the texture every frame.
            UnitStatus = new Sprite(new Vector2(0, 0), 1, "Abilities/Status/none", theContentManager);
            EnemyStatus = new Sprite(new Vector2(0, 0), 1, "Abilities/Status/none", theContentManager);
            
            BattleFinished = false;
            PerformFade = false;

            PLAYER = p;
            // The battle begins with the opening animation; UpdateBattle moves on from here.
            STATE = BattleState.LOADING;
        }
        /// <summary>
        /// Initilises the battle with the player 1 v a party of units
        /// </summary>
        /// <param name="theContentManager"></param>
        /// <param name="p">The players party</param>
        /// <param name="enemy">The enemys party</param>
        public Battle(ContentManager theContentManager, CPlayer p, List<Unit> enemy)
        {
            SwitchMenu = new UnitMenu(p.Party, theContentManager, null);
            ItemsMenu = new ItemMenu(theContentManager, p, "");
            Battleprites = new List<Sprite>();

            //Sets background image matching the current area
            if (GlobalData.ISDAY())
            {
                // The area name picks the background. Names containing FOREST get the forest image
                // and a fixed list of routes gets the mountain image. NORTH PORT and UNKNOWN get
                // the indoor image, except NORTH PORT before the DefeatedTempleBlockade flag is
                // set, which uses grass. THE NORTH is on the daytime mountain list only.
                if (GlobalData.CURRENTAREA.Contains("FOREST"))
                {
                    Background = new Sprite(new Vector2(0, 0), 1, "Battle/forest", theContentManager);
                }
                else if (GlobalData.CURRENTAREA == "ROUTE 3" || GlobalData.CURRENTAREA == "ROUTE 6" || GlobalData.CURRENTAREA == "FAIR CLIFF" || GlobalData.CURRENTAREA == "THE NORTH")
                {
                    Background = new Sprite(new Vector2(0, 0), 1, "Battle/mountain", theContentManager);

                }
                else if (GlobalData.CURRENTAREA == "NORTH PORT" || GlobalData.CURRENTAREA == "UNKNOWN")
                {
                    if (GlobalData.CURRENTAREA == "NORTH PORT" && !GameLogic.GetValue("DefeatedTempleBlockade"))
                        Background = new Sprite(new Vector2(0, 0), 1, "Battle/grass", theContentManager);
                    else
                        Background = new Sprite(new Vector2(0, 0), 1, "Battle/indoors", theContentManager);
                }
                else
                {
                    Background = new Sprite(new Vector2(0, 0), 1, "Battle/grass", theContentManager);

                }
            }
            else
            {
                // At night the same choices use night images; the indoor image has no night
                // version.
                if (GlobalData.CURRENTAREA.Contains("FOREST"))
                {
                    Background = new Sprite(new Vector2(0, 0), 1, "Battle/forestNight", theContentManager);
                }
                else if (GlobalData.CURRENTAREA == "ROUTE 3" || GlobalData.CURRENTAREA == "ROUTE 6" || GlobalData.CURRENTAREA == "FAIR CLIFF")
                {
                    Background = new Sprite(new Vector2(0, 0), 1, "Battle/mountainNight", theContentManager);

                }
                else if (GlobalData.CURRENTAREA == "NORTH PORT" || GlobalData.CURRENTAREA == "UNKNOWN")
                {
                    if (GlobalData.CURRENTAREA == "NORTH PORT" && !GameLogic.GetValue("DefeatedTempleBlockade"))
                        Background = new Sprite(new Vector2(0, 0), 1, "Battle/grassNight", theContentManager);
                    else
                        Background = new Sprite(new Vector2(0, 0), 1, "Battle/indoors", theContentManager);
                }
                else
                {
                    Background = new Sprite(new Vector2(0, 0), 1, "Battle/grassNight", theContentManager);

                }
            }
            // The background goes into Battleprites ahead of the UI panels.
            Battleprites.Add(Background);

            UISprites = new Sprite[4];
            SelectionSprites = new Sprite[4];
            UISprites[0] = new Sprite(new Vector2(0, 0), 1, "Battle/BattlePlayerUIBackground", theContentManager);
            UISprites[1] = new Sprite(new Vector2(1000, 0), 1, "Battle/BattleUnitDetails", theContentManager);
            UISprites[2] = new Sprite(new Vector2(-1000, 0), 1, "Battle/BattleEnemyDetails", theContentManager);
            UISprites[3] = new Sprite(new Vector2(0, 2000), 1, "Battle/BattleStatusText", theContentManager);
            foreach (Sprite s in UISprites)
            {
                Battleprites.Add(s);
            }  
            
            SelectionSprites[0] = new Sprite(new Vector2(0 , 2000), 1, "Battle/Selection1", theContentManager);
            SelectionSprites[1] = new Sprite( new Vector2(0, 2000), 1, "Battle/Selection2", theContentManager);
            SelectionSprites[2] = new Sprite(new Vector2(0, 2000), 1, "Battle/Selection3", theContentManager);
            SelectionSprites[3] = new Sprite(new Vector2(0, 2000), 1, "Battle/Selection4", theContentManager);
            foreach (Sprite s in SelectionSprites)
            {
                Battleprites.Add(s);
            }

            Divide1 = new Sprite(new Vector2(0, 2000), 1, "Battle/Divide", theContentManager);
            Divide2 = new Sprite(new Vector2(0, 2000), 1, "Battle/Divide", theContentManager);
            Divide3 = new Sprite(new Vector2(0, 2000), 1, "Battle/HPMP", theContentManager);
            Divide4 = new Sprite(new Vector2(0, 2000), 1, "Battle/HPMPE", theContentManager);
            playerHealth = new Sprite[100];
            enemyHealth = new Sprite[100];
            playermana = new Sprite[100];
            for (int i = 0; i < 100; i++)
            {
                playerHealth[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/health", theContentManager);
                enemyHealth[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/health", theContentManager);
                playermana[i] = new Sprite(new Vector2(0, 2000), 1, "Battle/mana", theContentManager);
            }
            PARTY = p.Party;

            foreach (Unit e in PARTY)
            {
                e.HasBattled = 0;
            }

            //finds the first unit in the party to battle
            Unit a = PARTY.Where(e => e.CurrentHP > 0).FirstOrDefault();
            // With no living unit, the first unit goes out and currentUnit stays 0.
            if (a == null)
            {
                First = PARTY.First();
            }
            else
            {
                First = a;
                currentUnit = PARTY.IndexOf(a);
            }

            temp1 = new Sprite(new Vector2(150, 290), 1, First.BattleSpriteFile, theContentManager);
            MoveNames = First.MoveSet; 

            // EPARTY is the caller's list itself; UpdatePostBattle checks these same enemies' HP.
            EPARTY = enemy;
            
            //if a special battle, finds first unit
            if (!GlobalData.BATTLED.Contains("General") && !GlobalData.BATTLED.Contains("Mission"))
            {
                // Ordinary encounters send out a random enemy, at index 0 to Count - 1. Battles
                // whose BATTLED name contains General or Mission use the first unit in the list.
                int e = EMOVE.Next(EPARTY.Count());
                Enemy = enemy[e];
            }
            else
                Enemy = EPARTY.First();

            // The enemy sprite rests at x 500 here, the x that UpdateEnemySwitch slides
            // replacements back to.
            temp2 = new Sprite(new Vector2(500, 100), 1.5f, Enemy.EnemySpriteFile, theContentManager);
            
            // Statuses are cleared for both sides at the start of a battle built with this
            // constructor.
            foreach (Unit u in PARTY)
            {
                u.STATUS = Unit.Status.NONE;
            }
            
            foreach (Unit u in EPARTY)
            {
                u.STATUS = Unit.Status.NONE;
            }

            UnitStatus = new Sprite(new Vector2(0, 0), 1, "Abilities/Status/none", theContentManager);
            EnemyStatus = new Sprite(new Vector2(0, 0), 1, "Abilities/Status/none", theContentManager);
            EnemyMoves = Enemy.MoveSet;
            
            First.EnteredBattle();
            Enemy.EnteredBattle();

            DisplayStatus = false;
            UVfont = theContentManager.Load<SpriteFont>("NPCText");
            HPMPfont = theContentManager.Load<SpriteFont>("HPMPText");
            INFO = theContentManager.Load<SpriteFont>("INFO");

            BattleFinished = false;
            PerformFade = false;

            // Global flags mark that a battle is running and has not been won yet; UnloadBattle
            // clears BATTLING.
            GlobalData.BATTLING = true;

            GlobalData.BATTLEVICTORY = false;
            
            // Special battles open with a fixed line instead of naming the enemy.
            if (GlobalData.SPECIALBATTLE)
                battleStart = "BATTLE!";
            PLAYER = p;
            STATE = BattleState.LOADING;
        }

        public void UnloadBattle()
        {
            // Empties the update and draw list and parks the remaining sprites below the screen;
            // of the panels, only UISprites[0] is moved.
            Battleprites.Clear();
            UISprites[0].SetPos(0, 2000);

            for (int i = 0; i < 4; i++)
            {
                SelectionSprites[i].SetPos(0, 2000);
            }
            temp1.SetPos(0, 2000);
            temp2.SetPos(0, 2000);

            for (int i = 0; i < 100; i++)
            {
                enemyHealth[i].SetPos(0, 2000);
                playerHealth[i].SetPos(0, 2000);
                playermana[i].SetPos(0, 2000);
            }
            // The special-battle flag is cleared here, so it applies to one battle only.
            GlobalData.BATTLING = false;
            GlobalData.SPECIALBATTLE = false;
        }

        public void UpdateBattle(GameTime GT)
        {
            // The checks are separate ifs, not else-ifs, so a step can hand over to a later-listed
            // state that then runs in the same call. For example, LOADING ends in UPDATE, which
            // shows the cursors and enters USERSELECT. A move confirmed in USERSELECT likewise
            // passes through DECIDEORDER into a perform step in the same frame.
            if (STATE == BattleState.LOADING)
                UpdateLoading();

            // UPDATE lasts a single frame: it brings the cursor boxes on screen and hands control
            // to the player.
            if (STATE == BattleState.UPDATE)
            {
                foreach (Sprite s in SelectionSprites)
                {
                    s.SetPos(0, 0);
                }
                STATE = BattleState.USERSELECT;
            }

            if (STATE == BattleState.USERSELECT)
                UpdateUserSelect();

            if (STATE == BattleState.PERFROMUSERITEM)
                UpdateUserItem();

            if (STATE == BattleState.PERFORMRUN)
                UpdateUserRun();

            if (STATE == BattleState.PERFORMUSERSWITCH)
                UpdateUserSwitch();

            if (STATE == BattleState.DECIDEORDER)
                UpdateDecideOrder();

            if (STATE == BattleState.PERFOMUSERMOVE)
                UpdatePeformMove();

            if (STATE == BattleState.PERFORMENEMYMOVE)
                UpdatePeformEnemyMove();

            if (STATE == BattleState.ENEMYDOWN)
                UpdateEnemyDown();

            if (STATE == BattleState.PLAYERDOWN)
                UpdatePlayerDown();

            if (STATE == BattleState.SWITCHANIM)
                UpdateSwitchAnim();

            if (STATE == BattleState.ENEMYSWITCHANIM)
                UpdateEnemySwitch();

            if (STATE == BattleState.GAINEXP)
                UpdateGainEXP();

            if (STATE == BattleState.LEVELUP)
                UpdateLevelUp();

            if (STATE == BattleState.POSTBATTLE)
                UpdatePostBattle();

            // UNLOAD raises the finish flags once and parks in FINISHED, which no check below
            // matches, so afterwards only the sprite updates run.
            if (STATE == BattleState.UNLOAD)
            {
                PerformFade = true;
                BattleFinished = true;
                STATE = BattleState.FINISHED;
            }

            // The end-of-turn states are tested last. A perform step that ends the turn therefore
            // starts the status step in the same frame, and a unit without a status passes
            // straight through both.
            if (STATE == BattleState.UPDATEENDTURN)
                UpdateEndTurn();

            if (STATE == BattleState.UPDATEENEMYENDTURN)
                UpdateEnemyEndTurn();

            #region Update All Battle Sprites

            // Only the sprites in Battleprites get Update. temp1, temp2 and the bar segments are
            // positioned directly and drawn without it.
            foreach (Sprite s in Battleprites)
            {
                s.Update(GT);
            }

            #endregion

            // The status text box follows DisplayStatus every frame.
            if (DisplayStatus)
                UISprites[3].Position = new Vector2(0, 0);
            else
                UISprites[3].Position = new Vector2(0, 2000);
            
        }

        private void UpdateUserRun()
        {
            // The counter is 0 when RUN is chosen, so the outcome is decided once, on frame 10,
            // and OK is accepted only after frame 40.
            inputcounter++;
            if (inputcounter == COUNTER)
            {
                hasrun = true;
                // A faster unit always escapes. That escape counts as a win, with Victory and
                // BATTLEVICTORY set to true, except in special battles, where both stay false.
                if (First.Speed + First.BattleSpeed > Enemy.Speed + Enemy.BattleSpeed)
                {
                    hasrun = true;
                    BattleText = "FLED THE BATTLE";
                    GlobalData.BATTLEVICTORY = false;
                    Victory = false;
                    
                    if (!GlobalData.SPECIALBATTLE)
                    {
                        GlobalData.BATTLEVICTORY = true;
                        Victory = true;
                    }
                        

                    
                }
                else
                {
                    // A slower unit rolls 0 to 99 and fails on even numbers below 45. That is 23
                    // values (0, 2, ..., 44), so it escapes 77 percent of the time; this escape
                    // sets Victory but leaves GlobalData.BATTLEVICTORY unchanged.
                    int check = EMOVE.Next(100);
                    if (check < 45 && check % 2 == 0)
                    {
                        hasrun = false;
                        BattleText = "UNABLE TO ESCAPE";

                    }
                    else
                    {
                        Victory = true;
                        hasrun = true;
                        BattleText = "FLED THE BATTLE";
                    }
                    
                }
            }

            if (inputcounter > 40)
            {
                if (UserInput.OK())
                {
                    SoundManager.PlaySound(SELECT);
                    inputcounter = 0;
                    // A successful escape ends the battle through UNLOAD.
                    if (hasrun)
                        STATE = BattleState.UNLOAD;
                    else
                    {
                        // A failed escape spends the turn. The cursor is reset, and the enemy
                        // picks and performs a move with first at 0, so its move then ends the
                        // turn.
                        BattleText = "";
                        inputcounter = 0;
                        prevY = prevX = 0;
                        UserSelectY = UserSelectX = 0;
                        SelectedAction = 0;
                        currentUnit = PARTY.IndexOf(First);
                        first = 0;
                        PerfomingEnemyMove = true;
                        ACCURACYCHECK = false;
                        SelectedEnemyAction = DecideAction();
                        STATE = BattleState.PERFORMENEMYMOVE;
                    }
                    
                }
            } 
        }

        private void UpdateEnemySwitch()
        {
            // Entered from POSTBATTLE while another enemy still has HP.
            ++inputcounter;
            playerdownswitch = false;
            // On frame 10 the replacement is chosen and its texture swapped in while temp2 is
            // still off screen to the right.
            if (inputcounter == COUNTER)
            {
                //if Generic Wild, picks a random unit to enter the battle. Otherwise picks
                //the first unit in the party to enter the battle
                if (!GlobalData.BATTLED.Contains("General"))
                {
                    // Picks a random living enemy. The list is not empty, because POSTBATTLE only
                    // comes here when some enemy has HP.
                    List<Unit> list = EPARTY.Where(e => e.CurrentHP > 0).ToList();
                    Enemy = list[EMOVE.Next(list.Count())];
                }
                else
                    Enemy = EPARTY.Where(e => e.CurrentHP > 0).FirstOrDefault();

                EnemyMoves = Enemy.MoveSet;
                temp2.File = Enemy.EnemySpriteFile;
                Enemy.EnteredBattle();
                BattleText = Enemy.Name + " ENTERED THE BATTLE";
            }

            // From frame 12 the sprite moves 20 pixels left per frame and stops at the first x at
            // or below 500. After one EXP pass it starts 1000 pixels right of x 500, so from x
            // 1500 it is back on frame 61.
            if (inputcounter > COUNTER + 1)
            {
                if (temp2.Position.X > 500)
                {
                    temp2.Position -= new Vector2(20, 0);
                }
            }

            // After frame 50, once the sprite is in place, control goes to the end-of-turn status
            // steps with StatusUpdates at 0, and the player's next command follows.
            if (inputcounter > 50)
            {
                if (temp2.Position.X <= 500)
                {
                    SelectedAction = 0;
                    BattleText = "";
                    STATE = BattleState.UPDATEENDTURN;
                    StatusUpdates = 0;
                    UserSelectX = UserSelectY = 0;
                    inputcounter = 0;
                    
                }
            }
        }

        private void UpdateSwitchAnim()
        {
            // Entered from a switch menu with inputcounter at 0.
            ++inputcounter;
            playerdownswitch = false;

            //Moves the current unit's image off screen
            if (inputcounter > COUNTER && inputcounter < 50)
            {
                // Frames 11 to 49 move the sprite 15 pixels left each, 39 steps or 585 pixels, so
                // from x 150 it ends at -435.
                temp1.Position -= new Vector2(15, 0);
            }

            //Starts entering the battle and updates the sprites accordingly
            if (inputcounter == 51)
            {
                // On frame 51, with the sprite off screen, the new unit takes over.
                // SwitchMenu.SelectedUnit is an index into PARTY.
                First = PARTY.ElementAt(SwitchMenu.SelectedUnit);
                MoveNames = First.MoveSet;
                temp1.File = First.BattleSpriteFile;
                // The zeroed cursor memory makes the new unit's move list open at its first move
                // instead of a cell saved for the previous unit.
                prevX = prevY = 0;
                First.EnteredBattle();
            }

            if (inputcounter > 51)
            {
                // The return leg also moves 15 pixels per frame, and 39 steps bring -435 back to
                // exactly 150. The != test therefore stops the unit at its resting x only while
                // both legs use the same step and frame count.
                if (temp1.Position.X != 150)
                    temp1.Position += new Vector2(15, 0);
            }

            if (inputcounter > 50)
            {
                // The sprite is back at 150 on frame 90 (frames 52 to 90), and the hand-over
                // happens in that same call.
                if (temp1.Position.X >= 150)
                {
                    //if user switched mid battle goes to enemy action
                    if (UserAction == UserMove.SELECT)
                    {
                        // A voluntary switch costs the turn: the enemy chooses and performs a move
                        // next, with first at 0.
                        BattleText = "";
                        inputcounter = 0;
                        prevY = prevX = 0;
                        UserSelectY = UserSelectX = 0;
                        SelectedAction = 0;
                        currentUnit = PARTY.IndexOf(First);
                        first = 0;
                        PerfomingEnemyMove = true;
                        ACCURACYCHECK = false;
                        SelectedEnemyAction = DecideAction();
                        STATE = BattleState.PERFORMENEMYMOVE;
                    }
                    //if user down, update end turn
                    else
                    {
                        // After a forced switch the enemy does not act again; the turn moves on to
                        // status effects.
                        SelectedAction = 0;
                        BattleText = "";
                        StatusUpdates = 0;
                        STATE = BattleState.UPDATEENDTURN;
                        prevY = prevX = 0;
                        UserSelectY = UserSelectX = 0;
                        currentUnit = PARTY.IndexOf(First);
                        inputcounter = 0;
                    }
                }
            }
        }

        private void UpdateUserItem()
        {
            // ItemsMenu.UpdateBattle runs the item menu each frame and returns true when the menu
            // closes.
            if (ItemsMenu.UpdateBattle())
            {
                // A selectedUnit of 10 is handled as backing out, so the player returns to the
                // command menu and keeps the turn. Any other value means an item was used, and the
                // enemy moves next.
                if (ItemsMenu.selectedUnit != 10)
                {
                    foreach (Sprite s in SelectionSprites)
                    {
                        s.SetPos(0, 2000);
                    }
                    BattleText = "";
                    inputcounter = 0;
                    UserSelectX = UserSelectY = 0;
                    SelectedAction = 0;
                    PerfomingEnemyMove = true;
                    first = 0;
                    SelectedEnemyAction = DecideAction();
                    STATE = BattleState.PERFORMENEMYMOVE;
                    ACCURACYCHECK = false;
                }
                else
                {
                    UserAction = UserMove.DECIDING;
                    STATE = BattleState.USERSELECT;
                    inputcounter = 0;
                    SoundManager.StopSound(SELECT);
                    SoundManager.PlaySound(SELECT);
                }
            }
        }

        private void UpdateUserSwitch()
        {
            // SwitchMenu.Update returns true once a unit is confirmed; the cursor boxes are then
            // hidden and the switch animation starts.
            if (SwitchMenu.Update())
            {
                foreach(Sprite s in SelectionSprites)
                {
                    s.SetPos(0, 2000);
                }
                STATE = BattleState.SWITCHANIM;
                inputcounter = 0;
            }

            // BACK is read only after 5 frames in the switch menu.
            inputcounter++;
            if (inputcounter > 5)
            {
                if (UserInput.BACK())
                {
                    UserAction = UserMove.DECIDING;
                    STATE = BattleState.USERSELECT;
                    inputcounter = 0;
                    SoundManager.StopSound(SELECT);
                    SoundManager.PlaySound(SELECT);
                }
            }
        }

        private void UpdateUserSelect()
        {
            inputcounter++;
            // Commands react only after GlobalData.INPUT_COUNTER frames, and each accepted press
            // resets inputcounter, which spaces out repeated presses.
            if (inputcounter > GlobalData.INPUT_COUNTER)
            {
                if (UserAction == UserMove.DECIDING)
                {
                    BattleText = Deciding;

                    if (UserInput.OK())
                    {
                        //Attack
                        if (SelectedAction == 0)
                        {
                            UserAction = UserMove.ATTACK;
                            inputcounter = 0;
                            // Restores the cell of the last move used, unless prevX or prevY still
                            // holds 10 (COUNTER), as prevY does before the first move.
                            if (prevX != COUNTER && prevY != COUNTER)
                            {
                                UserSelectX = prevX;
                                UserSelectY = prevY;
                            }
                            SoundManager.StopSound(SELECT);
                            SoundManager.PlaySound(SELECT);
                        }

                        //Switch Unit
                        if (SelectedAction == 1)
                        {
                            //Only if there are units to switch to
                            if (PARTY.Where(l => l.CurrentHP > 0).ToList().Count() > 1)
                            {
                                // SELECT marks this as a voluntary switch, so UpdateSwitchAnim
                                // gives the enemy its move afterwards.
                                UserAction = UserMove.SELECT;
                                inputcounter = 0;
                                SwitchMenu.CurrentUnit = currentUnit;
                                STATE = BattleState.PERFORMUSERSWITCH;
                                SwitchMenu.Reset();
                                SoundManager.StopSound(SELECT);
                                SoundManager.PlaySound(SELECT);
                            }
                        }

                        //Open Items
                        if (SelectedAction == 2)
                        {
                            // Opening items hands each frame to UpdateUserItem; DrawBattle then
                            // shows only the item menu.
                            UserAction = UserMove.ITEM;
                            inputcounter = 0;
                            STATE = BattleState.PERFROMUSERITEM;
                            ItemsMenu.Reset();
                            SoundManager.StopSound(SELECT);
                            SoundManager.PlaySound(SELECT);

                        }

                        //Run
                        if (SelectedAction == 3)
                        {
                            // Choosing run hides the cursors and hands over to UpdateUserRun with
                            // a zeroed counter.
                            STATE = BattleState.PERFORMRUN;
                            inputcounter = 0;
                            foreach (Sprite s in SelectionSprites)
                            {
                                s.SetPos(0, 2000);
                            }
                            BattleText = "";
                            SoundManager.StopSound(SELECT);
                            SoundManager.PlaySound(SELECT);
                        }
                    }
                }
            }

            // The move list waits COUNTER frames after it opens, so the OK that chose ATTACK is
            // not also read as picking a move.
            if (inputcounter > COUNTER)
            {
                if (UserAction == UserMove.ATTACK)
                {
                    //If the selected ability is an empty move, displays a '...'
                    if (MoveNames[SelectedAction].movetype != Ability.MOVETYPE.EMPTY)
                    {
                        // Status moves show their MP cost and effect text; damaging moves show
                        // element, power and MP.
                        if (MoveNames[SelectedAction].movetype == Ability.MOVETYPE.STATUS)
                        {
                            BattleText = "MP:" + MoveNames[SelectedAction].ManaCost + " EFFECT: " + MoveNames[SelectedAction].STATUSDESC;
                        }
                        else
                        {
                            BattleText = "TYPE:" + GetType(MoveNames[SelectedAction]) + "   PWR:" + MoveNames[SelectedAction].MoveDamage + "   MP:" + MoveNames[SelectedAction].ManaCost;
                        }
                    }
                    else
                    {
                        BattleText = "...";
                    }

                    //Performs the selected Move if the are enough MP, otherwise display 
                    //tooltips
                    if (MoveNames[SelectedAction].movetype != Ability.MOVETYPE.EMPTY)
                    {
                        // With too little MP, OK does nothing here; DrawBattle greys the move out
                        // instead.
                        if (First.CurrentMP >= MoveNames[SelectedAction].ManaCost)
                        {
                            //chooses who goes first
                            if (UserInput.OK())
                            {
                                // DECIDEORDER is tested later in UpdateBattle, so turn order is
                                // settled in this same frame.
                                STATE = BattleState.DECIDEORDER;
                                ACCURACYCHECK = false;
                                PerfomingMove = true;
                                foreach (Sprite s in SelectionSprites)
                                {
                                    s.SetPos(0, 2000);
                                }
                                inputcounter = 0;
                                SoundManager.StopSound(SELECT);
                                SoundManager.PlaySound(SELECT);
                            }
                        }
                    }
                    
                    // BACK returns to the commands with the cursor on the first cell.
                    if (UserInput.BACK())
                    {
                        UserAction = UserMove.DECIDING;
                        inputcounter = 0;
                        UserSelectX = UserSelectY = 0;
                        SelectedAction = 0;
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                    }
                }
            }

            // The arrow keys move the same cursor in both menus, so a cell means a command or a
            // move depending on UserAction.
            if (inputcounter > GlobalData.INPUT_COUNTER)
            {
                if (UserAction == UserMove.DECIDING || UserAction == UserMove.ATTACK)
                {
                    if (UserInput.UP())
                    {
                        UserSelectY--;
                        inputcounter = 0;
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                    }
                    if (UserInput.DOWN())
                    {
                        UserSelectY++;
                        inputcounter = 0;
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                    }
                    if (UserInput.LEFT())
                    {
                        UserSelectX--;
                        inputcounter = 0;
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                    }
                    if (UserInput.RIGHT())
                    {
                        UserSelectX++;
                        inputcounter = 0;
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                    }
                }
            }

            #region Checks For Cursor bounds and is nec!

            if (UserSelectX > 1)
            {
                UserSelectX = 1;
            }
            if (UserSelectY > 1)
            {
                UserSelectY = 1;
            }
            if (UserSelectX < 0)
            {
                UserSelectX = 0;
            }
            if (UserSelectY < 0)
            {
                UserSelectY = 0;
            }
            #endregion

            #region Selects Indexed Selected Actions 

            if (UserSelectX == 0 && UserSelectY == 0)
            {
                SelectedAction = 0;
            }

            if (UserSelectX == 1 && UserSelectY == 0)
            {
                SelectedAction = 1;
            }

            if (UserSelectX == 0 && UserSelectY == 1)
            {
                SelectedAction = 2;
            }

            if (UserSelectX == 1 && UserSelectY == 1)
            {
                SelectedAction = 3;
            }
            #endregion

           #region updates cursors to display cursors
            // Exactly one box gets its SelectionSelected texture, matching SelectedAction, and the
            // other three get their plain textures.
            if (UserAction == UserMove.DECIDING || UserAction == UserMove.ATTACK)
            {
                if (SelectedAction == 0)
                {
                    SelectionSprites[0].File = "Battle/SelectionSelected1";
                    SelectionSprites[1].File = "Battle/Selection2";
                    SelectionSprites[2].File = "Battle/Selection3";
                    SelectionSprites[3].File = "Battle/Selection4";
                }
                if (SelectedAction == 1)
                {
                    SelectionSprites[0].File = "Battle/Selection1";
                    SelectionSprites[1].File = "Battle/SelectionSelected2";
                    SelectionSprites[2].File = "Battle/Selection3";
                    SelectionSprites[3].File = "Battle/Selection4";
                }
                if (SelectedAction == 2)
                {
                    SelectionSprites[0].File = "Battle/Selection1";
                    SelectionSprites[1].File = "Battle/Selection2";
                    SelectionSprites[2].File = "Battle/SelectionSelected3";
                    SelectionSprites[3].File = "Battle/Selection4";
                }
                if (SelectedAction == 3)
                {
                    SelectionSprites[0].File = "Battle/Selection1";
                    SelectionSprites[1].File = "Battle/Selection2";
                    SelectionSprites[2].File = "Battle/Selection3";
                    SelectionSprites[3].File = "Battle/SelectionSelected4";
                }
            }
            #endregion
        }

        private void UpdateDecideOrder()
        {
            //if userspeed greater
            if (First.Speed + First.BattleSpeed > Enemy.Speed + Enemy.BattleSpeed)
            {
                // Effective speed is Speed plus BattleSpeed for both units; the faster unit acts
                // first.
                first = 0;
            }
            else //if enemy is greater
            {
                first = 1;
            }

            //if equal speed
            if (First.Speed + First.BattleSpeed == Enemy.Speed + Enemy.BattleSpeed)
            {
                // A tie overrides the result above with a coin flip between 0 and 1.
                first = EMOVE.Next(2); //random
            }

            //determines who is first, changes the states and gets an enemy action is need be
            if (first == 0)
            {
                STATE = BattleState.PERFOMUSERMOVE;
            }
            else
            {
                // When the enemy goes first, its move is chosen now and its accuracy flag cleared.
                PerfomingEnemyMove = true;
                SelectedEnemyAction = DecideAction();
                ACCURACYCHECK = false;
                STATE = BattleState.PERFORMENEMYMOVE;
            }
        }

        private void UpdatePeformMove()
        {
            // The move runs in two phases: while PerfomingMove is true the ability animation
            // plays, and after that damage and messages run frame by frame until OK.
            if (PerfomingMove)
            {
                BattleText = First.Name + " USED " + MoveNames[SelectedAction].AbilityName;
                // PerformMove receives user, target and both sprites, and sets PerfomingMove false
                // when its animation is done.
                MoveNames[SelectedAction].PerformMove(First, Enemy, temp1, temp2, ref PerfomingMove);
            }
            else
            {
                //reset temps
                MoveNames[SelectedAction].reset();
                // The critical popup, if any, appears over the enemy's sprite.
                CRITUNIT = temp2.Position;

                //check accuracy
                if (!ACCURACYCHECK)
                {
                    // Next(101) gives 0 to 100, so an AccuracyMultiplier of 90 hits on 91 of the
                    // 101 values, and 100 or more always hits.
                    HASHIT = EMOVE.Next(101) <= First.AccuracyMultiplier;
                    ACCURACYCHECK = true;
                }

                bool hasperfomedmove;
                if (HASHIT)
                {
                    // DoDamage returns false until the HP and MP countdown finishes and OK is
                    // pressed, so this branch repeats every frame.
                    hasperfomedmove = DoDamage(First, Enemy, MoveNames[SelectedAction]);
                }
                else
                {
                    hasperfomedmove = true;
                    BattleText = "THE ATTACK MISSED";
                }

                if (hasperfomedmove)
                {
                    // isDown also replaces the text with the knockout message when the enemy is at
                    // 0 HP.
                    EnemyDown = isDown(Enemy);
                    if (UserInput.OK())
                    {
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                        // Zeroing the counters makes DoDamage compute damage afresh for the next
                        // move.
                        DamageCounter = ManaCounter = 0;
                       
                        //if enemy isn't down
                        if (!EnemyDown)
                        {
                            //if player first, do then enemy else pick next enemy move 
                            //and end the turn
                            if (first == 0)
                            {
                                // Saves the cursor cell for the next time the move list opens.
                                prevX = UserSelectX;
                                prevY = UserSelectY;
                                UserSelectY = UserSelectX = 0;
                                // The player acted first, so the enemy now chooses and performs
                                // its move.
                                STATE = BattleState.PERFORMENEMYMOVE;
                                SelectedEnemyAction = DecideAction();
                                PerfomingEnemyMove = true;
                                ACCURACYCHECK = false;
                            }
                            else
                            {
                                // The player acted second, so the round ends with the status
                                // steps.
                                BattleText = "";
                                STATE = BattleState.UPDATEENDTURN;
                                StatusUpdates = 0;
                                prevX = UserSelectX;
                                prevY = UserSelectY;
                                UserSelectY = UserSelectX = 0;
                            }
                        }
                        else
                        {
                            prevX = UserSelectX;
                            prevY = UserSelectY;
                            UserSelectY = UserSelectX = 0;
                            inputcounter = 0;
                            // With the enemy down, EXP handling starts and no status step runs
                            // this turn.
                            STATE = BattleState.ENEMYDOWN;
                            SelectedEnemyAction = DecideAction();
                        }
                    }
                }
            }
        }

        private void UpdatePeformEnemyMove()
        {
            // DecideAction can return any index in EnemyMoves; values outside 0 to 3 are folded to
            // 0.
            if (SelectedEnemyAction > 3 || SelectedEnemyAction < 0)
            {
                SelectedEnemyAction = 0;
            }
            if (PerfomingEnemyMove)
            {
                BattleText = Enemy.Name + " USED " + EnemyMoves[SelectedEnemyAction].AbilityName;
                // Same flow as the player's move with user and target swapped; temp2 animates
                // against temp1.
                EnemyMoves[SelectedEnemyAction].PerformMove(Enemy, First, temp2, temp1, ref PerfomingEnemyMove);
            }
            else
            {
                //reset temps
                EnemyMoves[SelectedEnemyAction].reset();

                // The critical popup, if any, appears over the player's sprite.
                CRITUNIT = temp1.Position;

                //check accuracy
                if (!ACCURACYCHECK)
                {
                    // Same accuracy roll as the player's, using the enemy's AccuracyMultiplier.
                    HASHIT = EMOVE.Next(101) <= Enemy.AccuracyMultiplier;
                    ACCURACYCHECK = true;
                }

                bool hasperfomedmove;
                if (HASHIT)
                {
                    hasperfomedmove = DoDamage(Enemy, First, EnemyMoves[SelectedEnemyAction]);
                }
                else
                {
                    hasperfomedmove = true;
                    BattleText = "THE ATTACK MISSED";
                }
                if (hasperfomedmove)
                {
                    // isDown sets the knockout text when the player's unit reaches 0 HP.
                    playerDown = isDown(First);
                    if (UserInput.OK())
                    {
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                        DamageCounter = ManaCounter = 0;

                        //checks to see if the player is down or end turn
                        if (!playerDown)
                        {
                            // The enemy acted first, so the player's already chosen move follows.
                            if (first == 1)
                            {
                                STATE = BattleState.PERFOMUSERMOVE;
                            }
                            else
                            {
                                BattleText = "";
                                STATE = BattleState.UPDATEENDTURN;
                                StatusUpdates = 0;
                            }
                        }
                        else
                        {
                            // The counter is zeroed so UpdatePlayerDown waits its full 40 frames
                            // before showing the switch menu.
                            inputcounter = 0;
                            STATE = BattleState.PLAYERDOWN;

                            //sets up switching
                            SwitchMenu.CurrentUnit = currentUnit;
                        }
                    }
                }
            }
        }

        private void UpdatePlayerDown()
        {
            inputcounter++;
            // The 40-frame pause leaves the knockout message on screen before the switch menu
            // appears.
            if (inputcounter > 40)
            {
                //checks to see if any units are up
                Unit temp = PARTY.Where(p => p.CurrentHP > 0).FirstOrDefault();
                // With another living unit the player must switch; this path has no way to back
                // out.
                if (temp != null)
                {
                    playerdownswitch = true;
                    if (SwitchMenu.Update())
                    {
                        STATE = BattleState.SWITCHANIM;
                        // SWITCH tells UpdateSwitchAnim this switch was forced, so the turn goes
                        // to status effects instead of another enemy move.
                        UserAction = UserMove.SWITCH;
                        inputcounter = 0;
                    }
                }
                else
                {
                    // With every unit at 0 HP the battle is lost and unloads.
                    Victory = false;
                    BattleText = "";
                    STATE = BattleState.UNLOAD;
                }
            }
        }

        private void UpdateEnemyDown()
        {
            inputcounter++;
            if (inputcounter > COUNTER)
            {
                if (UserInput.OK())
                {
                    SoundManager.StopSound(SELECT);
                    SoundManager.PlaySound(SELECT);
                    
                    //picks the units who battled to gain exp
                    GainedEXP = PARTY.Where(e => e.HasBattled == 1 && e.CurrentHP > 0).ToList();
                    // Units that battled and are still standing share the EXP.
                    GainedEXPIndex = 0;
                    
                    //calculates exp gained and adds money too if not a special battle with a small
                    //bonus to the exp
                    EXPGained = (int)((((Enemy.baseEXP * Enemy.Level) * 1.5f) / (7 * GainedEXP.Count())) * 2f);
                    // Worked example: baseEXP 50 and Level 10 with two sharing units gives 50 × 10
                    // × 1.5 = 750; dividing by 14 gives about 53.57, doubling gives about 107.14,
                    // and the cast gives 107. A special battle raises that to 133 (107 × 1.25 =
                    // 133.75). Money grows by EXP × units × 2, which is 107 × 2 × 2 = 428 in the
                    // plain case.
                    if (GlobalData.SPECIALBATTLE)
                        EXPGained = (int)(EXPGained * 1.25);
                    PLAYER.Money += EXPGained * GainedEXP.Count() * 2;
                    
                    STATE = BattleState.GAINEXP;
                    inputcounter = 0;
                    // Once the GAINEXP step is running, the knockout line stays up until frame 50
                    // of the pass, when the EXP line replaces it.
                    BattleText = Enemy.Name + " IS DOWN";

                    //finds out who battled this round
                    foreach (Unit u in PARTY)
                    {
                        // HasBattled is cleared for the whole party and set again on First only,
                        // so EXP for the next enemy starts from the unit currently out.
                        u.HasBattled = 0;
                    }
                    First.HasBattled = 1;

                }
            }
        }

        private void UpdateGainEXP()
        {
            // During the first 50 frames of each pass, the enemy sprite slides right 20 pixels a
            // frame, 1000 pixels per pass; UpdateEnemySwitch brings the next enemy back from
            // there.
            if (inputcounter < 50)
            {
                temp2.SetPos(temp2.Position.X + 20, temp2.Position.Y);
            }
            Unit currentBattler = GainedEXP.ElementAt(GainedEXPIndex);
            inputcounter++;
            //adds the exp
            if (inputcounter == 50)
            {
                // EXP is added once, on frame 50 of the pass.
                BattleText = currentBattler.Name + " GAINED " + EXPGained + "EXP";
                currentBattler.AddEXP(EXPGained);
            }
            if (inputcounter > 50)
            {
                if (UserInput.OK())
                {
                    // A unit whose CurrentEXP is strictly greater than EXPNeeded goes to the level
                    // up step; otherwise the next unit follows, or the battle wraps up after the
                    // last one.
                    if (currentBattler.CurrentEXP > currentBattler.EXPNeeded())
                    {
                        STATE = BattleState.LEVELUP;
                        inputcounter = 0;
                    }
                    else
                    {
                        GainedEXPIndex++;
                        if (GainedEXPIndex == GainedEXP.Count())
                        {
                            STATE = BattleState.POSTBATTLE;
                        }
                        SoundManager.StopSound(SELECT);
                        SoundManager.PlaySound(SELECT);
                        inputcounter = 0;
                    }
                }
            }
        }

        private void UpdateLevelUp()
        {
            Unit currentBattler = GainedEXP.ElementAt(GainedEXPIndex);
            inputcounter++;
            // On frame 50 the level up sound plays and LevelUp runs once; OK is read only after
            // frame 100.
            if (inputcounter == 50)
            {
                SoundManager.PlaySound(LEVELUP);
                currentBattler.LevelUp();
                BattleText = currentBattler.Name + " IS NOW LEVEL " + currentBattler.Level;
            }
            if (inputcounter > 100)
            {
                if (UserInput.OK())
                {
                    // Moves to the next unit without rechecking EXP, so each unit gets at most one
                    // LevelUp call per defeated enemy here.
                    GainedEXPIndex++;
                    if (GainedEXPIndex == GainedEXP.Count())
                    {
                        STATE = BattleState.POSTBATTLE;
                    }
                    else
                    {
                        // Going back to GAINEXP with a zeroed counter starts the next unit's pass,
                        // which slides the enemy sprite again and adds EXP on frame 50.
                        STATE = BattleState.GAINEXP;
                    }
                    SoundManager.PlaySound(SELECT);
                    inputcounter = 0;
                }
            }
        }

        private void UpdatePostBattle()
        {
            //if other units in the enemys party are still up, the next one enters the battle,
            //otherwise the player wins
            if (EPARTY.Any(e => e.CurrentHP > 0))
            {
                // Another enemy is still standing, so the switch-in animation for it runs next.
                BattleText = "";
                STATE = BattleState.ENEMYSWITCHANIM;
            }
            else
            {
                // With no enemy above 0 HP, the battle is won and unloads.
                Victory = true;
                GlobalData.BATTLEVICTORY = true;
                BattleText = "";
                STATE = BattleState.UNLOAD;
            }
        }

        private void UpdateEndTurn()
        {
            inputcounter++;
            // The player's status ticks first; UpdateEnemyEndTurn then handles the enemy's and
            // returns control to the command menu.
            if (First.STATUS != Unit.Status.NONE)
            {
                //displays the player moves effect
                if (inputcounter > COUNTER && StatusUpdates == 0)
                {
                    // The tick runs once, after COUNTER frames, guarded by StatusUpdates.
                    UpdateUnitStatus(First);
                    StatusUpdates++;
                    inputcounter = 0;
                    // Sound 3 is paused while the status message waits and played again on OK.
                    SoundManager.PauseSound(3);
                }
                if (StatusUpdates == 1 && inputcounter > COUNTER)
                {
                    if (UserInput.OK())
                    {
                        BattleText = "";
                        STATE = BattleState.UPDATEENEMYENDTURN;
                        SoundManager.PlaySound(3);
                        inputcounter = 0;
                        StatusUpdates = 0;
                    }
                }
            }
            else
            {
                // Without a status the step passes on in the same frame, because
                // UPDATEENEMYENDTURN is tested after this step in UpdateBattle.
                BattleText = "";
                STATE = BattleState.UPDATEENEMYENDTURN;
                StatusUpdates = 0;
            }
        }
        private void UpdateEnemyEndTurn()
        {
            inputcounter++;
            if (Enemy.STATUS != Unit.Status.NONE)
            {
                //displays the enemies move affect
                if (inputcounter > COUNTER && StatusUpdates == 0)
                {
                    // The enemy's status ticks once, after COUNTER frames, in the same way as the
                    // player's.
                    UpdateUnitStatus(Enemy);
                    StatusUpdates++;
                    inputcounter = 0;
                    SoundManager.PauseSound(3);
                }
                if (StatusUpdates == 1 && inputcounter > COUNTER)
                {
                    if (UserInput.OK())
                    {
                        BattleText = "";
                        // Returns to the command menu with the cursors shown, which starts the
                        // next turn.
                        STATE = BattleState.USERSELECT;
                        UserAction = UserMove.DECIDING;
                        foreach (Sprite s in SelectionSprites)
                        {
                            s.SetPos(0, 0);
                        }
                        SoundManager.PlaySound(3);
                        inputcounter = 0;
                    }
                }
            }
            else
            {
                // Without an enemy status the next turn begins at once.
                BattleText = "";
                STATE = BattleState.USERSELECT;
                UserAction = UserMove.DECIDING;
                foreach (Sprite s in SelectionSprites)
                {
                    s.SetPos(0, 0);
                }
            }
        }

        private bool UpdateUnitStatus(Unit StatusUnit)
        {
            //updates the units status effects and displays the affect
            if (StatusUnit.STATUS != Unit.Status.NONE)
            {
                // Damage is a fraction of maximum HP using integer division: POISON, BURN and
                // HEXED take HP / 20, and their severe forms take HP / 10. With HP 95 that is 4
                // and 9.
                if (StatusUnit.STATUS == Unit.Status.POISON)
                {
                    StatusUnit.TakeDamage(StatusUnit.HP / 20);
                    BattleText = StatusUnit.Name + " IS POISONED";
                }
                if (StatusUnit.STATUS == Unit.Status.BADPOISON)
                {
                    StatusUnit.TakeDamage(StatusUnit.HP / 10);
                    BattleText = StatusUnit.Name + " IS BADLY POISONED";
                }
                if (StatusUnit.STATUS == Unit.Status.BURN)
                {
                    StatusUnit.TakeDamage(StatusUnit.HP / 20);
                    BattleText = StatusUnit.Name + " IS BURNED";
                }
                if (StatusUnit.STATUS == Unit.Status.SEVEREBURN)
                {
                    StatusUnit.TakeDamage(StatusUnit.HP / 10);
                    BattleText = StatusUnit.Name + " IS SEVERELY BURNED";
                }
                // CURSE drains MP / 7 of maximum MP, and REGEN heals HP / 10.
                if (StatusUnit.STATUS == Unit.Status.CURSE)
                {
                    StatusUnit.TakeMana(StatusUnit.MP / 7);
                    BattleText = StatusUnit.Name + " IS CURSED";
                }
                if (StatusUnit.STATUS == Unit.Status.REGEN)
                {
                    StatusUnit.AddHP(StatusUnit.HP / 10);
                    BattleText = StatusUnit.Name + " REGENS";
                }
                if (StatusUnit.STATUS == Unit.Status.HEXED)
                {
                    StatusUnit.TakeDamage(StatusUnit.HP / 20);
                    BattleText = StatusUnit.Name + " IS HEXED";
                }
                if (StatusUnit.STATUS == Unit.Status.MEGAHEXED)
                {
                    StatusUnit.TakeDamage(StatusUnit.HP / 10);
                    BattleText = StatusUnit.Name + " IS MEGA HEXED";
                }
                // A status tick cannot knock a unit out: if it leaves CurrentHP at exactly 0, HP
                // is set back to 1.
                if (StatusUnit.CurrentHP == 0)
                {
                    StatusUnit.CurrentHP = 1;
                }
            }
            // The callers ignore the result, which is true in every case.
            return true;
        }

        /// <summary>
        /// Performs the move on the specified target, provides animations for accuracy.
        /// </summary>
        /// <param name="current">The current units that is doing the move</param>
        /// <param name="target">The target unit that the move is being perfromed on</param>
        /// <param name="move">The move that is being performed</param>
        /// <returns>Returns true when the move has been performed and the user is ready to 
        /// carry on playing the game</returns>
        private bool DoDamage(Unit current, Unit target, Ability move)
        {
            // Called every frame, but the countdown advances only when DamageAnim passes 1, that
            // is, on every second call.
            DamageAnim++;
            
            if (DamageAnim > 1)
            {
                //calculates the exact the damage
                if (DamageCounter == 0)
                {
                    // Damage is computed once per move, while DamageCounter is still 0; that call
                    // also sets MoveText and the critical flags.
                    MoveDamage = (int)CalculateDamage(current, target, move);
                }

                //lowers the targets HP by a tenth of the damage
                if (DamageCounter < MoveDamage)
                {
                    // HP drops in tenths of MoveDamage. For 47 damage the step is 4, and the
                    // twelfth step is cut to 3 so the total is exactly 47; below 10 damage the
                    // step is 1.
                    int x = MoveDamage / 10;
                    
                    
                    if (MoveDamage < 10)
                        x = 1;

                    if (x > MoveDamage - DamageCounter)
                        x = MoveDamage - DamageCounter;
                    
                    // Status moves still run the countdown but take no HP.
                    if (move.movetype == Ability.MOVETYPE.MAGICAL || move.movetype == Ability.MOVETYPE.PHYSICAL)
                    {
                        target.TakeDamage(x);
                    }
                    
                    DamageCounter += x;

                    //if the damage ill be under 0
                    if (target.CurrentHP <= 0)
                    {
                        // When the target reaches 0 HP, the countdown ends early by pushing
                        // DamageCounter past MoveDamage.
                        DamageCounter = MoveDamage + 1;
                    }
                }
                else
                {
                    // After the countdown, the effectiveness or status text replaces the "USED"
                    // line.
                    BattleText = MoveText;

                    //lowers the current units mp by 1 for player, otherwise do all of it.
                    if (current == First)
                    {
                        // The player's MP drains one point per step until ManaCost is reached, and
                        // then OK finishes the move. The enemy pays its whole cost at once when OK
                        // is pressed.
                        if (ManaCounter != move.ManaCost)
                        {
                            current.TakeMana(1);
                            ManaCounter++;
                        }
                        else
                        {
                            if (UserInput.OK())
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if (UserInput.OK())
                        {
                            current.TakeMana(move.ManaCost);
                            return true;
                        }
                    }
                    
                }
                // Resets the half-rate counter after each step that did work.
                DamageAnim = 0;
            }
            return false;
        }

        /// <summary>
        /// Checks the HP of the given unit to determine that it is down.
        /// </summary>
        /// <param name="unit"></param>
        /// <returns>returns true if the unit is down.</returns>
        private bool isDown(Unit unit)
        {
            // Only exactly 0 HP counts as down.
            if (unit.CurrentHP == 0)
            {
                BattleText = unit.Name + " IS DOWN";
                return true;
            }
            return false;
        }

        private void UpdateLoading()
        {
            // Runs every loading frame; the opening line is rewritten each frame, for a special
            // battle without the enemy's name.
            DisplayStatus = true;
            LoadingCounter++;
            
            //Displays the START battle message
            if (GlobalData.SPECIALBATTLE)
                BattleText = battleStart;
            else
                BattleText = battleStart + Enemy.Name;
            // From frame 151 the player panel moves 50 pixels left per frame and reaches x 0 on
            // frame 170. The != test relies on the 1000-pixel start being a multiple of 50.
            if (LoadingCounter > XPOSITION)
            {
                if (UISprites[1].Position.X != 0)
                {
                    UISprites[1].Position -= new Vector2(50, 0);
                }
            }
            // From frame 161 the enemy panel moves right in the same way and reaches x 0 on frame
            // 180.
            if (LoadingCounter > EXPOSITION - 340)
            {
                if (UISprites[2].Position.X != 0)
                {
                    UISprites[2].Position += new Vector2(50, 0);
                }
            }
            // After frame 200 loading ends, with no input needed.
            if (LoadingCounter > EXPOSITION - 300)
            {
                STATE = BattleState.UPDATE;
            }
        }

        /// <summary>
        /// Calculates the exact damage of the move being performed.
        /// </summary>
        /// <param name="current">The current unit doing the move</param>
        /// <param name="Target">The target of the move</param>
        /// <param name="move">The move being performed</param>
        /// <returns>Returns the to int damage of the move.</returns>
        private float CalculateDamage(Unit current, Unit Target, Ability move)
        {

            // Both units' stat totals are clamped first, so no total entering the formula is
            // negative.
            CheckForNegatives(current, Target);
            Damage = 0;

            //generalisation of pokemons damage calc
            if (move.movetype == Ability.MOVETYPE.PHYSICAL)
            {
                // Worked example: Level 10, attack 20, move power 40 and defence 16 give
                // ((2×10/5+2) × 20 × 40 / 16) / 50 + 2 = 8. A same-element move (×1.5) into a
                // weakness (×2) makes 24, and a random factor of 90 gives 21.6. SameType and
                // WeaknessResistance run inside this expression, so MoveText is set here.
                Damage = (((((2 * current.Level) / 5 + 2) * (current.Att + current.BattleAtt) * move.MoveDamage) / (Target.Def + Target.BattleDef)) / 50 + 2) * SameType(current, move) * WeaknessResistance(Target, move) * DAMAGERAND.Next(85, 100) / 100;
            }
            else
            {
                // Magical and status moves use magic attack and magic defence.
                Damage = (((((2 * current.Level) / 5 + 2) * (current.MagAtt + current.BattleMagAtt) * move.MoveDamage) / (Target.MagDef + Target.BattleMagDef)) / 50 + 2) * SameType(current, move) * WeaknessResistance(Target, move) * DAMAGERAND.Next(85, 100) / 100;
            }
            // Every hit deals at least 1 before any critical bonus.
            if (Damage < 1)
                Damage = 1;

            // Status moves skip the critical roll. A critical multiplies damage by 1.5 and
            // restarts the popup timer.
            if(move.movetype != Ability.MOVETYPE.STATUS)
            {
                //checks for critical
                if (isCritical(current))
                {
                    Damage *= 1.5f;
                    CRITICAL = true;
                    CRITTIMER = 0;
                }
            }
            
            return Damage;
        }

        /// <summary>
        /// Checks if the body stats are less than 0.
        /// </summary>
        /// <param name="current">The current unit doing the move</param>
        /// <param name="Target">The target unit that the move is being performed on</param>
        private void CheckForNegatives(Unit current, Unit Target)
        {
            // A negative total lifts the battle modifier to 1 - base, so the total becomes 1: Att
            // 30 with BattleAtt -35 sums to -5, BattleAtt becomes -29, and the total is 1. Totals
            // of 0 or more are left alone.
            if (current.Att + current.BattleAtt < 0)
            {
                current.BattleAtt = -(current.Att - 1);
            }
            if (current.Def + current.BattleDef < 0)
            {
                current.BattleDef = -(current.Def - 1);
            }
            if (current.MagAtt + current.BattleMagAtt < 0)
            {
                current.BattleMagAtt = -(current.MagAtt - 1);
            }
            if (current.MagDef + current.BattleMagDef < 0)
            {
                current.BattleMagDef = -(current.MagDef - 1);
            }
            if (current.Speed + current.BattleSpeed < 0)
            {
                current.BattleSpeed = -(current.Speed - 1);
            }
            if (Target.Att + Target.BattleAtt < 0)
            {
                Target.BattleAtt = -(Target.Att - 1);
            }
            if (Target.Def + Target.BattleDef < 0)
            {
                Target.BattleDef = -(Target.Def - 1);
            }
            if (Target.MagAtt + Target.BattleMagAtt < 0)
            {
                Target.BattleMagAtt = -(Target.MagAtt - 1);
            }
            if (Target.MagDef + Target.BattleMagDef < 0)
            {
                Target.BattleMagDef = -(Target.MagDef - 1);
            }
            if (Target.Speed + Target.BattleSpeed < 0)
            {
                Target.BattleSpeed = -(Target.Speed - 1);
            }
        }

        /// <summary>
        /// Compares the targets type to the move type and strings MoveText.
        /// </summary>
        /// <param name="Target">The target unit that the move is being performed on</param>
        /// <param name="move">The move being performed</param>
        /// <returns>Returns the modifier for the weakness/resistance of the move.</returns>
        private float WeaknessResistance(Unit Target, Ability move)
        {
            // The multiplier is 0.5, 1 or 2. Only one of the element blocks below matches a given
            // move, and normal moves or unlisted elements stay at 1.
            float weakness = 1;

            //if move type is normal
            if (move.element == Ability.ELEMENT.NORMAL)
                weakness = 1f;

            //if move type is fire
            if (move.element == Ability.ELEMENT.FIRE)
            {
                // Fire is halved against fire, water and earth and doubled against nature and
                // wind.
                if (Target.element == Unit.ELEMENT.FIRE || Target.element == Unit.ELEMENT.WATER || Target.element == Unit.ELEMENT.EARTH)
                {
                    weakness = 0.5f;
                }
                else if (Target.element == Unit.ELEMENT.NATURE || Target.element == Unit.ELEMENT.WIND)
                {
                    weakness = 2f;
                }
                else
                {
                    weakness = 1f;
                }
            }

            //if move type is nature
            if (move.element == Ability.ELEMENT.NATURE)
            {
                // Nature is halved against fire, nature and wind and doubled against water and
                // lightning.
                if (Target.element == Unit.ELEMENT.FIRE || Target.element == Unit.ELEMENT.NATURE || Target.element == Unit.ELEMENT.WIND)
                {
                    weakness = 0.5f;
                }
                else if (Target.element == Unit.ELEMENT.WATER || Target.element == Unit.ELEMENT.LIGHTNING)
                {
                    weakness = 2f;
                }
                else
                {
                    weakness = 1f;
                }
            }

            //if move type is water
            if (move.element == Ability.ELEMENT.WATER)
            {
                // Water is halved against nature, water and lightning and doubled against fire and
                // earth.
                if (Target.element == Unit.ELEMENT.NATURE || Target.element == Unit.ELEMENT.WATER || Target.element == Unit.ELEMENT.LIGHTNING)
                {
                    weakness = 0.5f;
                }
                else if (Target.element == Unit.ELEMENT.FIRE || Target.element == Unit.ELEMENT.EARTH)
                {
                    weakness = 2f;
                }
                else
                {
                    weakness = 1f;
                }
            }

            //if move type is earth
            if (move.element == Ability.ELEMENT.EARTH)
            {
                // Earth is halved against earth, wind and water and doubled against lightning and
                // fire.
                if (Target.element == Unit.ELEMENT.EARTH || Target.element == Unit.ELEMENT.WIND || Target.element == Unit.ELEMENT.WATER)
                {
                    weakness = 0.5f;
                }
                else if (Target.element == Unit.ELEMENT.LIGHTNING || Target.element == Unit.ELEMENT.FIRE)
                {
                    weakness = 2f;
                }
                else
                {
                    weakness = 1f;
                }
            }

            //if move type is wind
            if (move.element == Ability.ELEMENT.WIND)
            {
                // Wind is halved against wind, lightning and fire and doubled against earth and
                // nature.
                if (Target.element == Unit.ELEMENT.WIND || Target.element == Unit.ELEMENT.LIGHTNING || Target.element == Unit.ELEMENT.FIRE)
                {
                    weakness = 0.5f;
                }
                else if (Target.element == Unit.ELEMENT.EARTH || Target.element == Unit.ELEMENT.NATURE)
                {
                    weakness = 2f;
                }
                else
                {
                    weakness = 1f;
                }
            }

            //if move type is lightning
            if (move.element == Ability.ELEMENT.LIGHTNING)
            {
                // Lightning is halved against lightning, earth and nature and doubled against wind
                // and water.
                if (Target.element == Unit.ELEMENT.LIGHTNING || Target.element == Unit.ELEMENT.EARTH || Target.element == Unit.ELEMENT.NATURE)
                {
                    weakness = 0.5f;
                }
                else if (Target.element == Unit.ELEMENT.WIND || Target.element == Unit.ELEMENT.WATER)
                {
                    weakness = 2f;
                }
                else
                {
                    weakness = 1f;
                }
            }

            //if move type is light
            if (move.element == Ability.ELEMENT.LIGHT)
            {
                // Light and dark each resist their own element and deal double damage to the
                // other.
                if (Target.element == Unit.ELEMENT.LIGHT)
                {
                    weakness = 0.5f;
                }
                else if (Target.element == Unit.ELEMENT.DARK)
                {
                    weakness = 2f;
                }
                else
                {
                    weakness = 1f;
                }
            }

            //if move type is dark
            if (move.element == Ability.ELEMENT.DARK)
            {
                if (Target.element == Unit.ELEMENT.DARK)
                {
                    weakness = 0.5f;
                }
                else if (Target.element == Unit.ELEMENT.LIGHT)
                {
                    weakness = 2f;
                }
                else
                {
                    weakness = 1f;
                }
            }

            //sets the effectiveness text
            if (weakness == 0.5f)
                MoveText = "IT'S NOT VERY EFFECTIVE";
            else if (weakness == 2f)
                MoveText = "IT'S SUPER EFFECTIVE";
            else
                MoveText = BattleText;

            //if move does a status effect
            if (move.movetype == Ability.MOVETYPE.STATUS)
                MoveText = move.STATUS;
            
            // Neutral hits set MoveText to the BattleText of the moment, normally the "USED" line,
            // so DoDamage's text swap shows no change. Status moves replace it with the move's
            // STATUS text, whatever the multiplier.
            return weakness;
        }

        /// <summary>
        /// Checks if the type of the move being performed matches the type of the current unit.
        /// </summary>
        /// <param name="current">The current unit</param>
        /// <param name="move">The move being performed</param>
        /// <returns> Returns 1.5f if true and 1 is false.</returns>
        private float SameType(Unit current, Ability move)
        {
            // Casting both to byte compares the enums by underlying value, so a match means the
            // same element only while Unit.ELEMENT and Ability.ELEMENT list their elements in the
            // same order.
            if ((byte)current.element == (byte)move.element)
                return 1.5f;
            return 1f;
        }

        /// <summary>
        /// Checks to see if move performed is critical.
        /// </summary>
        /// <param name="current">The current unit performing the move</param>
        /// <returns></returns>
        private bool isCritical(Unit current)
        {
            // Next(101) gives 0 to 100, and a critical lands when the roll is a multiple of
            // CriticalMultiplier. With 16 that is 0, 16, ..., 96: 7 of 101 values, about 6.9
            // percent.
            bool critical = (EMOVE.Next(101) % current.CriticalMultiplier) == 0;
            return critical;
        }

        public void DrawBattle(SpriteBatch SB)
        {
            // The switch and item menus replace the whole scene. The forced switch needs
            // playerdownswitch because its state is PLAYERDOWN.
            if (STATE == BattleState.PERFORMUSERSWITCH || playerdownswitch)
                SwitchMenu.Draw(SB);
            else if (STATE == BattleState.PERFROMUSERITEM)
                ItemsMenu.Draw(SB);
            else
            {
                foreach (Sprite s in Battleprites)
                {
                    s.Draw(SB);
                }
                // The unit sprites are drawn after Battleprites, and UISprites[0] and the cursor
                // boxes are drawn a second time after the units.
                temp1.Draw(SB);
                temp2.Draw(SB);
                UISprites[0].Draw(SB);
                for (int i = 0; i < 4; i++)
                {
                    SelectionSprites[i].Draw(SB);
                }

                #region Battle Text drawing

                if (DisplayStatus)
                {
                    // An origin of half the measured text size centres the string on its position.
                    Vector2 origin = UVfont.MeasureString(BattleText.ToString()) / 2;

                    //Draws to lower text section
                    if (STATE == BattleState.PERFOMUSERMOVE || STATE == BattleState.PERFORMENEMYMOVE || STATE == BattleState.ENEMYDOWN ||
                    STATE == BattleState.PLAYERDOWN || STATE == BattleState.POSTBATTLE || STATE == BattleState.GAINEXP || STATE == BattleState.LEVELUP
                    || STATE == BattleState.ENEMYSWITCHANIM || STATE == BattleState.PERFORMRUN || STATE == BattleState.UPDATEENDTURN || STATE == BattleState.UPDATEENEMYENDTURN)
                        SB.DrawString(UVfont, BattleText, new Vector2(400, 600), Color.White, 0, origin, 1.25f, SpriteEffects.None, 0.5f);

                    //Draws to higher text section
                    else
                    {
                        // The upper area at y 35 serves loading and command selection. Action
                        // messages use the lower area at y 600 with scale 1.25, and the text is
                        // blanked once the battle unloads.
                        if (STATE == BattleState.UNLOAD || STATE == BattleState.FINISHED)
                            BattleText = "";
                        SB.DrawString(UVfont, BattleText, new Vector2(400, 35), Color.White, 0, origin, 1, SpriteEffects.None, 0.5f);
                    }
                }

                #endregion

                #region Ability Region Drawing

                // Ability animations are drawn only while the matching perform step is still
                // animating.
                if (STATE == BattleState.PERFOMUSERMOVE && PerfomingMove)
                {
                    MoveNames[SelectedAction].Draw(SB);
                }
                if (STATE == BattleState.PERFORMENEMYMOVE && PerfomingEnemyMove)
                {
                    EnemyMoves[SelectedEnemyAction].Draw(SB);
                }

                //Draws the Abilitys based on the current selected unit and if the unit has enough MP for a move
                if (STATE == BattleState.USERSELECT)
                {
                    if (UserAction == UserMove.DECIDING)
                    {
                        Vector2 origin = UVfont.MeasureString(Actions[0].ToString()) / 2;
                        SB.DrawString(UVfont, Actions[0], new Vector2(190, 570), Color.White, 0, origin, 1, SpriteEffects.None, 0.5f);
                        origin = UVfont.MeasureString(Actions[1].ToString()) / 2;
                        // Switch is greyed out by the same test UpdateUserSelect uses to allow it:
                        // more than one living unit.
                        if (PARTY.Where(l => l.CurrentHP > 0).ToList().Count() > 1)
                        {
                            SB.DrawString(UVfont, Actions[1], new Vector2(640, 570), Color.White, 0, origin, 1, SpriteEffects.None, 0.5f);
                        }
                        else
                        {
                            SB.DrawString(UVfont, Actions[1], new Vector2(640, 570), Color.Gray, 0, origin, 1, SpriteEffects.None, 0.5f);
                        }
                        origin = UVfont.MeasureString(Actions[2].ToString()) / 2;
                        SB.DrawString(UVfont, Actions[2], new Vector2(190, 660), Color.White, 0, origin, 1, SpriteEffects.None, 0.5f);
                        origin = UVfont.MeasureString(Actions[3].ToString()) / 2;
                        SB.DrawString(UVfont, Actions[3], new Vector2(640, 660), Color.White, 0, origin, 1, SpriteEffects.None, 0.5f);
                        
                    }
                    // Moves the unit can afford take their element colour from GetColour; the
                    // others are grey.
                    if (UserAction == UserMove.ATTACK)
                    {
                        Vector2 origin = UVfont.MeasureString(MoveNames[0].AbilityName.ToString()) / 2;
                        Color c;
                        if (First.CurrentMP >= MoveNames[0].ManaCost)
                        {
                            c = GetColour(MoveNames[0]);
                        }
                        else
                        {
                            c = Color.Gray;
                        }
                        SB.DrawString(UVfont, MoveNames[0].AbilityName, new Vector2(190, 570), c, 0, origin, 1, SpriteEffects.None, 0.5f);
                        origin = UVfont.MeasureString(MoveNames[1].AbilityName.ToString()) / 2;
                        if (First.CurrentMP >= MoveNames[1].ManaCost)
                        {
                            c = GetColour(MoveNames[1]);
                        }
                        else
                        {
                            c = Color.Gray;
                        }
                        SB.DrawString(UVfont, MoveNames[1].AbilityName, new Vector2(640, 570), c, 0, origin, 1, SpriteEffects.None, 0.5f);
                        origin = UVfont.MeasureString(MoveNames[2].AbilityName.ToString()) / 2;
                        if (First.CurrentMP >= MoveNames[2].ManaCost)
                        {
                            c = GetColour(MoveNames[2]);
                        }
                        else
                        {
                            c = Color.Gray;
                        }
                        SB.DrawString(UVfont, MoveNames[2].AbilityName, new Vector2(190, 660), c, 0, origin, 1, SpriteEffects.None, 0.5f);
                        origin = UVfont.MeasureString(MoveNames[3].AbilityName.ToString()) / 2;
                        if (First.CurrentMP >= MoveNames[3].ManaCost)
                        {
                            c = GetColour(MoveNames[3]);
                        }
                        else
                        {
                            c = Color.Gray;
                        }
                        SB.DrawString(UVfont, MoveNames[3].AbilityName, new Vector2(640, 660), c, 0, origin, 1, SpriteEffects.None, 0.5f);
                   
                    }
                }

                #endregion

                #region Battle Information

                if (STATE != BattleState.UNLOAD && STATE != BattleState.FINISHED)
                {

                    #region Strings

                    // The info text is offset from the detail panels, so it slides in with them.
                    SB.DrawString(INFO, Enemy.Name + "  LVL " + Enemy.Level, UISprites[2].Position + new Vector2(10, 85), Color.White);
                    SB.DrawString(INFO, "TYPE: " + Enemy.GetElement(), UISprites[2].Position + new Vector2(10, 135), Color.White);
                    SB.DrawString(INFO, First.Name + "  LVL " + First.Level, UISprites[1].Position + new Vector2(530, 440), Color.White);
                    SB.DrawString(HPMPfont, "HP " + First.CurrentHP + "/" + First.HP, UISprites[1].Position + new Vector2(530, 475), Color.White);
                    SB.DrawString(HPMPfont, "MP " + First.CurrentMP + "/" + First.MP, UISprites[1].Position + new Vector2(530, 495), Color.White);
                    Divide1.Position = UISprites[1].Position + new Vector2(620, 495);
                    Divide2.Position = UISprites[2].Position + new Vector2(50, 130);

                    #endregion

                    Vector2 temppos = Divide1.Position - new Vector2(0, 10);
                    Vector2 temppos2 = Divide1.Position + new Vector2(0, 2);
                    Vector2 temppos3 = Divide2.Position - new Vector2(0,10);

                    // 100 segments 2 pixels apart make each bar 200 pixels wide. HP bars start 10
                    // pixels above their anchor and the mana bar 2 pixels below.
                    for (int i = 0; i < 100; i++)
                    {
                       
                        playerHealth[i].Position = temppos;
                        playermana[i].Position = temppos2;
                        enemyHealth[i].Position = temppos3;
                        temppos += new Vector2(2, 0);
                        temppos2 += new Vector2(2, 0);
                        temppos3 += new Vector2(2, 0);
                    }

                    #region Health Bars

                    // The unit's percentage is the number of segments drawn. Above 50 the segments
                    // use the full texture, below 50 the yellow one and below 25 the red one; at
                    // exactly 50 none of the tests match, and each segment keeps its last texture.
                    int enemycounter = Enemy.getHPPercent();
                    for (int i = 0; i < enemycounter; i++)
                    {
                        if (enemycounter > 50)
                        { enemyHealth[i].File = "Battle/health"; }
                        if (enemycounter < 50)
                        { enemyHealth[i].File = "Battle/healthY"; }
                        if (enemycounter < 25)
                        { enemyHealth[i].File = "Battle/healthR"; }
                        enemyHealth[i].Draw(SB);
                    }

                    // The same variable is reused for the player's HP and then MP percentages.
                    enemycounter = First.getHPPercent();

                    for (int i = 0; i < enemycounter; i++)
                    {
                        if (enemycounter > 50)
                        { playerHealth[i].File = "Battle/health"; }
                        if (enemycounter < 50)
                        { playerHealth[i].File = "Battle/healthY"; }
                        if (enemycounter < 25)
                        { playerHealth[i].File = "Battle/healthR"; }
                        playerHealth[i].Draw(SB);
                    }
                    #endregion

                    #region Mana Bars

                    // The mana bar has a single texture, whatever the percentage.
                    enemycounter = First.getMPPercent();

                    for (int i = 0; i < enemycounter; i++)
                    {
                        playermana[i].Draw(SB);
                    }
                    #endregion

                    // The frames sit 2 pixels above the first HP segment of each bar.
                    Divide3.Position = playerHealth[0].Position - new Vector2(0, 2);
                    Divide4.Position = enemyHealth[0].Position - new Vector2(0, 2);
                    Divide3.Draw(SB);
                    Divide4.Draw(SB);
                    DrawStatus(SB);
                    // The popup text rises from 100 to 51 pixels below CRITUNIT, one pixel per
                    // draw over 50 draws, and then CRITICAL turns off.
                    if (CRITICAL)
                    {
                        if (CRITTIMER < 50)
                        {
                            SB.DrawString(INFO, "CRITICAL", CRITUNIT + new Vector2(100, (100 - CRITTIMER)), Color.Red);
                            CRITTIMER++;
                        }
                        else
                            CRITICAL = false;
                    }
                }

                #endregion

                
            }
        }

        private void DrawStatus(SpriteBatch SB)
        {
            // StatusDrawTimer runs from 1 to 91, and the icons show while it is 21 to 89, 69 of
            // every 91 frames, which makes them blink. Because the timer is static, all instances
            // share the blink phase.
            StatusDrawTimer++;
            SetUnitStatusSprite(First.STATUS);
            // The icons follow the unit sprites, so they move with switch and EXP slides.
            UnitStatus.Position = temp1.Position + new Vector2(100, 20);
            SetEnemyStatusSprite(Enemy.STATUS);
            EnemyStatus.Position = temp2.Position + new Vector2(130, 0);

            if (StatusDrawTimer > 20 && StatusDrawTimer < 90)
            {
                UnitStatus.Draw(SB);
                EnemyStatus.Draw(SB);
            }

            if (StatusDrawTimer > 90)
            {
                StatusDrawTimer = 0;
            }
        }

        private void SetUnitStatusSprite(Unit.Status status)
        {
            // HEXED and MEGAHEXED reuse the curse icon; an unmatched status leaves the last
            // texture in place.
            if (status == Unit.Status.NONE)
            {
                UnitStatus.File = "Abilities/Status/none";
            }
            if (status == Unit.Status.BURN)
            {
                UnitStatus.File = "Abilities/Status/burn";
            }
            if (status == Unit.Status.SEVEREBURN)
            {
                UnitStatus.File = "Abilities/Status/severeburn";
            }
            if (status == Unit.Status.POISON)
            {
                UnitStatus.File = "Abilities/Status/poison";
            }
            if (status == Unit.Status.BADPOISON)
            {
                UnitStatus.File = "Abilities/Status/badpoison";
            }
            if (status == Unit.Status.CURSE)
            {
                UnitStatus.File = "Abilities/Status/curse";
            }
            if (status == Unit.Status.REGEN)
            {
                UnitStatus.File = "Abilities/Status/regen";
            }
            if (status == Unit.Status.HEXED)
            {
                UnitStatus.File = "Abilities/Status/curse";
            }
            if (status == Unit.Status.MEGAHEXED)
            {
                UnitStatus.File = "Abilities/Status/curse";
            }
        }
        private void SetEnemyStatusSprite(Unit.Status status)
        {
            // Same mapping as SetUnitStatusSprite, applied to the enemy's icon.
            if (status == Unit.Status.NONE)
            {
                EnemyStatus.File = "Abilities/Status/none";
            }
            if (status == Unit.Status.BURN)
            {
                EnemyStatus.File = "Abilities/Status/burn";
            }
            if (status == Unit.Status.SEVEREBURN)
            {
                EnemyStatus.File = "Abilities/Status/severeburn";
            }
            if (status == Unit.Status.POISON)
            {
                EnemyStatus.File = "Abilities/Status/poison";
            }
            if (status == Unit.Status.BADPOISON)
            {
                EnemyStatus.File = "Abilities/Status/badpoison";
            }
            if (status == Unit.Status.CURSE)
            {
                EnemyStatus.File = "Abilities/Status/curse";
            }
            if (status == Unit.Status.REGEN)
            {
                EnemyStatus.File = "Abilities/Status/regen";
            }
            if (status == Unit.Status.HEXED)
            {
                EnemyStatus.File = "Abilities/Status/curse";
            }
            if (status == Unit.Status.MEGAHEXED)
            {
                EnemyStatus.File = "Abilities/Status/curse";
            }
        }


        private Color GetColour(Ability move)
        {
            // Gives the text colour for a move name by element; anything unmatched falls back to
            // black, like DARK.
            if (move.element == Ability.ELEMENT.NORMAL)
                return Color.White;
            else if (move.element == Ability.ELEMENT.FIRE)
                return Color.PaleVioletRed;
            else if (move.element == Ability.ELEMENT.NATURE)
                return Color.LawnGreen;
            else if (move.element == Ability.ELEMENT.WATER)
                return Color.Aqua;
            else if (move.element == Ability.ELEMENT.EARTH)
                return Color.Brown;
            else if (move.element == Ability.ELEMENT.WIND)
                return Color.LightGreen;
            else if (move.element == Ability.ELEMENT.LIGHTNING)
                return Color.Yellow;
            else if (move.element == Ability.ELEMENT.LIGHT)
                return Color.Orange;
            else if (move.element == Ability.ELEMENT.DARK)
                return Color.Black;
            return Color.Black;
        }

        private string GetType(Ability move)
        {
            // Gives the element label for the move tooltip; an unmatched element gives an empty
            // string.
            if (move.element == Ability.ELEMENT.NORMAL)
                return "NORMAL";
            else if (move.element == Ability.ELEMENT.FIRE)
                return "FIRE";
            else if (move.element == Ability.ELEMENT.NATURE)
                return "NATURE";
            else if (move.element == Ability.ELEMENT.WATER)
                return "WATER";
            else if (move.element == Ability.ELEMENT.EARTH)
                return "EARTH";
            else if (move.element == Ability.ELEMENT.LIGHTNING)
                return "LIGHTING";
            else if (move.element == Ability.ELEMENT.WIND)
                return "WIND";
            else if (move.element == Ability.ELEMENT.LIGHT)
                return "LIGHT";
            else if (move.element == Ability.ELEMENT.DARK)
                return "DARK";
            return "";
        }

        /// <summary>
        /// Simulates a battle AI, determining if its better to do damage, heal or use a status move.
        /// </summary>
        /// <returns>A number representing the AI's chosen move.</returns>
        private int DecideAction()
        {
            //checks to see if the enemy battle unit can heal or use status
            bool canHeal = EnemyMoves.Any(a => a.AbilityName == "RESTORE");
            // canHeal and canRegen look for moves named exactly RESTORE or REGEN.
            bool canRegen = EnemyMoves.Any(a => a.AbilityName == "REGEN");
            // Others means status moves other than hexes and REGEN; their indices are collected in
            // support.
            bool Others = EnemyMoves.Any(a => a.movetype == Ability.MOVETYPE.STATUS && !a.AbilityName.Contains("HEX") && a.AbilityName != "REGEN");
            // PVE is true for any move whose name contains HEX.
            bool PVE = EnemyMoves.Any(a => a.AbilityName.Contains("HEX"));
            // playerho is true when the player's unit has no status or only REGEN, the only case
            // in which a hex is tried.
            bool playerho = First.STATUS == Unit.Status.NONE || First.STATUS == Unit.Status.REGEN;
            
            //finds the damaging moves
            List<int> damages = new List<int>();
            // Array.IndexOf returns the first slot holding that object, so a move object listed
            // twice maps to its first index.
            foreach (Ability a in EnemyMoves)
            {
                if (a.movetype == Ability.MOVETYPE.PHYSICAL || a.movetype == Ability.MOVETYPE.MAGICAL)
                {
                    damages.Add(Array.IndexOf(EnemyMoves, a));
                }
            }

            //fins the non damging moves
            List<int> support = new List<int>();
            if (Others)
            {
                foreach (Ability a in EnemyMoves)
                {
                    if (a.movetype == Ability.MOVETYPE.STATUS && !a.AbilityName.Contains("HEX") && a.AbilityName != "REGEN")
                    {
                        support.Add(Array.IndexOf(EnemyMoves, a));
                    }
                }
            }


            // CoolAI, REGENAI and PVEAI default to 0, and each loop below keeps the last matching
            // index.
            int CoolAI = 0, REGENAI = 0, PVEAI = 0;

            //if the unit can restore
            if (canHeal)
            {
                foreach (Ability a in EnemyMoves)
                {
                    if (a.AbilityName == "RESTORE")
                    {
                        CoolAI = Array.IndexOf(EnemyMoves, a);
                    }
                }
            }

            //if the unit can use a player vs enemy move
            if (PVE)
            {
                foreach (Ability a in EnemyMoves)
                {
                    if (a.AbilityName.Contains("HEX"))
                    {
                        PVEAI = Array.IndexOf(EnemyMoves, a);
                    }
                }
            }

            //if the unit can regen
            if (canRegen)
            {
                foreach (Ability a in EnemyMoves)
                {
                    if (a.AbilityName == "REGEN")
                    {
                        REGENAI = Array.IndexOf(EnemyMoves, a);
                    }
                }
            }

            // The checks run top down. Below half HP, a RESTORE is picked on 25 of 100 rolls
            // (multiples of 4); otherwise a REGEN is picked on 25 percent when the enemy is not
            // already regenerating. Next, a hex is picked on 25 percent when the player has no
            // harmful status, then a support move on 15 of 100 rolls (multiples of 7 from 0 to
            // 98). Otherwise a random damaging move is used, and each fallback draws a new roll.
            try
            {
                if (canHeal) 
                {
                    // Healing is considered only below half of maximum HP; at half or above, the
                    // REGEN and later checks apply.
                    if (Enemy.CurrentHP < Enemy.HP / 2)
                    {
                        if (EMOVE.Next(100) % 4 == 0)
                            return CoolAI;
                        else if (playerho && PVE)
                        {
                            if (EMOVE.Next(100) % 4 == 0)
                                return PVEAI;
                            return damages.ElementAt(EMOVE.Next(damages.Count()));
                        }
                        else if(Others)
                        {
                            if (EMOVE.Next(100) % 7 == 0)
                                return support.ElementAt(EMOVE.Next(support.Count()));
                            return damages.ElementAt(EMOVE.Next(damages.Count()));
                        }
                        else
                            return damages.ElementAt(EMOVE.Next(damages.Count()));
                    }
                    else if (canRegen && !(Enemy.STATUS == Unit.Status.REGEN))
                    {
                        if (EMOVE.Next(100) % 4 == 0)
                            return REGENAI;
                        else if (playerho && PVE)
                        {
                            if (EMOVE.Next(100) % 4 == 0)
                                return PVEAI;
                            return damages.ElementAt(EMOVE.Next(damages.Count()));
                        }
                        else if (Others)
                        {
                            if (EMOVE.Next(100) % 7 == 0)
                                return support.ElementAt(EMOVE.Next(support.Count()));
                            return damages.ElementAt(EMOVE.Next(damages.Count()));
                        }
                        else
                            return damages.ElementAt(EMOVE.Next(damages.Count()));
                    }
                    else if (playerho && PVE)
                    {
                        if (EMOVE.Next(100) % 4 == 0)
                            return PVEAI;
                        return damages.ElementAt(EMOVE.Next(damages.Count()));
                    }
                    else if (Others)
                    {
                        if (EMOVE.Next(100) % 7 == 0)
                            return support.ElementAt(EMOVE.Next(support.Count()));
                        return damages.ElementAt(EMOVE.Next(damages.Count()));
                    }
                    else
                        return damages.ElementAt(EMOVE.Next(damages.Count()));
                }
                else if (canRegen && !(Enemy.STATUS == Unit.Status.REGEN))
                {
                    if (EMOVE.Next(100) % 4 == 0)
                        return REGENAI;
                    else if (playerho && PVE)
                    {
                        if (EMOVE.Next(100) % 4 == 0)
                            return PVEAI;
                        return damages.ElementAt(EMOVE.Next(damages.Count()));
                    }
                    else if (Others)
                    {
                        if (EMOVE.Next(100) % 7 == 0)
                            return support.ElementAt(EMOVE.Next(support.Count()));
                        return damages.ElementAt(EMOVE.Next(damages.Count()));
                    }
                    else
                        return damages.ElementAt(EMOVE.Next(damages.Count()));
                }
                else if (playerho && PVE)
                {
                    if (EMOVE.Next(100) % 4 == 0)
                        return PVEAI;
                    return damages.ElementAt(EMOVE.Next(damages.Count()));
                }
                else if (Others)
                {
                    if (EMOVE.Next(100) % 7 == 0)
                        return support.ElementAt(EMOVE.Next(support.Count()));
                    return damages.ElementAt(EMOVE.Next(damages.Count()));
                }
                else
                    return damages.ElementAt(EMOVE.Next(damages.Count()));



            }
            catch
            {
                // ElementAt on an empty damages list throws. The catch tries a random damaging
                // move again and falls back to index 0 if there is none.
                try
                {
                    return damages.ElementAt(EMOVE.Next(damages.Count()));
                }
                catch
                {
                    return 0;
                }
            }
        }
    }
}
