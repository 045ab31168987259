/*
 * Sets up the Southern Ilse town area. LoadLogic fills the NPC list, adds a one-time seal pickup
 * unless its flag is set, marks the BoatFixed flag and picks sound file 32, then hands over to
 * LogicBase. UpdateLogic watches for the player confirming at a fixed rest spot, raises the global
 * rest request, and then always defers to the base update.
 */
using RPG.Area.NPC;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using RPG.Items;
using RPG.Player;
using Editor.SpriteClasses;
using MapArea = Editor.SpriteClasses.MapArea;
using RPG.Menu;
using RPG.Input;
using RPG.Sound;

namespace RPG.Area.Logic
{
    class TownEleven : LogicBase
    {
        public TownEleven()
        {
        }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "SOUTHERN ILSE";

            // The rival is placed at (99, 99). TownFive uses the same coordinate to park NPCs out
            // of the way once they leave.
            this.NPCList.Add(new RPG.Area.NPC.Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));

            this.NPCList.Add(new Man12(new Vector2(30, 90), theContentManager, NPCTYPE.DEFAULT, "TOWN11\\NPC1"));

            this.NPCList.Add(new Man1(new Vector2(15, 90), theContentManager, NPCTYPE.DEFAULT, "TOWN11\\NPC2"));

            this.NPCList.Add(new NPCWoman(new Vector2(2, 90), theContentManager, NPCTYPE.DEFAULT, "TOWN11\\NPC3", "Woman7"));

            this.NPCList.Add(new Man2(new Vector2(32, 30), theContentManager, NPCTYPE.MOVING, "TOWN11\\NPC4"));

            this.NPCList.Add(new Man3(new Vector2(47, 29), theContentManager, NPCTYPE.DEFAULT, "TOWN11\\NPC5"));

            this.NPCList.Add(new Man2(new Vector2(40, 38), theContentManager, NPCTYPE.MOVING, "TOWN11\\NPC6"));

            this.NPCList.Add(new Man6(new Vector2(62, 39), theContentManager, NPCTYPE.MOVING, "TOWN11\\NPC7"));

            this.NPCList.Add(new NPCWoman(new Vector2(40, 44), theContentManager, NPCTYPE.MOVING, "TOWN11\\NPC8", "Woman1"));

            this.NPCList.Add(new Man7(new Vector2(75, 60), theContentManager, NPCTYPE.DEFAULT, "TOWN11\\NPC9"));

            this.NPCList.Add(new NPCWoman(new Vector2(52, 39), theContentManager, NPCTYPE.MOVING, "TOWN11\\NPC10", "Woman3"));

            // Both boats use the same text resource and sprite name and differ only in position.
            this.NPCList.Add(new StaticNPC(new Vector2(51, 11), theContentManager, "TOWN7\\NPC12", "BoatSail", NPCTYPE.STATIC));
            this.NPCList.Add(new StaticNPC(new Vector2(43, 18), theContentManager, "TOWN7\\NPC12", "BoatSail", NPCTYPE.STATIC));

            // The pickup is created only while the T11item1 flag is unset. The ItemObject pairs
            // that flag name with the pickup object.
            if (!GameLogic.GetValue("T11item1"))
            {
                PickUpItem temp = new PickUpItem(new Vector2(76, 61), theContentManager, "PickUp", ItemBase.ItemType.SEAL, "POWERSEAL");
                this.ItemList.Add(temp);
                this.PickupItemList.Add(new ItemObject("T11item1", temp));
            }

            // BoatFixed is set unconditionally on every load of this area.
            GameLogic.SetValue("BoatFixed");

            this.SoundFile = 32;

            hasBattle = false;
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {
        }

        /// <summary>
        /// This counter is static, so every TownEleven instance shares it and it keeps its value
        /// between loads. Only a successful rest request resets it.
        /// </summary>
        static int inputcounter = 0;
        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            if (canMove)
            {
                inputcounter++;
                // The counter advances only on updates where the player can move. OK is honoured
                // from the 51st such update since the last reset; at a count of 50 it is still
                // ignored.
                if (inputcounter > 50)
                {
                    // A rest request needs the player on tile (17, 90), facing direction 1,
                    // pressing OK. Resetting the counter blocks another request for the next 50
                    // movable updates.
                    if (player.Direction == 1 && player.Coord == new Vector2(17, 90))
                    {
                        if (UserInput.OK())
                        {
                            GlobalData.PERFORMRESTIN = true;
                            inputcounter = 0;
                        }
                    }
                }
            }

            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
