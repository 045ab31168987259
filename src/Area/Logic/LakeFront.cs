/*
 * Builds the lakefront town and runs its five-mission board. LoadLogic fills NPCList with
 * townsfolk, animals and one board NPC for each of missions 20 to 24. It stores those board NPCs
 * in Mission1 to Mission5 and places each mission's reward pickup once that mission is complete.
 * On each call, UpdateLogic checks the board NPCs; when one is triggered it opens a YES/NO prompt
 * held in buysell and records an accepted mission in GlobalData. DrawLogic draws that prompt while
 * MissionAccept is true. LoadLogic must run before UpdateLogic, because the update reads Mission1
 * to Mission5 without a null check.
 */
using RPG.Area.NPC;

namespace RPG.Area.Logic
{
    class LakeFront : LogicBase
    {
        public LakeFront()
        {

        }


        public override void LoadLogic(Microsoft.Xna.Framework.Content.ContentManager theContentManager)
        {

            DisplayName = "LAKEFRONT";


           
            NPCList.Add(new RPG.Area.NPC.Rival(new Microsoft.Xna.Framework.Vector2(99, 99), theContentManager,
                RPG.Area.NPC.NPCTYPE.DEFAULT, "START\\HPMP"));

            NPCList.Add(new RPG.Area.NPC.NPCWoman(new Microsoft.Xna.Framework.Vector2(12, 83), theContentManager,
                RPG.Area.NPC.NPCTYPE.DEFAULT, "LF\\NPC1", "Woman8"));


            // The monk at (11, 83) gets one of three dialogue keys. It shows LF\\NPC2 until all
            // five missions 20 to 24 are complete, then LF\\NPC12 while the Forest4Entity flag is
            // false, and LF\\NPC13 once that flag is true. For example, with missions 20 to 23
            // done but 24 not, the else branch below picks LF\\NPC2.
            if (GameLogic.GetValue("MissionComplete20") && GameLogic.GetValue("MissionComplete21") 
                && GameLogic.GetValue("MissionComplete22")
                && GameLogic.GetValue("MissionComplete23") && GameLogic.GetValue("MissionComplete24"))
            {

                if (!GameLogic.GetValue("Forest4Entity"))
                {
                    NPCList.Add(new RPG.Area.NPC.StaticNPC(new Microsoft.Xna.Framework.Vector2(11, 83), theContentManager,
                        "LF\\NPC12", "monk1", RPG.Area.NPC.NPCTYPE.STATIC));
                }
                else
                {
                    NPCList.Add(new RPG.Area.NPC.StaticNPC(new Microsoft.Xna.Framework.Vector2(11, 83), theContentManager,
                        "LF\\NPC13", "monk1", RPG.Area.NPC.NPCTYPE.STATIC));
                }
            }
            else
            {
            NPCList.Add(new RPG.Area.NPC.StaticNPC(new Microsoft.Xna.Framework.Vector2(11, 83), theContentManager,
                "LF\\NPC2", "monk1", RPG.Area.NPC.NPCTYPE.STATIC));
             }

             NPCList.Add(new RPG.Area.NPC.Man2(new Microsoft.Xna.Framework.Vector2(16, 84), theContentManager,
                RPG.Area.NPC.NPCTYPE.DEFAULT, "LF\\NPC3"));

            NPCList.Add(new RPG.Area.NPC.NPCWoman(new Microsoft.Xna.Framework.Vector2(30, 83), theContentManager,
                RPG.Area.NPC.NPCTYPE.DEFAULT, "LF\\NPC4","Woman9"));

             NPCList.Add(new RPG.Area.NPC.Man3(new Microsoft.Xna.Framework.Vector2(33, 83), theContentManager,
                RPG.Area.NPC.NPCTYPE.DEFAULT, "LF\\NPC5"));

             NPCList.Add(new RPG.Area.NPC.Man2(new Microsoft.Xna.Framework.Vector2(49, 41), theContentManager,
                RPG.Area.NPC.NPCTYPE.DEFAULT, "LF\\NPC6"));

            NPCList.Add(new RPG.Area.NPC.Man3(new Microsoft.Xna.Framework.Vector2(55, 31), theContentManager,
                RPG.Area.NPC.NPCTYPE.MOVING, "LF\\NPC7"));

            NPCList.Add(new RPG.Area.NPC.NPCWoman(new Microsoft.Xna.Framework.Vector2(40, 39), theContentManager,
                RPG.Area.NPC.NPCTYPE.DEFAULT, "LF\\NPC8","Woman9"));

            NPCList.Add(new RPG.Area.NPC.Man3(new Microsoft.Xna.Framework.Vector2(39, 26), theContentManager,
                RPG.Area.NPC.NPCTYPE.MOVING, "LF\\NPC9"));

            NPCList.Add(new RPG.Area.NPC.NPCWoman(new Microsoft.Xna.Framework.Vector2(63, 22), theContentManager,
                RPG.Area.NPC.NPCTYPE.MOVING, "LF\\NPC10","Woman8"));

            NPCList.Add(new RPG.Area.NPC.NPCWoman(new Microsoft.Xna.Framework.Vector2(58, 23), theContentManager,
                RPG.Area.NPC.NPCTYPE.DEFAULT, "LF\\NPC11","Woman9"));





            // Each board NPC sits on row 80, in columns 9, 10, 12, 13 and 14. It shows its own
            // MISSION2x dialogue until that mission is complete, then the shared MISSIONCOMPLETE
            // dialogue. Both branches assign the property, so Mission1 to Mission5 are never null
            // after LoadLogic, and UpdateLogic relies on this.
            if (!GameLogic.GetValue("MissionComplete20"))
            {
                Mission1 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(9, 80), theContentManager,
                    "MISSION\\MISSION20", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission1);
            }
            else
            {
                Mission1 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(9, 80), theContentManager,
                    "MISSION\\MISSIONCOMPLETE", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission1);

            }

            // Mission 21 follows the same pattern at column 10 and is stored in Mission2.
            if (!GameLogic.GetValue("MissionComplete21"))
            {
                Mission2 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(10, 80), theContentManager,
                    "MISSION\\MISSION21", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission2);
            }
            else
            {
                Mission2 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(10, 80), theContentManager,
                    "MISSION\\MISSIONCOMPLETE", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission2);
            }


            // Mission 22 follows the same pattern at column 12 and is stored in Mission3.
            if (!GameLogic.GetValue("MissionComplete22"))
            {
                Mission3 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(12, 80), theContentManager,
                    "MISSION\\MISSION22", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission3);
            }
            else
            {
                Mission3 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(12, 80), theContentManager,
                    "MISSION\\MISSIONCOMPLETE", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission3);
            }
           
            // Mission 23 follows the same pattern at column 13 and is stored in Mission4.
            if (!GameLogic.GetValue("MissionComplete23"))
            {
                Mission4 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(13, 80), theContentManager,
                    "MISSION\\MISSION23", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission4);
            }
            else
            {
                Mission4 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(13, 80), theContentManager,
                    "MISSION\\MISSIONCOMPLETE", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission4);
            }

            // Mission 24 follows the same pattern at column 14 and is stored in Mission5.
            if (!GameLogic.GetValue("MissionComplete24"))
            {
                Mission5 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(14, 80), theContentManager,
                    "MISSION\\MISSION24", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission5);
            }
            else
            {
                Mission5 = new StaticNPC(new Microsoft.Xna.Framework.Vector2(14, 80), theContentManager,
                    "MISSION\\MISSIONCOMPLETE", "mission", RPG.Area.NPC.NPCTYPE.STATIC);
                NPCList.Add(Mission5);
            }






            // Each reward appears one tile below its board NPC, on row 81. It appears only after
            // the mission is complete and only while the reward's own LFMissionItem flag is false.
            // For example, finishing mission 20 places the BERSERKSEAL at (9, 81) until
            // LFMissionItem1 turns true.
            if (GameLogic.GetValue("MissionComplete20"))
            {
                if (!GameLogic.GetValue("LFMissionItem1"))
                {
                    RPG.Items.ItemBase i1 = new RPG.Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(9, 81), theContentManager,
                        "PickUp", RPG.Items.ItemBase.ItemType.SEAL, "BERSERKSEAL");
                    ItemList.Add(i1);
                    RPG.Items.ItemObject io = new RPG.Items.ItemObject("LFMissionItem1", i1);
                    PickupItemList.Add(io);
                }

            }

            // Mission 21 rewards the INCINERATE move at (10, 81), keyed by LFMissionItem2.
            if (GameLogic.GetValue("MissionComplete21"))
            {

                if (!GameLogic.GetValue("LFMissionItem2"))
                {
                    RPG.Items.ItemBase i1 = new RPG.Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(10, 81), theContentManager,
                        "PickUp", RPG.Items.ItemBase.ItemType.MOVE, "INCINERATE");
                    ItemList.Add(i1);
                    RPG.Items.ItemObject io = new RPG.Items.ItemObject("LFMissionItem2", i1);
                    PickupItemList.Add(io);
                }
            }

            // Mission 22 rewards a GOLD item labelled 6000 GOLD at (12, 81), keyed by
            // LFMissionItem3.
            if (GameLogic.GetValue("MissionComplete22"))
            {

                if (!GameLogic.GetValue("LFMissionItem3"))
                {
                    RPG.Items.ItemBase i1 = new RPG.Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(12, 81), theContentManager,
                        "PickUp", RPG.Items.ItemBase.ItemType.GOLD, "6000 GOLD");
                    ItemList.Add(i1);
                    RPG.Items.ItemObject io = new RPG.Items.ItemObject("LFMissionItem3", i1);
                    PickupItemList.Add(io);
                }
            }

            // Mission 23 rewards the JETSTREAM move at (13, 81), keyed by LFMissionItem4.
            if (GameLogic.GetValue("MissionComplete23"))
            {

                if (!GameLogic.GetValue("LFMissionItem4"))
                {
                    RPG.Items.ItemBase i1 = new RPG.Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(13, 81), theContentManager,
                        "PickUp", RPG.Items.ItemBase.ItemType.MOVE, "JETSTREAM");
                    ItemList.Add(i1);
                    RPG.Items.ItemObject io = new RPG.Items.ItemObject("LFMissionItem4", i1);
                    PickupItemList.Add(io);
                }
            }


            // Mission 24 rewards the WALLSEAL seal at (14, 81), keyed by LFMissionItem5.
            if (GameLogic.GetValue("MissionComplete24"))
            {

                if (!GameLogic.GetValue("LFMissionItem5"))
                {
                    RPG.Items.ItemBase i1 = new RPG.Items.PickUpItem(new Microsoft.Xna.Framework.Vector2(14, 81), theContentManager,
                        "PickUp", RPG.Items.ItemBase.ItemType.SEAL, "WALLSEAL");
                    ItemList.Add(i1);
                    RPG.Items.ItemObject io = new RPG.Items.ItemObject("LFMissionItem5", i1);
                    PickupItemList.Add(io);
                }
            }













            NPCList.Add(new RPG.Area.NPC.Cow(new Microsoft.Xna.Framework.Vector2(67, 20), theContentManager,
                    RPG.Area.NPC.NPCTYPE.MOVING, "START\\COW"));


            NPCList.Add(new RPG.Area.NPC.Pig(new Microsoft.Xna.Framework.Vector2(33, 33), theContentManager,
                    RPG.Area.NPC.NPCTYPE.DEFAULT, "START\\PIG"));


            AddBirds(theContentManager);


            // hasBattle is false, and unlike the wild areas this logic sets no EnemyArray, level
            // range or AddEnemies call.
            SoundFile = 24;
            hasBattle = false;



            

            
            



            // This is called last, after NPCList, ItemList and PickupItemList have been filled.
            base.LoadLogic(theContentManager);
        }

        /// <summary>
        /// Mission1 to Mission5 hold the board NPCs for missions 20 to 24 in order; this one is
        /// mission 24. LoadLogic always assigns them, and UpdateLogic reads and resets their
        /// StartBattle and inputCounter fields.
        /// </summary>
        public StaticNPC Mission5
        {
            get;
            set;
        }

        public StaticNPC Mission4
        {
            get;
            set;
        }

       
        public StaticNPC Mission3
        {
            get;
            set;
        }

        public StaticNPC Mission2
        {
            get;
            set;
        }

        public StaticNPC Mission1
        {
            get;
            set;
        }


        /// <summary>
        /// This is true while a start prompt is open. It is one flag shared by all five mission
        /// blocks in UpdateLogic, and it also gates drawing in DrawLogic.
        /// </summary>
        public bool MissionAccept
        {
            get;
            set;
        }

        /// <summary>
        /// This holds the YES/NO prompt. A new one is created each time a prompt opens, in the same
        /// step that sets MissionAccept to true. It is only updated or drawn while MissionAccept is
        /// true.
        /// </summary>
        public RPG.Menu.TwoOptions buysell
        {
            get;
            set;
        }

        

        /// <summary>
        /// This releases nothing and resets no field, so MissionAccept and buysell keep whatever
        /// values they had.
        /// </summary>
        public override void unLoadLogic()
        {

        }



        /// <summary>
        /// Of the ref flags shared with the caller, only canMove is changed here. It is set to
        /// false while a prompt is open and back to true once the prompt is answered. The five
        /// mission blocks below are identical apart from the mission number, the flags and the
        /// board NPC.
        /// </summary>
        public override void UpdateLogic(RPG.Player.CPlayer player, ref int[,] Collisions,
            ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles,
            ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {


            // A mission's block is skipped once its MissionComplete or MissionStart flag is true,
            // so a started or finished mission is not offered again. Otherwise the flow spans
            // several calls. The call that first sees StartBattle on the board NPC opens the
            // prompt and freezes movement. Each later call runs buysell.Update until it returns
            // true.
            if (!GameLogic.GetValue("MissionComplete20"))
            {
                if (!GameLogic.GetValue("MissionStart20"))
                {
                    if (Mission1.StartBattle)
                    {
                        if (!MissionAccept)
                        {
                            // MissionAccept is set here, so the next call goes to the else branch
                            // instead of building another prompt.
                            MissionAccept = true;
                            canMove = false;
                            buysell = new Menu.TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                // Option 0 is YES, the first string passed to TwoOptions.
                                if (buysell.SelectedOption == 0)
                                {
                                    //start mission

                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        // This runs before CURRENTMISSION is overwritten, while it
                                        // still holds the previously accepted mission. For
                                        // example, with mission 21 current, accepting mission 20
                                        // calls this first and then sets CURRENTMISSION to 20.
                                        // When CURRENTMISSION is 0, the call is skipped.
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 20;
                                    // SetMissionStart is called only after CURRENTMISSION holds
                                    // the new number.
                                    GlobalData.SetMissionStart();
                                    // Clearing StartBattle keeps this block from reopening the
                                    // prompt on the next call, and inputCounter is reset with it.
                                    // MissionAccept and canMove are restored so the player can
                                    // move again.
                                    Mission1.StartBattle = false;
                                    Mission1.inputCounter = 0;
                                    MissionAccept = false;
                                    canMove = true;
                                    
                                }
                                else
                                {
                                    // Choosing NO does the same reset but leaves GlobalData
                                    // untouched. Triggering the board NPC again offers the mission
                                    // again.
                                    Mission1.inputCounter = 0;
                                    Mission1.StartBattle = false;
                                    MissionAccept = false; ;
                                    canMove = true;
                                    
                                }
                            }

                        }

                    }
                }

            }


            // Mission 21 uses the same flow with Mission2 and the MissionStart21 and
            // MissionComplete21 flags. An accepted prompt sets CURRENTMISSION to 21.
            if (!GameLogic.GetValue("MissionComplete21"))
            {
                if (!GameLogic.GetValue("MissionStart21"))
                {
                    if (Mission2.StartBattle)
                    {
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            buysell = new Menu.TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    //start mission
                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 21;
                                    GlobalData.SetMissionStart();
                                    Mission2.inputCounter = 0;
                                    Mission2.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                    
                                }
                                else
                                {
                                    Mission2.inputCounter = 0;
                                    Mission2.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                    
                                }
                            }

                        }

                    }
                }
            }


            // Mission 22 uses the same flow with Mission3 and the MissionStart22 and
            // MissionComplete22 flags. An accepted prompt sets CURRENTMISSION to 22.
            if (!GameLogic.GetValue("MissionComplete22"))
            {
                if (!GameLogic.GetValue("MissionStart22"))
                {
                    if (Mission3.StartBattle)
                    {
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            buysell = new Menu.TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    //start mission
                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 22;
                                    GlobalData.SetMissionStart();
                                    Mission3.inputCounter = 0;
                                    Mission3.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                   
                                }
                                else
                                {
                                    Mission3.inputCounter = 0;
                                    Mission3.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                    
                                }
                            }

                        }

                    }
                }
            }


            // Mission 23 uses the same flow with Mission4 and the MissionStart23 and
            // MissionComplete23 flags. An accepted prompt sets CURRENTMISSION to 23.
            if (!GameLogic.GetValue("MissionComplete23"))
            {
                if (!GameLogic.GetValue("MissionStart23"))
                {
                    if (Mission4.StartBattle)
                    {
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            buysell = new Menu.TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    //start mission
                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 23;
                                    GlobalData.SetMissionStart();
                                    Mission4.inputCounter = 0;
                                    Mission4.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                    
                                }
                                else
                                {
                                    Mission4.inputCounter = 0;
                                    Mission4.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;
                                    
                                }
                            }

                        }

                    }
                }
            }



            // Mission 24 uses the same flow with Mission5 and the MissionStart24 and
            // MissionComplete24 flags. An accepted prompt sets CURRENTMISSION to 24.
            if (!GameLogic.GetValue("MissionComplete24"))
            {
                if (!GameLogic.GetValue("MissionStart24"))
                {
                    if (Mission5.StartBattle)
                    {
                        if (!MissionAccept)
                        {
                            MissionAccept = true;
                            canMove = false;
                            buysell = new Menu.TwoOptions(content, "YES", "NO", "START THIS MISSION?");
                        }
                        else
                        {
                            if (buysell.Update(content))
                            {
                                if (buysell.SelectedOption == 0)
                                {
                                    //start mission
                                    if (GlobalData.CURRENTMISSION != 0)
                                    {
                                        GlobalData.SetMissionNotStart();
                                    }
                                    GlobalData.CURRENTMISSION = 24;
                                    GlobalData.SetMissionStart();
                                    Mission5.inputCounter = 0;
                                    Mission5.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;

                                }
                                else
                                {
                                    Mission5.inputCounter = 0;
                                    Mission5.StartBattle = false;
                                    MissionAccept = false;
                                    canMove = true;

                                }
                            }

                        }

                    }
                }
            }



            // The base is called after the mission blocks, so it receives canMove already set to
            // false while a prompt is open.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }

        public override void DrawLogic(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            // buysell is drawn only while MissionAccept is true. It is never null at that point,
            // because UpdateLogic sets both in the same step. The base drawing follows it.
            if (MissionAccept)
            {
                buysell.Draw(spriteBatch);
            }
            base.DrawLogic(spriteBatch);
        }

        
    }
}
