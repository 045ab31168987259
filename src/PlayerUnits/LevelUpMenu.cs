/*
 * Lets the player spend a unit's stat points across five stats, then confirm or cancel, while
 * showing the unit's sprite, HP and MP bars, name, level and stat values. The constructor takes a
 * snapshot of the unit's stats and point pool. Update is called each frame to move a cursor over
 * seven options: five stat rows, cancel at 5 and confirm at 6. It returns false once the menu
 * should close, and Draw renders the current state. Pending gains live only in this object until
 * confirm writes them back to the unit. MinaGen, a Unit subclass with fixed base stats and
 * level-up growth, sits alongside it.
 */
using System;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Abilities;
using RPG.Area;
using RPG.Input;
using RPG.Sound;

namespace RPG.PlayerUnits
{
    /// <summary>
    /// Each instance edits one unit, and nothing reaches that unit until Update sees OK on option
    /// 6.
    /// </summary>
    class LevelUpMenu
    {
        /// <summary>
        /// Anchor for both bar rows: Draw lays out the health and mana segments relative to its
        /// position, and HPMP follows the first health segment.
        /// </summary>
        public Sprite Divide;
        /// <summary>
        /// One hundred segments per bar, each standing for one percent; Draw shows as many as the
        /// unit's current percentage.
        /// </summary>
        private Sprite[] PartyHealth;
        private Sprite[] PartyMana;

        // Selected Option
        public int selectedOption;
        /// <summary>
        /// Stat values read from the unit at construction; they are only displayed and never
        /// changed here, so the pending gain is kept separately.
        /// </summary>
        private int ATT;
        private int DEF;
        private int MAGATT;
        private int MAGDEF;
        private int SPEED;
        private int STATPOINTS;

        /// <summary>
        /// Points added to each stat during this session, held between 0 and MAXINCREASE; confirm
        /// adds exactly these to the unit.
        /// </summary>
        private int ATTIN;
        private int DEFIN;
        private int MAGATTIN;
        private int MAGDEFIN;
        private int SPEEDIN;
        /// <summary>
        /// Values at construction; INSTATPOINTS is the pool size that refunds may not exceed, and
        /// the stat snapshots bound decreases and feed the 255 check on increases.
        /// </summary>
        private int INATT;
        private int INDEF;
        private int INMAGATT;
        private int INMAGDEF;
        private int INSPEED;
        private int INSTATPOINTS;
        private int MAXINCREASE; //Amount stats can increase by at the beginning at the level

        // Allows a delay in the inputs, so not too fast
        public int inputcounter = -5;

        /// <summary>
        /// Loads every sprite and font up front; the bar segments start off-screen at y 2000 and
        /// the arrow at y 1000 until Draw positions them.
        /// </summary>
        public LevelUpMenu(Unit unit, ContentManager theContentManager)
        { 
        Background = new Sprite(new Vector2(0, 0), 1, "Menu/LevelUpBG", theContentManager);
        font = theContentManager.Load<SpriteFont>("NPCText");
        HPMPfont = theContentManager.Load<SpriteFont>("MenuFont");
        UnitING = new Sprite(new Vector2(420, 100), 2, unit.EnemySpriteFile, theContentManager);
        UNIT = unit;
        PartyHealth = new Sprite[100];
        PartyMana = new Sprite[100];
        for (int c = 0; c < 100; c++)
        {
            PartyHealth[c] = new Sprite(new Vector2(0, 2000), 1, "Battle/health", theContentManager);
            PartyMana[c] = new Sprite(new Vector2(0, 2000), 1, "Battle/mana", theContentManager);
        }
        Divide = new Sprite(new Vector2(180, 80), 1, "Battle/Divide", theContentManager);
        HPMP = new Sprite(new Vector2(180, 80), 1, "Battle/HPMP", theContentManager);
        OptionsArrow = new Sprite(new Vector2(642, 1000), 1, "Menu/arrow", theContentManager);
        selectedOption = 0;

        UNIT = unit;
        INATT = ATT = unit.Att;
        INDEF = DEF = unit.Def;
        INMAGATT = MAGATT = unit.MagAtt;
        INMAGDEF = MAGDEF = unit.MagDef;
        INSPEED = SPEED = unit.Speed;
        INSTATPOINTS = STATPOINTS = unit.StatPoints;

        SPEEDIN = MAGDEFIN = MAGATTIN = DEFIN = ATTIN = 0;
        // Per-stat cap: above 12 points it is the pool divided by three, rounded up, otherwise 4.
        // For 13 points, 13/3 is 4 remainder 1, giving 5; for 20, 6 remainder 2 gives 7; for 12 or
        // fewer it is 4.
        if (STATPOINTS > 12)
        {
            MAXINCREASE = STATPOINTS / 3;
            if (STATPOINTS % 3 != 0)
                MAXINCREASE++;
        }
        else
            MAXINCREASE = 4;
        }
        /// <summary>
        /// Returns true while the menu stays open, including frames where the input delay is still
        /// running. False means close, either after applying the gains or with nothing written. The
        /// input checks are not exclusive, so several presses in one frame are all handled in
        /// order.
        /// </summary>
        public bool Update()
        {
            // Re-reads the unit's sprite file every frame, so a change to it shows while the menu
            // is open.
            UnitING.File = UNIT.EnemySpriteFile;
            // Accounts for delay in inputs
            inputcounter++;
            // Input is ignored until the counter passes the global threshold; the starting value
            // of -5 adds five extra frames before the first input is read.
            if (inputcounter > GlobalData.INPUT_COUNTER)
            {
                // OK only acts on the two bottom options; on a stat row it does nothing, because
                // stats change through LEFT and RIGHT.
                if (UserInput.OK())
                {
                    // Cancel closes without touching the unit, discarding every pending gain.
                    if (selectedOption == 5)
                        return false;
                    else if (selectedOption == 6)
                    {
                        // Adds each pending gain to the unit and stores the remaining pool. The
                        // wrap rules at the end of Update keep option 6 reachable only when that
                        // pool is zero.
                        UNIT.Att += ATTIN;
                        UNIT.Def += DEFIN;
                        UNIT.MagAtt += MAGATTIN;
                        UNIT.MagDef += MAGDEFIN;
                        UNIT.Speed += SPEEDIN;
                        UNIT.StatPoints = STATPOINTS;
                        return false;                        
                    }
                }
                // BACK closes from any option and, like cancel, leaves the unit unchanged.
                if (UserInput.BACK())
                {
                    return false;
                }
                // Vertical moves reset the delay to 0, a longer wait than the 3 used after LEFT or
                // RIGHT, so stat adjustments repeat faster than cursor moves. The index may leave
                // its range here; the wrap block below brings it back.
                if (UserInput.UP())
                {
                    selectedOption--;
                    inputcounter = 0;
                    SoundManager.StopSound(3);
                    SoundManager.PlaySound(3);
                }
                if (UserInput.DOWN())
                {
                    selectedOption++;
                    inputcounter = 0;
                    SoundManager.StopSound(3);
                    SoundManager.PlaySound(3);
                }
                // LEFT moves from confirm to cancel, or on a stat row refunds one point. s records
                // whether anything happened: sound 3 plays for a change and sound 6 when the press
                // had no effect.
                if (UserInput.LEFT())
                {
                    inputcounter = 3;
                    bool s = false;
                    if (selectedOption == 6)
                    {
                        selectedOption = 5;
                        s = true;
                    }
                    switch (selectedOption)
                    {
                        // Because ATT never changes, this test amounts to ATTIN > 0, so a stat can
                        // only be lowered back to its starting value. Example: ATTIN 2 becomes 1
                        // and the pool grows by one.
                        case 0: if (ATT + ATTIN > INATT)
                            {
                                ATTIN--;
                                if (ATTIN < 0)
                                    ATTIN = 0;
                                // The refund is capped at the pool size on opening, and only an
                                // actual refund counts as a change for the sound.
                                if (STATPOINTS != INSTATPOINTS)
                                { STATPOINTS++; s = true;}
                            }
                            break;
                        case 1:
                            if (DEF + DEFIN > INDEF)
                            {  
                                DEFIN--;
                                if (DEFIN < 0)
                                    DEFIN = 0;
                                if (STATPOINTS != INSTATPOINTS)
                                { STATPOINTS++; s = true; }
                            }
                            break;
                        case 2: if (MAGATT + MAGATTIN > INMAGATT) 
                            {
                                MAGATTIN--;
                                if (MAGATTIN < 0)
                                    MAGATTIN = 0;
                                if (STATPOINTS != INSTATPOINTS)
                                { STATPOINTS++; s = true; }
                            }
                            break;
                        case 3: if (MAGDEF + MAGDEFIN > INMAGDEF)
                            {
                                MAGDEFIN--;
                                if (MAGDEFIN < 0)
                                    MAGDEFIN = 0;
                                if (STATPOINTS != INSTATPOINTS)
                                { STATPOINTS++; s = true; }
                            }
                            break;
                        case 4: if (SPEED + SPEEDIN > INSPEED)
                            {
                                SPEEDIN--;
                                if (SPEEDIN < 0)
                                    SPEEDIN = 0;
                                if (STATPOINTS != INSTATPOINTS)
                                { STATPOINTS++; s = true; }
                            }
                            break;
                        // Option 5, reached from 6 above or already selected, has nothing to lower
                        // but still counts as a move, so the normal sound plays.
                        default: s = true;
                            break;
                    }
                    if(s)
                    {
                        SoundManager.StopSound(3);
                        SoundManager.PlaySound(3);
                    }
                    else
                    {
                        SoundManager.PlaySound(6);
                    }
                }
                // RIGHT moves from cancel to confirm, or on a stat row spends one point. With an
                // empty pool the whole block below is skipped, sound included, although the move
                // from 5 to 6 has already happened.
                if (UserInput.RIGHT())
                {
                    inputcounter = 3;
                    bool s = false;
                    if (selectedOption == 5)
                    {
                        selectedOption = 6;
                        s = true;
                    }
                    if (STATPOINTS > 0)
                    {
                        switch (selectedOption)
                        {
                            // A stat takes a point only while its gain is below MAXINCREASE and
                            // its starting value plus gain is not exactly 255. With MAXINCREASE 4
                            // and 12 points, the pool must be spread over at least three stats to
                            // empty it.
                            case 0: if (INATT + ATTIN != 255 && ATTIN < MAXINCREASE)
                                {
                                    ATTIN++; 
                                    STATPOINTS--; 
                                    s = true;
                                }
                                break;
                            case 1: if (INDEF + DEFIN != 255 && DEFIN < MAXINCREASE)
                                {
                                    DEFIN++;
                                    STATPOINTS--;
                                    s = true;
                                }
                                break;
                            case 2: if (INMAGATT + MAGATTIN != 255 && MAGATTIN < MAXINCREASE)
                                {
                                    MAGATTIN++;
                                    STATPOINTS--;
                                    s = true;
                                }
                                break;
                            case 3: if (INMAGDEF + MAGDEFIN != 255 && MAGDEFIN < MAXINCREASE)
                                {
                                    MAGDEFIN++;
                                    STATPOINTS--;
                                    s = true;
                                }
                                break;
                            case 4: if (INSPEED + SPEEDIN != 255 && SPEEDIN < MAXINCREASE)
                                {
                                    SPEEDIN++;
                                    STATPOINTS--;
                                    s = true;
                                }
                                break;
                        }
                        if (s)
                        {
                            SoundManager.StopSound(3);
                            SoundManager.PlaySound(3);
                        }
                        else
                        {
                            SoundManager.PlaySound(6);
                        }
                    }
                }
                // While points remain, the cursor cycles through 0 to 5 only. A move onto 6, by
                // DOWN from 5 or RIGHT from cancel, therefore lands on 0 in the same frame.
                // Confirm becomes selectable once the pool is empty and the range grows to 0 to 6.
                if (STATPOINTS > 0)
                {
                    // These code blocks handle the wrapping functionalty
                    // of the menu.
                    if (selectedOption < 0)
                    {
                        selectedOption = 5;
                    }
                    if (selectedOption > 5)
                    {
                        selectedOption = 0;
                    }
                }
                else
                {
                    if (selectedOption < 0)
                    {
                        selectedOption = 6;
                    }
                    if (selectedOption > 6)
                    {
                        selectedOption = 0;
                    }

                }
            }
            return true;
        }
		/// <summary>
		/// Rebuilds the whole screen from current state on each call, repositioning bar segments
		/// and the arrow every time.
		/// </summary>
		public void Draw(SpriteBatch SB)
        {
            Background.Draw(SB);
            UnitING.Draw(SB);
            // The health row sits 10 pixels above Divide and the mana row 2 below. Each segment is
            // 2 pixels right of the last, so a full bar spans 200 pixels.
            Vector2 POS = Divide.Position - new Vector2(0, 10);
            Vector2 POS2 = Divide.Position + new Vector2(0, 2);
            float X = 0;
            for (int c = 0; c < 100; c++)
            {
                PartyHealth[c].Position = POS;
                PartyMana[c].Position = POS2;
                POS += new Vector2(2, 0);
                POS2 += new Vector2(2, 0);
            }
            // X is a float, and the loop runs while c is below it, so 37.5 percent draws segments
            // 0 through 37.
            X = UNIT.getHPPercent();

            for (int c = 0; c < X; c++)
            {
                // Above 50 uses the plain file, below 50 the Y file and below 25 the R file, with
                // the later test overriding. At exactly 50 none assigns, so segments keep whatever
                // file they had from an earlier frame.
                if (X > 50) PartyHealth[c].File = "Battle/health";
                if (X < 50) PartyHealth[c].File = "Battle/healthY";
                if (X < 25) PartyHealth[c].File = "Battle/healthR";
                PartyHealth[c].Draw(SB);
            }
            // Mana segments always keep the file set in the constructor, whatever the percentage.
            X = UNIT.getMPPercent();
            for (int c = 0; c < X; c++)
            {
                PartyMana[c].Draw(SB);
            }
            // Depends on the layout loop above having just placed segment 0, so this line must
            // stay after it.
            HPMP.Position = PartyHealth[0].Position - new Vector2(0, 2);
            HPMP.Draw(SB);
            SB.DrawString(font, UNIT.Name, new Vector2(40, 20), Color.White);
            SB.DrawString(font, "LVL " + UNIT.Level, new Vector2(PartyHealth[0].Position.X, 20), Color.White);
            SB.DrawString(HPMPfont, "HP " + UNIT.CurrentHP + "/" + UNIT.HP, new Vector2(40, 55), Color.White);
            SB.DrawString(HPMPfont, "MP " + UNIT.CurrentMP + "/" + UNIT.MP, new Vector2(40, 75), Color.White);

            // Shows the pool, then each stat's starting value with its pending gain beside it; the
            // y values match the arrow rows below.
            SB.DrawString(font, STATPOINTS.ToString(), new Vector2(325, 145), Color.White);
            SB.DrawString(font, ATT.ToString(), new Vector2(325, 208), Color.White); SB.DrawString(font, "+ " + ATTIN.ToString(), new Vector2(400, 208), Color.White);
            SB.DrawString(font, DEF.ToString(), new Vector2(325, 268), Color.White); SB.DrawString(font, "+ " + DEFIN.ToString(), new Vector2(400, 268), Color.White);
            SB.DrawString(font, MAGATT.ToString(), new Vector2(325, 323), Color.White); SB.DrawString(font, "+ " + MAGATTIN.ToString(), new Vector2(400, 323), Color.White);
            SB.DrawString(font, MAGDEF.ToString(), new Vector2(325, 380), Color.White); SB.DrawString(font, "+ " + MAGDEFIN.ToString(), new Vector2(400, 380), Color.White);
            SB.DrawString(font, SPEED.ToString(), new Vector2(325, 435), Color.White); SB.DrawString(font, "+ " + SPEEDIN.ToString(), new Vector2(400, 435), Color.White);


            // Rows 0 to 4 align with the stat lines at x 275, while 5 and 6 sit on the bottom
            // line, left and right. Any other value would leave the arrow where it last was.
            if (selectedOption == 0)
            {
                OptionsArrow.Position = new Vector2(275, 208);
            }
            if (selectedOption == 1)
            {
                OptionsArrow.Position = new Vector2(275, 268);
            }
            if (selectedOption == 2)
            {
                OptionsArrow.Position = new Vector2(275, 323);
            }
            if (selectedOption == 3)
            {
                OptionsArrow.Position = new Vector2(275, 380);
            }
            if (selectedOption == 4)
            {
                OptionsArrow.Position = new Vector2(275, 435);
            }
            if (selectedOption == 5)
            {
                OptionsArrow.Position = new Vector2(25, 578);
            }
            if (selectedOption == 6)
            {
                OptionsArrow.Position = new Vector2(425, 578);
            }
            OptionsArrow.Draw(SB);
        }

        public Sprite Background { get; set; }
        public SpriteFont font { get; set; }
        public Sprite UnitING { get; set; }
        /// <summary>
        /// The unit that confirm writes to; Update and Draw also read it on every call.
        /// </summary>
        public Unit UNIT { get; set; }
        public Sprite HPMP { get; set; }
        public SpriteFont HPMPfont { get; set; }
        public Sprite OptionsArrow { get; set; }
    }

    /// <summary>
    /// A Unit whose base stats are fixed constants regardless of LVL; only Level and the current
    /// HP, MP and EXP come from the arguments.
    /// </summary>
    class MinaGen : Unit
    {
        public MinaGen(Microsoft.Xna.Framework.Content.ContentManager content, int LVL, int CHP, int CMP, int CXP)
        {
            Level = LVL;

            BattleSpriteFile = "Battle/Enemy12";
            EnemySpriteFile = "Battle/Enemy12";
            MoveSet = new Ability[4];
            MoveSet[0] = new Boost(content);
            MoveSet[1] = new LightBrace(content);
            MoveSet[2] = new LightStrike(content);
            MoveSet[3] = new DarkStrike(content);
            Name = "MINAGEN";
            element = ELEMENT.NORMAL;
            HP = 13;
            MP = 45;
            Att = 7;
            Def = 6;
            MagAtt = 5;
            MagDef = 6;
            Speed = 5;
            baseEXP = 60;
            // A value of -1 in CHP, CMP or CXP selects the default: full HP, full MP, and EXP
            // equal to Level cubed, so level 5 gives 125.
            if (CHP == -1)
                CurrentHP = HP;
            else
                CurrentHP = CHP;
            if (CMP == -1)
                CurrentMP = MP;
            else
                CurrentMP = CMP;
            if (CXP == -1)
                CurrentEXP = (int)(Math.Pow((double)Level, 3));
            else CurrentEXP = CXP;
        }
        /// <summary>
        /// Adds fixed gains to the maximum and current HP and MP and to each stat, then raises
        /// Level. The bonus test uses the new level, so going from 4 to 5 adds one more to MagAtt,
        /// MagDef and Speed.
        /// </summary>
        public override void LevelUp()
        {
            HP += 4;
            MP += 5;
            CurrentHP += 4;
            CurrentMP += 5;
            Att += 4;
            Def += 3;
            MagAtt += 1;
            MagDef += 2;
            Speed += 2;
            Level += 1;

            if (Level % 5 == 0)
            {
                MagAtt += 1;
                MagDef += 1;
                Speed += 1;
            }
        }
    }
}
