/*
 * Builds the hideout area: a fixed set of hunter NPCs, three battle leaders, and up to three
 * pickups, each created only while its flag is false. Each update checks whether all three leader
 * flags are set, and the first time they are, it records LeadersDefeated. On that update, or on
 * the first update after a later load, it changes the last NPC's text and sets CanGoNorth, the
 * flag IslandOne reads to decide whether its two blocking hunters appear. The static once field
 * carries that one-shot request to the next update.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;


namespace RPG.Area.Logic
{
    using NPC;
    using Rival = RPG.Area.NPC.Rival;
    using Items;
    using Player;
    using Microsoft.Xna.Framework.Content;
    using Editor.SpriteClasses.MapArea;




    class HuntersHideout : LogicBase
    {





        public HuntersHideout()
        {
        }

        /// <summary>
        /// Static, so the pending request is shared by every instance of this class. It is raised
        /// by LoadLogic or UpdateLogic and cleared as soon as UpdateLogic acts on it.
        /// </summary>
        static bool once = false;

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "HUNTERS HIDEOUT";

            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));

            NPCList.Add(new NPCHunter(new Vector2(82, 3), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC1", "Hunter1"));            
            NPCList.Add(new NPCHunter(new Vector2(76, 10), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC2", "Hunter2"));            
            NPCList.Add(new NPCHunter(new Vector2(88, 29), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC3", "Hunter2"));            
            NPCList.Add(new NPCHunter(new Vector2(82, 25), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC4", "Hunter2"));            
            NPCList.Add(new NPCHunter(new Vector2(88, 23), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC5", "Hunter3"));            
            NPCList.Add(new NPCHunter(new Vector2(70, 41), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC6", "Hunter3"));            
            NPCList.Add(new NPCHunter(new Vector2(25, 18), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC7", "Hunter1"));            
            NPCList.Add(new NPCHunter(new Vector2(19, 17), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC8", "Hunter1"));           
            NPCList.Add(new NPCHunter(new Vector2(10, 60), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC9", "Hunter3"));
            NPCList.Add(new NPCHunter(new Vector2(11, 55), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC10", "Hunter4"));            
            NPCList.Add(new NPCHunter(new Vector2(16, 57), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC11", "Hunter1"));            
            NPCList.Add(new NPCHunter(new Vector2(24, 74), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC12", "Hunter4"));            
            NPCList.Add(new NPCHunter(new Vector2(26, 70), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC13", "Hunter3"));            
            NPCList.Add(new NPCHunter(new Vector2(56, 22), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC14", "Hunter2"));            
            NPCList.Add(new NPCHunter(new Vector2(53, 22), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC15", "Hunter4"));            
            NPCList.Add(new NPCHunter(new Vector2(45, 20), theContentManager, NPCTYPE.DEFAULT, "HH\\NPC16", "Hunter1"));            
            // This must stay the last NPCList addition in this method, because UpdateLogic changes
            // this NPC's text through NPCList.Last().
            NPCList.Add(new NPCHunter(new Vector2(33, 69), theContentManager, NPCTYPE.DEFAULT, "HH\\NPCLEADER", "HunterGen"));

            // These three leaders never go into NPCList; they exist only inside the BattleNPC
            // entries below. Leader1 and Leader3 differ only in position.
            NPCHunter Leader1 = new NPCHunter(new Vector2(30, 72), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "HunterLeader1");
            NPCHunter Leader2 = new NPCHunter(new Vector2(32, 72), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "HunterLeader2");
            NPCHunter Leader3 = new NPCHunter(new Vector2(34, 72), theContentManager, NPCTYPE.DEFAULT, "ROUTE1\\NPC3", "HunterLeader1");

            // The names Leader-1 to Leader-3 passed here are the same flag keys UpdateLogic tests
            // to decide that every leader is beaten.
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\HH\\H1\\H-1", "BATTLENPC\\HH\\H1\\H-2", "HH\\H1\\H-p", Leader1, "Leader-1", false, 1));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\HH\\H2\\H-1", "BATTLENPC\\HH\\H2\\H-2", "HH\\H2\\H-p", Leader2, "Leader-2", false, 1));
            BattleNpcList.Add(new BattleNPC("BATTLENPC\\HH\\H3\\H-1", "BATTLENPC\\HH\\H3\\H-2", "HH\\H3\\H-p", Leader3, "Leader-3", false, 1));


            // The same key string travels with the item into PickupItemList, so it has to match a
            // loaded flag, otherwise GetValue throws before the item is built.
            if (!GameLogic.GetValue("HunterItem1"))
            {
                PickUpItem PItem = new PickUpItem(new Vector2(43, 39), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "VOLTAGE");
                ItemList.Add(PItem);
                PickupItemList.Add(new ItemObject("HunterItem1", PItem));
            }

            if (!GameLogic.GetValue("HunterItem2"))
            {
                PickUpItem PItem = new PickUpItem(new Vector2(42, 44), theContentManager, "PickUp", ItemBase.ItemType.MOVE, "WINGSTRIKE");
                ItemList.Add(PItem);
                PickupItemList.Add(new ItemObject("HunterItem2", PItem));
            }

            if (!GameLogic.GetValue("HunterItem3"))
            {
                PickUpItem PItem = new PickUpItem(new Vector2(1, 38), theContentManager, "PickUp", ItemBase.ItemType.GOLD, "10000 GOLD");
                ItemList.Add(PItem);
                PickupItemList.Add(new ItemObject("HunterItem3", PItem));
            }

            // The text change is made on the freshly built NPC objects, so each load after the
            // leaders are beaten has to queue it again.
            if (GameLogic.GetValue("LeadersDefeated"))
                once = true;

            SoundFile = 27;
            hasBattle = false;
            
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {

        }



        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {

            if (!GameLogic.GetValue("LeadersDefeated"))
            {
                // Reached only while LeadersDefeated is false, so this three-flag test stops
                // running once the flag is stored.
                if (GameLogic.GetValue("Leader-1") && GameLogic.GetValue("Leader-2") && GameLogic.GetValue("Leader-3"))
                {
                    GameLogic.SetValue("LeadersDefeated");
                    once = true;
                }
            }

            if (once)
            {
                // Clearing the flag before acting keeps the text change and the CanGoNorth write
                // from repeating on every later update. After a reload, they write values that are
                // already in place.
                once = false;
                NPCList.Last().SETTEXT("HH/NPCLEADER1");
                GameLogic.SetValue("CanGoNorth");
            }

            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);

        }

    }
}
