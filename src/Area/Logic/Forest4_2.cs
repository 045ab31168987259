/*
 * Sets up a dark forest area with no scripted events. LoadLogic fills a twelve-name encounter
 * roster, stores the level bounds 29 and 34 and calls AddEnemies twice before the base load, while
 * UpdateLogic only forwards to the base update.
 */
using RPG.Area;
using Microsoft.Xna.Framework.Content;

namespace RPG.Area.Logic
{
    class ForestFourTwo : LogicBase
    {
        public ForestFourTwo()
        { }

        public override void LoadLogic(ContentManager theContentManager)
        {
            DisplayName = "DARK FOREST";
            SoundFile = 48;
            hasBattle = true;
            this.EnemyNum = 12;
            // EnemyNum sizes the array, and indexes 0 to 11 are each filled below.
            this.EnemyArray = new string[this.EnemyNum];

            EnemyArray[0] = "GHOUL";
            EnemyArray[1] = "LIGHT MAGE";
            EnemyArray[2] = "BLUE MAGE";
            EnemyArray[3] = "NECROMANCER";
            EnemyArray[4] = "EBURGLAR";
            EnemyArray[5] = "EMAGE";
            EnemyArray[6] = "ENINJA";
            EnemyArray[7] = "EORACLE";
            EnemyArray[8] = "EWARDEN";
            EnemyArray[9] = "EWARRIOR";
            EnemyArray[10] = "EWITCH";
            EnemyArray[11] = "ESOLDIER";
            MinLevel = 29;
            MaxLevel = 34;

            // Two identical calls, each with a count argument of 15.
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 15);
            AddEnemies(ref Editor.SpriteClasses.MapArea.Map.MapTiles, "Overworld/bush", theContentManager, 15);
            // Runs after the roster, levels and enemies are set, so the base class sees them.
            base.LoadLogic(theContentManager);
        }
        public override void unLoadLogic()
        {
        }
        public override void UpdateLogic(RPG.Player.CPlayer player, ref int[,] Collisions, ref Editor.SpriteClasses.MapArea.MAPTILES[,] tiles, ref bool canMove, ref bool StartBattle, ref bool FadeOut, ref bool isSpecial, Microsoft.Xna.Framework.Content.ContentManager content)
        {
            base.UpdateLogic(player, ref Collisions, ref tiles, ref canMove, ref StartBattle, ref FadeOut, ref isSpecial,content);
        }

    }
}
