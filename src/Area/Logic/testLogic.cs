/*
 * Sets up the content for one area and runs its per-frame logic. Loading fills the inherited NPC
 * and item lists with fixed characters and one pickup at set coordinates, and chooses a sound by
 * number. Each update passes the player, map arrays and flags straight to the base class without
 * adding behaviour of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG.Area.NPC;
using RPG.Items;
using RPG.Player;
using Editor.SpriteClasses;
using MapArea = Editor.SpriteClasses.MapArea;

namespace RPG.Area.Logic
{
    class TestLogic : LogicBase
    {
        public TestLogic()
        {
        }

        /// <summary>
        /// Entries are appended to the existing lists without clearing them first, so each call
        /// adds another full set of NPCs and the pickup.
        /// </summary>
        public override void LoadLogic(ContentManager theContentManager)
        {
            this.NPCList.Add(new Man1(new Vector2(17, 17), theContentManager, NPCTYPE.MOVING, "TEST"));
            this.NPCList.Add(new Man2(new Vector2(19, 19), theContentManager, NPCTYPE.DEFAULT, "TEST - Copy"));

            this.NPCList.Add(new Man3(new Vector2(17, 19), theContentManager, NPCTYPE.MOVING, "TEST - Copy (2)"));
            this.NPCList.Add(new Man4(new Vector2(19, 17), theContentManager, NPCTYPE.DEFAULT, "TEST - Copy (3)"));

            this.NPCList.Add(new Man5(new Vector2(22, 19), theContentManager, NPCTYPE.MOVING, "TEST - Copy (4)"));
            this.NPCList.Add(new Man6(new Vector2(22, 17), theContentManager, NPCTYPE.MOVING, "TEST - Copy (5)"));

            this.NPCList.Add(new Man7(new Vector2(5, 42), theContentManager, NPCTYPE.DEFAULT, "TEST - Copy (6)"));
            this.NPCList.Add(new Man8(new Vector2(7, 42), theContentManager, NPCTYPE.DEFAULT, "TEST - Copy (7)"));

            this.NPCList.Add(new Man9(new Vector2(32, 52), theContentManager, NPCTYPE.MOVING, "TEST - Copy (8)"));
            this.NPCList.Add(new Man10(new Vector2(7, 55), theContentManager, NPCTYPE.MOVING, "TEST - Copy (9)"));

            this.NPCList.Add(new Man11(new Vector2(12, 69), theContentManager, NPCTYPE.MOVING, "TEST - Copy (10)"));
            this.NPCList.Add(new Man12(new Vector2(8, 72), theContentManager, NPCTYPE.MOVING, "TEST - Copy (11)"));

            // OldMan's constructor takes the name before the NPC type, which is the reverse of the
            // ManN constructors above.
            this.NPCList.Add(new OldMan(new Vector2(15, 19), theContentManager, "TEST - Copy (12)", NPCTYPE.STATIC));
            this.NPCList.Add(new OldMan(new Vector2(69, 52), theContentManager, "TEST - Copy (13)", NPCTYPE.STATIC));

            this.ItemList.Add(new PickUpItem(new Vector2(18, 18), theContentManager, "PickUp", ItemBase.ItemType.ITEM, ""));

            this.SoundFile = 2;
        }

        public override void unLoadLogic()
        {
        }

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, 
            ref MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, 
            ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            // Every argument is passed by ref, so any change the base logic makes to canMove,
            // StartBattle, FadeOut, isSpecial, Collisions or tiles reaches this method's caller.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, 
                ref StartBattle, ref FadeOut, ref isSpecial, content);
        }
    }
}
