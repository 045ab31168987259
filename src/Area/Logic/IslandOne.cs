/*
 * Builds the North Watch area: three townspeople, a boat NPC, birds, and, only while CanGoNorth is
 * false, two hunters standing side by side at (58, 29) and (59, 29). It sets hasBattle, an
 * eight-name enemy list, and a MinLevel and MaxLevel of 28 and 33 before calling the base
 * LoadLogic. Updates simply pass through to the base class.
 */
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
    using Microsoft.Xna.Framework.Content;
    using Editor.SpriteClasses.MapArea;
    using RPG.Player;


    class IslandOne : LogicBase
    {

        public IslandOne()
        {
            
        }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "NORTH WATCH";

            NPCList.Add(new Rival(new Vector2(99, 99), theContentManager, NPCTYPE.DEFAULT, "START\\HPMP"));

            NPCList.Add(new NPCWoman(new Vector2(2, 89), theContentManager, NPCTYPE.DEFAULT, "ISLAND1\\NPC1", "Woman4"));
            NPCList.Add(new Man5(new Vector2(6, 90), theContentManager, NPCTYPE.DEFAULT, "ISLAND1\\NPC2"));
            NPCList.Add(new Man6(new Vector2(1, 90), theContentManager, NPCTYPE.DEFAULT, "ISLAND1\\NPC3"));
            

            // HuntersHideout sets CanGoNorth once all three of its leaders are beaten. Since this
            // test runs only during loading, the two hunters disappear only when this area is next
            // loaded after that.
            if (!GameLogic.GetValue("CanGoNorth"))
            {
                NPCList.Add(new NPCHunter(new Vector2(58, 29), theContentManager, NPCTYPE.DEFAULT, "ISLAND1\\BLOCK", "HunterLeader1"));
                NPCList.Add(new NPCHunter(new Vector2(59, 29), theContentManager, NPCTYPE.DEFAULT, "ISLAND1\\BLOCK", "HunterLeader2"));
            }            
            NPCList.Add(new StaticNPC(new Vector2(37, 83), theContentManager, "TOWN7\\NPC12", "BoatSail", NPCTYPE.STATIC));

            AddBirds(theContentManager);

            SoundFile = 49;
            hasBattle = true;

            // EnemyNum sizes EnemyArray, so adding a name means raising the count too. FIEND
            // appears twice, at indexes 2 and 6.
            EnemyNum = 8;
            EnemyArray = new string[EnemyNum];
            EnemyArray[0] = "DARK WYRM";
            EnemyArray[1] = "EARTH WYRM";
            EnemyArray[2] = "FIEND";
            EnemyArray[3] = "TENTICLE4";
            EnemyArray[4] = "PTEROSAUR";
            EnemyArray[5] = "TENTICLE6";
            EnemyArray[6] = "FIEND";
            EnemyArray[7] = "DINO";

            MinLevel = 28;
            MaxLevel = 33;

            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 9);
            AddEnemies(ref Map.MapTiles, "Overworld/bush", theContentManager, 9);
            base.LoadLogic(theContentManager);
        }

        public override void unLoadLogic()
        {

        }

        public override void UpdateLogic(CPlayer player, ref int[,] Collisions, ref MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, ContentManager content)
        {
            // This area adds no checks of its own; all per-update work is done by the base class.
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial, content);
        }



    }
}
