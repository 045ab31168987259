/*
 * Sets up the forest area and runs a one-time choice among three creatures. LoadLogic sets the
 * random-encounter list and level range. It spawns four salve pickups and the three creatures,
 * skipping any whose flag in GameLogic is already set, and then calls the base class. UpdateLogic
 * writes those flags back as items are picked up. When a creature's StartBattle turns on, it fills
 * the shared special-battle fields and the ref flags. After that battle it either grants the
 * chosen creature and a random rival creature, or clears the flag so the choice can be retried.
 * LoadLogic must run first, because UpdateLogic dereferences the fields it creates.
 */
using System;
using Rival = RPG.Player.Rival;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RPG.Area.NPC;
using RPG.Items;
using RPG.PlayerUnits;
using Editor.SpriteClasses.MapArea;
using RPG.Player;

namespace RPG.Area.Logic
{
    class ForestLogic:LogicBase
    {
        /// <summary>
        /// Assigned only when the matching ForestItemN flag is unset at load; UpdateLogic reads
        /// isPickedUp under the same flag check.
        /// </summary>
        ItemBase i1, i2, i3, i4;
        /// <summary>
        /// The three creature choices, created together; once any one starts a battle, all three
        /// are removed from NPCList.
        /// </summary>
        StaticNPC ent1, ent2, ent3;
        /// <summary>
        /// Which creature was battled: 0 bison, 1 lion, 2 serpent. It is written in the StartBattle
        /// branches and read after the battle to choose the unit that joins the party.
        /// </summary>
        private int Entity = 0;
        Random rand;
        /// <summary>
        /// Result of rand.Next(3) for the rival's creature: 0 gives a bison, 1 a lion, and anything
        /// else a serpent.
        /// </summary>
        int rivalEnt = 0;
        
        public ForestLogic()
        {
        }
        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "FOREST";
            rand = new Random();
            SoundFile = 16;
            hasBattle = true;
            // EnemyNum sizes EnemyArray, so the count and the names below must change together.
            EnemyNum = 5;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "BEE";
            EnemyArray[1] = "BEETLE";
            EnemyArray[2] = "BIG EYE";
            EnemyArray[3] = "BUTTERFLY";
            EnemyArray[4] = "SNAKE";
            MinLevel = 1;
            MaxLevel = 4;

            
            // A pickup is spawned only while its flag is unset, so a salve taken on an earlier
            // visit does not come back.
            if (!GameLogic.GetValue("ForestItem1"))
            {
                i1 = new PickUpItem(new Vector2(14,8), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "SALVE");
                ItemList.Add(i1);
            }
            if (!GameLogic.GetValue("ForestItem2"))
            {
                i2 = new PickUpItem(new Vector2(65, 7), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "SALVE");
                ItemList.Add(i2);
            }
            if (!GameLogic.GetValue("ForestItem3"))
            {
                i3 = new PickUpItem(new Vector2(90, 38), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "SALVE");
                ItemList.Add(i3);
            }
            if (!GameLogic.GetValue("ForestItem4"))
            {
                i4 = new PickUpItem(new Vector2(10, 93), theContentManager, "PickUp", ItemBase.ItemType.ITEM, "SALVE");
                ItemList.Add(i4);
            }
            // The three creatures stand side by side at x 85 to 87 on row 8, drawn at half scale,
            // and are skipped entirely once ObtainedEntity is set.
            if (!GameLogic.GetValue("ObtainedEntity"))
            {
                ent1 = new StaticNPC(new Vector2(85, 8), theContentManager, "FOREST\\ENTITY", "bison1", NPCTYPE.STATIC);
                ent2 = new StaticNPC(new Vector2(86, 8), theContentManager, "FOREST\\ENTITY", "firelion",NPCTYPE.STATIC);
                ent3 = new StaticNPC(new Vector2(87, 8), theContentManager, "FOREST\\ENTITY", "seaserpent", NPCTYPE.STATIC);
                ent1.currentSprite.Scale = .5f;
                ent2.currentSprite.Scale = .5f;
                ent3.currentSprite.Scale = .5f;
                NPCList.Add(ent1);
                NPCList.Add(ent2);
                NPCList.Add(ent3);
            }

            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 11);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 12);
            // Called last, after ItemList, NPCList and the encounter fields above are filled.
            base.LoadLogic(theContentManager);
        }
        public override void unLoadLogic()
        {
           
        }
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            // Copies each pickup's isPickedUp into its flag. Once the flag is set, the item is no
            // longer checked here and is not spawned on the next load.
            if (!GameLogic.GetValue("ForestItem1"))
            {
                if (i1.isPickedUp)
                {
                    GameLogic.SetValue("ForestItem1");
                }
            }
            if (!GameLogic.GetValue("ForestItem2"))
            {
                if (i2.isPickedUp)
                {
                    GameLogic.SetValue("ForestItem2");
                }
            }
            if (!GameLogic.GetValue("ForestItem3"))
            {
                if (i3.isPickedUp)
                {
                    GameLogic.SetValue("ForestItem3");
                }
            }
            if (!GameLogic.GetValue("ForestItem4"))
            {
                if (i4.isPickedUp)
                {
                    GameLogic.SetValue("ForestItem4");
                }
            }
            if (!GameLogic.GetValue("ObtainedEntity"))
            {
                // Each creature branch fills the same special-battle fields: one unit at level 5,
                // with a four-slot move list that repeats two moves. ObtainedEntity is set right
                // away, so no creature can start another battle on a later update.
                if (ent1.StartBattle)
                {
                    SpecialNum = 1;
                    specialMoves = new List<string>[1];
                        
                    specialMoves[0] = new List<string>();
                    specialMoves[0].Add("TACKLE");
                    specialMoves[0].Add("ENTANGLE");
                    specialMoves[0].Add("TACKLE");
                    specialMoves[0].Add("ENTANGLE");
                    
                    GameLogic.SetValue("ObtainedEntity");
                    // Removes the creatures from the list, but ent1 to ent3 stay referenced, so
                    // the post-battle block below can still check them for null.
                    NPCList.Clear();
                    specialUnit = new string[1];
                    specialUnit[0] = "BISON";
                    StartBattle = true;
                    FadeOut = true;
                      RPG.Sound.SoundManager.PlaySound(1);
                    isSpecial = true;
                    GlobalData.SPECIALBATTLE = true;
                    speciallevel = new int[1];
                    speciallevel[0] = 5;
                    // Zeroes the collision entries under all three creatures, matching their
                    // removal from NPCList.
                    Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
                    Collisions[(int)ent2.Coord.X, (int)ent2.Coord.Y] = 0;
                    Collisions[(int)ent3.Coord.X, (int)ent3.Coord.Y] = 0;
                    // Remembered so the post-battle block knows which unit to add to the party.
                    Entity = 0;
                    GlobalData.BATTLED = "ObtainedEntity";
                    GlobalData.ENCHEBATTLE = true;
                }
                if (ent2.StartBattle)
                {

                    SpecialNum = 1;
                    specialMoves = new List<string>[1];

                    specialMoves[0] = new List<string>();
                    specialMoves[0].Add("SCRATCH");
                    specialMoves[0].Add("FIRELASH");
                    specialMoves[0].Add("SCRATCH");
                    specialMoves[0].Add("FIRELASH");

                    GameLogic.SetValue("ObtainedEntity");
                    NPCList.Clear();
                    specialUnit = new string[1];
                    specialUnit[0] = "LION";
                    StartBattle = true;
                    FadeOut = true;
                    RPG.Sound.SoundManager.PlaySound(1);
                    isSpecial = true;
                    GlobalData.SPECIALBATTLE = true;
                    speciallevel = new int[1];
                    speciallevel[0] = 5;
                    Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
                    Collisions[(int)ent2.Coord.X, (int)ent2.Coord.Y] = 0;
                    Collisions[(int)ent3.Coord.X, (int)ent3.Coord.Y] = 0;
                    Entity = 1;
                    GlobalData.BATTLED = "ObtainedEntity";
                    GlobalData.ENCHEBATTLE = true;
                }
                if (ent3.StartBattle)
                {
                    SpecialNum = 1;
                    specialMoves = new List<string>[1];

                    specialMoves[0] = new List<string>();
                    specialMoves[0].Add("TACKLE");
                    specialMoves[0].Add("ICE DROP");
                    specialMoves[0].Add("TACKLE");
                    specialMoves[0].Add("ICE DROP");

                    GameLogic.SetValue("ObtainedEntity");
                    NPCList.Clear();
                    specialUnit = new string[1];
                    specialUnit[0] = "SERPENT";
                    StartBattle = true;
                    FadeOut = true;
                    RPG.Sound.SoundManager.PlaySound(1);
                    isSpecial = true;
                    GlobalData.SPECIALBATTLE = true;
                    speciallevel = new int[1];
                    speciallevel[0] = 5;
                    Collisions[(int)ent1.Coord.X, (int)ent1.Coord.Y] = 0;
                    Collisions[(int)ent2.Coord.X, (int)ent2.Coord.Y] = 0;
                    Collisions[(int)ent3.Coord.X, (int)ent3.Coord.Y] = 0;
                    Entity = 2;
                    GlobalData.BATTLED = "ObtainedEntity";
                    GlobalData.ENCHEBATTLE = true;
                }
            }
            // Resolves the creature battle once ObtainedEntity is set and GotEntity is not, and
            // only after the StartBattle ref flag has returned to false.
            if (GameLogic.GetValue("ObtainedEntity") && !GameLogic.GetValue("GotEntity"))
            {
                if (!StartBattle)
                {
                    // The creatures are null when ObtainedEntity was already set at load. In that
                    // case nothing is resolved here, and only the area instance that spawned them
                    // can grant the unit.
                    if (ent1 != null && ent2 != null && ent3 != null)
                    {
                        // Called before BATTLEVICTORY is read in the next line.
                        GlobalData.BattleEnded();
                        if (GlobalData.BATTLEVICTORY)
                        {

                            // Set first, so this whole block runs only once after a win.
                            GameLogic.SetValue("GotEntity");
                            // Drawn independently of the player's choice, so the rival may get the
                            // same kind of creature.
                            rivalEnt = rand.Next(3);
                            if (Entity == 0)
                            {
                                player.Party.Add(new Bison(content, 1, 0, -1, -1));
                                GameLogic.SetValue("HasBison");
                            }
                            if (Entity == 1)
                            {
                                player.Party.Add(new Lion(content, 1, 0, -1, -1));
                                GameLogic.SetValue("HasLion");
                            }
                            if (Entity == 2)
                            {
                                player.Party.Add(new Serpent(content, 1, 0, -1, -1));
                                GameLogic.SetValue("HasSerpent");
                            }
                            // Last() is the unit just added. Entity is always 0, 1 or 2 here, so
                            // exactly one unit was added above.
                            player.Party.Last().GrowToLevel(5, true);
                            player.Party.Last().CurrentHP = 0;

                            if (rivalEnt == 0)
                            {
                                // The rival's unit is built with its own two moves and then grown
                                // to level 5 below, like the player's.
                                Bison ally = new Bison(content, 1, -1, -1, -1);
                                ally.AddMove(RPG.Abilities.Ability.getMoveFromString("TACKLE"));
                                ally.AddMove(RPG.Abilities.Ability.getMoveFromString("BRACE"));
                                Rival.Party.Add(ally);
                            }
                            else if (rivalEnt == 1)
                            {
                                Lion ally = new Lion(content, 1, -1, -1, -1);
                                ally.AddMove(RPG.Abilities.Ability.getMoveFromString("SCRATCH"));
                                ally.AddMove(RPG.Abilities.Ability.getMoveFromString("ROAR"));
                                Rival.Party.Add(ally);
                            }
                            else 
                                {
                                    Serpent ally = new Serpent(content, 1, -1, -1, -1);
                                    ally.AddMove(RPG.Abilities.Ability.getMoveFromString("TACKLE"));
                                    ally.AddMove(RPG.Abilities.Ability.getMoveFromString("INTIMIDATE"));
                                    Rival.Party.Add(ally);
                                }

                            Rival.Party.Last().GrowToLevel(5, true);
                        }
                        else
                        {
                            // After a loss, clearing ObtainedEntity lets a creature start a battle
                            // again. But NPCList was cleared, so the creatures return only when
                            // LoadLogic runs again.
                            GameLogic.UnSetValue("ObtainedEntity");
                        }
                    }
                }
                
            }

            // Base update runs after this area's own checks, with the same ref flags it may have
            // changed.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
