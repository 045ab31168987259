/*
 * Displays one party member's status screen with a portrait, HP and MP bars, stats and ability
 * list. LB and RB cycle through the party. Update receives the party list each frame and picks the
 * shown unit by selectedOption, wrapping at both ends. It returns false on BACK. Draw builds each
 * bar from 100 two-pixel segment sprites and draws as many as the unit's percentage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Editor.SpriteClasses;
using Microsoft.Xna.Framework.Content;

namespace RPG.PlayerUnits
{
    class UnitStatus
    {
        public Sprite Background{get;set;}
        public Sprite Divide;
        public SpriteFont font { get; set; }
        public Sprite UnitING { get; set; }
        /// <summary>
        /// One sprite per percent point; created off screen at y 2000 until Draw positions them.
        /// </summary>
        private Sprite[] PartyHealth;
        private Sprite[] PartyMana;
        public Unit UNIT { get; set; }
        public Sprite HPMP{get;set;}
        public int inputcounter{get;set;}
        public SpriteFont HPMPfont{get;set;}
        /// <summary>
        /// Index into the party list passed to Update; starts at the constructor's Index.
        /// </summary>
        public int selectedOption;

        public UnitStatus(Unit unit, ContentManager theContentManager,int Index)
        {
            Background = new Sprite(new Vector2(0, 0), 1f, "Menu/StatusMenuBG", theContentManager);
            font = theContentManager.Load<SpriteFont>("NPCText");
            HPMPfont = theContentManager.Load<SpriteFont>("MenuFont");
            UnitING = new Sprite(new Vector2(420, 75), 2f, unit.EnemySpriteFile, theContentManager);
            UNIT = unit;
            PartyHealth = new Sprite[100];
            PartyMana = new Sprite[100];

            for (int i = 0; i < 100; i++)
            {
                PartyHealth[i] = new Sprite(new Vector2(0, 2000), 1f, "Battle/health", theContentManager);
                PartyMana[i] = new Sprite(new Vector2(0, 2000), 1f, "Battle/mana", theContentManager);
            }

            Divide = new Sprite(new Vector2(180, 80), 1, "Battle/Divide", theContentManager);
            HPMP = new Sprite(new Vector2(180, 80), 1, "Battle/HPMP", theContentManager);
            this.selectedOption = Index;
        }
        public bool Update(List<Unit> party)
        {
            // UNIT is read before the wrap below, so a change made this frame shows from the next
            // call. The starting Index must already be in range, because ElementAt runs first.
            UNIT=party.ElementAt(selectedOption);
            UnitING.File=UNIT.EnemySpriteFile;
            inputcounter++;
            if (inputcounter > Area.GlobalData.INPUT_COUNTER)
            {

                if (Input.UserInput.BACK())
                {
                    return false;
                }
                if (Input.UserInput.LB())
                {
                    selectedOption--;
                    inputcounter = 0;
                    // Stopping before playing restarts the cue when presses come quickly.
                    Sound.SoundManager.StopSound(3);
                    Sound.SoundManager.PlaySound(3);
                }
                if (Input.UserInput.RB())
                {
                    selectedOption++;
                    inputcounter = 0;
                    Sound.SoundManager.StopSound(3);
                    Sound.SoundManager.PlaySound(3);
                }
            }
            // Wraps both ways: with 3 members, RB from 2 gives 3, which becomes 0, and LB from 0
            // gives -1, which becomes 2.
            if (selectedOption < 0)
            {
                selectedOption = party.Count()-1;
            }
            if (selectedOption == party.Count())
            {
                selectedOption = 0;
            }
            return true;
        }
        public void Draw(SpriteBatch SB)
        {
            Background.Draw(SB);
            UnitING.Draw(SB);
            // Bars hang off Divide: HP 10 px above it, MP 2 px below it. Segment i sits 2i px to
            // the right, so a full bar spans 200 px.
            Vector2 StartHP = Divide.Position - new Vector2(0,10);
            Vector2 StartMP = Divide.Position + new Vector2(0, 2);
            for (int i = 0; i < 100; i++)
            {
                PartyHealth[i].Position = StartHP;
                PartyMana[i].Position = StartMP;
                StartHP += new Vector2(2f, 0);
                StartMP+= new Vector2(2f, 0);
            }
            // The percentage is used as a segment count and must stay within 0–100 to fit the
            // arrays.
            int ammount = UNIT.getHPPercent();
            for (int i = 0; i < ammount; i++)
            {
                // Above 50 green, below 50 yellow, below 25 red. At exactly 50 no condition holds,
                // so segments keep whatever file they last had.
                if (ammount > 50) { PartyHealth[i].File = "Battle/health"; }
                if (ammount < 50) { PartyHealth[i].File = "Battle/healthY"; }
                if (ammount < 25) { PartyHealth[i].File = "Battle/healthR"; }
                PartyHealth[i].Draw(SB);
            }
            ammount = UNIT.getMPPercent();
            for (int i = 0; i < ammount; i++)
            {
                PartyMana[i].Draw(SB);

            }
            // The HP/MP label follows the bar, 2 px above its first segment.
            HPMP.Position = PartyHealth[0].Position - new Vector2(0, 2);
            HPMP.Draw(SB);
            SB.DrawString(font, UNIT.Name, new Vector2(40, 20), Color.White);
            SB.DrawString(font, "LVL " + UNIT.Level, new Vector2(PartyHealth[0].Position.X,20), Color.White);
            SB.DrawString(HPMPfont, "HP " + UNIT.CurrentHP + "/" + UNIT.HP, new Vector2(40, 55), Color.White);
            SB.DrawString(HPMPfont, "MP " + UNIT.CurrentMP + "/" + UNIT.MP, new Vector2(40, 75), Color.White);
            SB.DrawString(font, "STATS: ", new Vector2(30, 130), Color.White);
            SB.DrawString(font, "TYPE " + UNIT.GetElement(), new Vector2(40, 185), Color.White, 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);
            SB.DrawString(font, "ATTACK.................." + UNIT.Att, new Vector2(40, 210), Color.White, 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);
            SB.DrawString(font, "DEFENCE................." + UNIT.Def, new Vector2(40, 235), Color.White, 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);
            SB.DrawString(font, "MAGIC ATTACK............" + UNIT.MagAtt, new Vector2(40, 265), Color.White, 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);
            SB.DrawString(font, "MAGIC DEFENCE..........." + UNIT.MagDef, new Vector2(40, 295), Color.White, 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);
            SB.DrawString(font, "SPEED..................." + UNIT.Speed, new Vector2(40, 325), Color.White, 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);
            SB.DrawString(font, "EXP....................." + UNIT.CurrentEXP, new Vector2(40, 352), Color.White, 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);
            // Remaining experience is the level threshold minus current experience.
            SB.DrawString(font, "TO NEXT LEVEL..........." + (UNIT.EXPNeeded()-UNIT.CurrentEXP), new Vector2(40, 379), Color.White, 0, new Vector2(0, 0), .75f, new SpriteEffects(), 0.5f);


            SB.DrawString(font, "ABILITIES: ", new Vector2(30, 421), Color.White);
            int y = 460;
            // Each ability takes a 60 px row from y 460, whether or not it is empty.
            foreach (Abilities.Ability move in UNIT.MoveSet)
            {
                if (move.movetype != RPG.Abilities.Ability.MOVETYPE.EMPTY)
                {
                    Color colour = GetColour(move);
                    string t= "";
                    // Status abilities also fall into the "MAGICAL" label, since only physical
                    // ones are told apart here.
                    if (move.movetype == RPG.Abilities.Ability.MOVETYPE.PHYSICAL)
                    {
                        t = "PHYSICAL";
                    }
                    else
                    {
                        t = "MAGICAL";
                    }
                    SB.DrawString(font, move.AbilityName, new Vector2(50, y), colour);
                    if (move.movetype == RPG.Abilities.Ability.MOVETYPE.STATUS)
                    {
                        SB.DrawString(font, "(STATUS)", new Vector2(240, y), colour);
                    }
                    else
                    {
                        SB.DrawString(font, "POWER:" + move.MoveDamage, new Vector2(240, y), colour);
                    }
                    
                    SB.DrawString(font, "MPCOST:" + move.ManaCost, new Vector2(385, y), colour);
                    SB.DrawString(font, "TYPE:" + t, new Vector2(540, y), colour);
                    y += 60;
                }
                else
                {
                    // Empty slots show only their name, in white.
                    SB.DrawString(font, move.AbilityName, new Vector2(50, y), Color.White);
                    y += 60;
                }
            }
        }
        /// <summary>
        /// Maps element to text colour. Dark and any unmatched element both give black.
        /// </summary>
        private Color GetColour(RPG.Abilities.Ability move)
        {
            if (move.element == Abilities.Ability.ELEMENT.NORMAL)
            {
                return Color.White;
            }
            else if (move.element == Abilities.Ability.ELEMENT.FIRE)
            {
                return Color.PaleVioletRed;
            }
            else if (move.element == Abilities.Ability.ELEMENT.NATURE)
            {
                return Color.LawnGreen;
            }
            else if (move.element == Abilities.Ability.ELEMENT.WATER)
            {
                return Color.Aqua;
            }
            else if (move.element == Abilities.Ability.ELEMENT.EARTH)
            {
                return Color.Brown;
            }
            else if (move.element == Abilities.Ability.ELEMENT.WIND)
            {
                return Color.LightGreen;
            }
            else if (move.element == Abilities.Ability.ELEMENT.LIGHTNING)
            {
                return Color.Orange;
            }
            else if (move.element == Abilities.Ability.ELEMENT.LIGHT)
            {
                return Color.Yellow;
            }
            else if (move.element == Abilities.Ability.ELEMENT.DARK)
            {
                return Color.Black;
            }
            else
            return Color.Black;
        }
    }
}
